/*
 * Sets up unicard 17 on a given port with its Map17 channel names, inverted solenoid outputs and a
 * safety configuration for each of four named temperature zones.
 */
using Belrador.SL2.Controllers;
using Belrador.SL2.Models;
using BelraRa.Infrastructure.Directories;
using Prism.Events;
using System;

namespace BelraRa.Models.Instruments.E7650
{
	internal sealed class Unicard17 : UnicardController<Map17>
	{
		#region Constructor

		public Unicard17(IEventAggregator eventAggregator, Byte comport) : base(eventAggregator, new Map17(), 17, comport)
		{
			SetIsSolenoidsInversed(true);

			Boolean absorbentHasToCoolToStop = false;
			String logPath = Paths.Current.Logs;

			// All four zones use the same arguments except the time span: 3 minutes for Loop and
			// Junction, 5 for TransferLineTo7200 and 1 for Aux2.
			ConfigureTemperatureZone("Loop").SetSafetyConfig(new SafetyConfig(true, -20, 165, TimeSpan.FromMinutes(3), 2, 5, 3.75, absorbentHasToCoolToStop, true, logPath, 30));
			ConfigureTemperatureZone("Junction").SetSafetyConfig(new SafetyConfig(true, -20, 165, TimeSpan.FromMinutes(3), 2, 5, 3.75, absorbentHasToCoolToStop, true, logPath, 30));
			ConfigureTemperatureZone("TransferLineTo7200").SetSafetyConfig(new SafetyConfig(true, -20, 165, TimeSpan.FromMinutes(5), 2, 5, 3.75, absorbentHasToCoolToStop, true, logPath, 30));
			ConfigureTemperatureZone("Aux2").SetSafetyConfig(new SafetyConfig(true, -20, 165, TimeSpan.FromMinutes(1), 2, 5, 3.75, absorbentHasToCoolToStop, true, logPath, 30));
		}

		#endregion Constructor
	}
}
