/*
 * Sets up unicard 16 on a given port with its Map16 channel names, inverted solenoid outputs and a
 * safety configuration for each of four named temperature zones. The two public methods later
 * replace the Oven zone's configuration.
 */
using Belrador.SL2.Controllers;
using Belrador.SL2.Models;
using BelraRa.Infrastructure.Directories;
using Prism.Events;
using System;

namespace BelraRa.Models.Instruments.E7650
{
	internal sealed class Unicard16 : UnicardController<Map16>
	{
		#region Constructor

		public Unicard16(IEventAggregator eventAggregator, Byte comport) : base(eventAggregator, new Map16(), 16, comport)
		{
			SetIsSolenoidsInversed(true);

			Boolean absorbentHasToCoolToStop = false;
			String logPath = Paths.Current.Logs;

			// Gripper, Oven and Aux1 differ only in Oven passing 75 where the others pass 165, and
			// TransferLine differs only in a 5-minute span instead of 1.
			ConfigureTemperatureZone("Gripper").SetSafetyConfig(new SafetyConfig(true, -20, 165, TimeSpan.FromMinutes(1), 2, 5, 3.75, absorbentHasToCoolToStop, true, logPath, 30));
			ConfigureTemperatureZone("TransferLine").SetSafetyConfig(new SafetyConfig(true, -20, 165, TimeSpan.FromMinutes(5), 2, 5, 3.75, absorbentHasToCoolToStop, true, logPath, 30));
			ConfigureTemperatureZone("Oven").SetSafetyConfig(new SafetyConfig(true, -20, 75, TimeSpan.FromMinutes(1), 2, 5, 3.75, absorbentHasToCoolToStop, true, logPath, 30));
			ConfigureTemperatureZone("Aux1").SetSafetyConfig(new SafetyConfig(true, -20, 165, TimeSpan.FromMinutes(1), 2, 5, 3.75, absorbentHasToCoolToStop, true, logPath, 30));
		}

		#endregion Constructor

		#region Methods

		public void ChangeOvenTypeToMixingOven()
		{
			String logPath = Paths.Current.Logs;
			// Matches the constructor's Oven setup except that the eighth argument is true;
			// ChangeOvenTypeToOven also changes the 75 to 190.
			ConfigureTemperatureZone("Oven").SetSafetyConfig(new SafetyConfig(true, -20, 75, TimeSpan.FromMinutes(1), 2, 5, 3.75, true, true, logPath, 30));
		}

		public void ChangeOvenTypeToOven()
		{
			String logPath = Paths.Current.Logs;
			ConfigureTemperatureZone("Oven").SetSafetyConfig(new SafetyConfig(true, -20, 190, TimeSpan.FromMinutes(1), 2, 5, 3.75, true, true, logPath, 30));
		}

		#endregion Methods
	}
}
