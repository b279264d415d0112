/*
 * Assembles the full instrument on top of the base cards and motor controller. The constructor
 * wraps this controller in component groups and adds a rotary valve controller that shares the
 * same IMS controller. It then switches every temperature zone and valve off, and only after that
 * starts communication. Each communication cycle runs the base work and then the temperature-zone
 * safety check, and Refresh and Dispose extend the base in the same way.
 */
using Belrador.IMS.Enums;
using Belrador.MVVM.Models;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Properties;
using Prism.Events;
using System;

namespace BelraRa.Models.Instruments.E7200.Multi
{
	internal class Instrument7200 : E7200Controller, IRefreshable
	{
		#region Constructors

		public Instrument7200(IEventAggregator eventAggregator, Byte com4, Byte com5, Byte com6, Byte xAxisComport, ConfigurationSub configuration) : base(eventAggregator, configuration, com4, com5, com6, xAxisComport)
		{
			GCReady = new GCReady(this);
			LEDs = new LEDs(this);
			PressureSensors = new PressureSensors(this);
			TemperatureZones = new TemperatureZones(this);
			Valves = new Valves(this);
			Fans = new Fans(this, configuration);
			VoltageSensors = new VoltageSensors(this);
			AnalogIns = new AnalogIns(this);

			RotaryValveController = new RVController(eventAggregator, this, IMSController, Settings.Default.IsTestMode, true);

			// Outputs are forced off before Start, so the first communication cycle begins with
			// zones and valves off.
			TemperatureZones.TurnOffAllZones();
			Valves.TurnOffAllValves();

			Start();
		}

		#endregion Constructors

		#region Methods

		protected override void Communicate()
		{
			base.Communicate();

			TemperatureZones.Safety();
		}

		internal void WriteCommand(IMSCommands command, String value) => InternalWriteCommand(command, value);

		internal void WriteCommand(IMSCommands command, IMSCommands value) => InternalWriteCommand(command, value);

		#endregion Methods

		#region Properties

		public AnalogIns AnalogIns { get; }
		public GCReady GCReady { get; }
		public LEDs LEDs { get; }
		public PressureSensors PressureSensors { get; }
		public RVController RotaryValveController { get; }
		public TemperatureZones TemperatureZones { get; }
		public Valves Valves { get; }
		public Fans Fans { get; }
		public VoltageSensors VoltageSensors { get; }
		private Boolean _Disposed;

		#endregion Properties

		#region IRefreshable

		public override void Refresh()
		{
			base.Refresh();

			// After the base refresh, only GCReady, temperature zones, pressure and voltage
			// sensors and the rotary valve controller are refreshed; LEDs, valves, fans and analog
			// inputs are not.
			GCReady.Refresh();
			TemperatureZones.Refresh();
			PressureSensors.Refresh();
			VoltageSensors.Refresh();
			RotaryValveController.Refresh();
		}

		#endregion IRefreshable

		#region IDisposable

		protected override void Dispose(Boolean disposing)
		{
			// The flag stops a second Dispose from disposing the rotary valve controller again,
			// while base.Dispose is still called on every call.
			if (!_Disposed)
			{
				if (disposing)
				{
					RotaryValveController.Dispose();
				}

				_Disposed = true;
			}

			base.Dispose(disposing);
		}

		#endregion IDisposable
	}
}
