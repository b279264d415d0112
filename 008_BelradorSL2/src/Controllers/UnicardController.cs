using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Belrador.Common.Enums;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models;
using Belrador.SL2.Models.Base;
using Belrador.SL2.Models.Components;
using Belrador.SLX.Events;
using Devices;
using Prism.Events;

namespace Belrador.SL2.Controllers
{
	/// <summary>
	/// Drives one Unicard board: it holds a component for each channel of the board, named by the
	/// board's map, and on each communication cycle writes the outputs and setpoints to the board
	/// and reads the inputs and temperatures back. A board on port 0 is the device stand-in, which
	/// reads back what was written; no other port has a board driver here, so a board on one does
	/// not communicate.
	/// </summary>
	public abstract class UnicardController : IUnicardComponents
	{
		#region Constants

		private const Int32 SOLENOIDS = 4;
		private const Int32 LEDS = 2;
		private const Int32 GC_OUTS = 2;
		private const Int32 GC_INS = 2;
		private const Int32 ANALOG_OUTS = 6;
		private const Int32 ANALOG_INS = 6;
		private const Int32 PRESSURE_SENSORS = 2;
		private const Int32 TEMPERATURE_ZONES = 4;

		/// <summary>The channel a zone's heater output is written to is the zone's channel with this after it.</summary>
		public const String HeaterChannelSuffix = "Heater";

		/// <summary>The channel the link-active message is written to.</summary>
		public const String LinkActiveChannel = "LinkActive";

		#endregion Constants

		#region Fields

		private readonly UnicardBoard _Board;
		private readonly List<DigitalOutput> _Solenoids = new List<DigitalOutput>();
		private readonly List<DigitalOutput> _LEDs = new List<DigitalOutput>();
		private readonly List<DigitalOutput> _GCOuts = new List<DigitalOutput>();
		private readonly List<GCIn> _GCIns = new List<GCIn>();
		private readonly List<AnalogOut> _AnalogOuts = new List<AnalogOut>();
		private readonly List<AnalogIn> _AnalogIns = new List<AnalogIn>();
		private readonly List<PressureSensor> _PressureSensors = new List<PressureSensor>();
		private readonly List<TemperatureZone> _TemperatureZones = new List<TemperatureZone>();
		private ContactType _GCReadyContactType;
		private Boolean _IgnoreGCOut1Shutdown;
		private Boolean _IsCommunicating;

		#endregion Fields

		#region Constructors

		protected UnicardController(IEventAggregator eventAggregator, MapBase map, Byte boardNumber, Byte comport)
		{
			EventAggregator = eventAggregator;
			MapBase = map;
			BoardNumber = boardNumber;
			Comport = comport;
			Publisher = new ComponentPublisher(eventAggregator);
			if (comport == 0)
				_Board = new UnicardBoard(boardNumber);

			IReadOnlyDictionary<String, String> names = map.GetMapItems();
			String NameOf(String channel) => names.TryGetValue(channel, out String name) ? name : null;

			for (Int32 i = 1; i <= SOLENOIDS; i++)
				_Solenoids.Add(new DigitalOutput("Solenoid" + i, NameOf("Solenoid" + i), Publisher, true));
			for (Int32 i = 1; i <= LEDS; i++)
				_LEDs.Add(new DigitalOutput("LED" + i, NameOf("LED" + i), Publisher, false));
			for (Int32 i = 1; i <= GC_OUTS; i++)
				_GCOuts.Add(new DigitalOutput("GCOut" + i, NameOf("GCOut" + i), Publisher, false));
			for (Int32 i = 1; i <= GC_INS; i++)
				_GCIns.Add(new GCIn("GCIn" + i, NameOf("GCIn" + i), Publisher));
			for (Int32 i = 1; i <= ANALOG_OUTS; i++)
				_AnalogOuts.Add(new AnalogOut("AnalogOut" + i, NameOf("AnalogOut" + i), Publisher));
			for (Int32 i = 1; i <= ANALOG_INS; i++)
				_AnalogIns.Add(new AnalogIn("AnalogIn" + i, NameOf("AnalogIn" + i), Publisher));
			for (Int32 i = 1; i <= PRESSURE_SENSORS; i++)
				_PressureSensors.Add(new PressureSensor("PressureSensors" + i, NameOf("PressureSensors" + i), Publisher));
			for (Int32 i = 1; i <= TEMPERATURE_ZONES; i++)
				_TemperatureZones.Add(new TemperatureZone("TemperatureZone" + i, NameOf("TemperatureZone" + i), Publisher));

			LoadCalibrationData();
		}

		#endregion Constructors

		#region Properties

		public IEventAggregator EventAggregator { get; }

		public MapBase MapBase { get; }

		public Byte BoardNumber { get; }

		public Byte Comport { get; }

		/// <summary>
		/// True once a communication cycle has reached the board; a change is published as a
		/// UnicardCommunicationEvent.
		/// </summary>
		public Boolean IsCommunicating
		{
			get => _IsCommunicating;
			private set
			{
				if (_IsCommunicating == value)
					return;
				_IsCommunicating = value;
				PublishIsCommunicating();
			}
		}

		public ISafetyTrips SafetyTrips => new SafetyTrips("Unicard" + BoardNumber, () => _TemperatureZones.Select(z => z.Safety));

		internal ComponentPublisher Publisher { get; }

		/// <summary>The device stand-in behind the link, for a board on port 0; null otherwise.</summary>
		protected UnicardBoard Board => _Board;

		/// <summary>The board's calibration file, in its map's calibration folder.</summary>
		public String CalibrationFile => Path.Combine(MapBase.CalibrationPath, "Unicard" + BoardNumber + ".cal");

		#endregion Properties

		#region Configuration

		protected void SetIsSolenoidsInversed(Boolean value)
		{
			foreach (DigitalOutput solenoid in _Solenoids)
				solenoid.IsInversed = value;
		}

		/// <summary>Which state of the GC ready inputs' contact means ready.</summary>
		protected void SetGCReadyContactType(ContactType contactType)
		{
			_GCReadyContactType = contactType;
		}

		/// <summary>True leaves GC output 1 as it is when the board is shut down.</summary>
		protected void SetIgnoreGCOut1Shutdown(Boolean value)
		{
			_IgnoreGCOut1Shutdown = value;
		}

		protected TemperatureZone ConfigureTemperatureZone(String name) => Find(_TemperatureZones, name);

		protected PressureSensor ConfigurePressureSensor(String name) => Find(_PressureSensors, name);

		protected AnalogIn ConfigureAnalogIn(String name) => Find(_AnalogIns, name);

		#endregion Configuration

		#region IUnicardComponents

		public IComponentSetValue<Boolean> GetSolenoid(String name) => Find(_Solenoids, name);

		public IEnumerable<IComponentSetValue<Boolean>> GetSolenoids() => _Solenoids.ToList();

		public IComponentSetValue<Byte> GetAnalogOut(String name) => Find(_AnalogOuts, name);

		public IComponentSetValue<Boolean> GetAnalogOut(Boolean isDigital, String name)
		{
			AnalogOut analogOut = Find(_AnalogOuts, name);
			analogOut.IsUsedAsDigital = isDigital;
			return analogOut.Digital;
		}

		public ICalibration<Double> GetAnalogIn(String name) => Find(_AnalogIns, name);

		public ICalibration<Double> GetPressureSensor(String name) => Find(_PressureSensors, name);

		public ITemperatureZone<Double> GetTemperatureZone(String name) => Find(_TemperatureZones, name);

		public ITemperatureZone<Boolean> GetTemperatureZone(Boolean isDigital, String name)
		{
			TemperatureZone zone = Find(_TemperatureZones, name);
			zone.IsUsedAsDigital = isDigital;
			return zone.Digital;
		}

		public IEnumerable<ITemperatureZone<Double>> GetTemperatureZones() => _TemperatureZones.ToList();

		public IComponentValue<Boolean> GetGCIn(String name) => Find(_GCIns, name);

		public IComponentSetValue<Boolean> GetGCOut(String name) => Find(_GCOuts, name);

		public IComponentSetValue<Boolean> GetLED(String name) => Find(_LEDs, name);

		public void RefreshComponent(String name)
		{
			Find(GetComponents(), name).Refresh();
		}

		#endregion IUnicardComponents

		#region Methods

				internal IReadOnlyList<DigitalOutput> Solenoids => _Solenoids;
		internal IReadOnlyList<DigitalOutput> LEDs => _LEDs;
		internal IReadOnlyList<DigitalOutput> GCOuts => _GCOuts;
		internal IReadOnlyList<GCIn> GCIns => _GCIns;
		internal IReadOnlyList<AnalogOut> AnalogOuts => _AnalogOuts;
		internal IReadOnlyList<AnalogIn> AnalogIns => _AnalogIns;
		internal IReadOnlyList<PressureSensor> PressureSensors => _PressureSensors;
		internal IReadOnlyList<TemperatureZone> TemperatureZones => _TemperatureZones;

		/// <summary>Every component of the board.</summary>
		internal IEnumerable<IUnicardComponent> GetComponents()
		{
			return _Solenoids.Cast<IUnicardComponent>().Concat(_LEDs).Concat(_GCOuts).Concat(_GCIns).Concat(_AnalogOuts)
				.Concat(_AnalogIns).Concat(_PressureSensors).Concat(_TemperatureZones);
		}

		/// <summary>
		/// One exchange with the board: outputs and zone setpoints are written, then inputs and
		/// temperatures read back, the zones' safeties checked and their heater outputs written.
		/// </summary>
		public void Communicate(DateTime time)
		{
			IsCommunicating = _Board != null;
			if (_Board == null)
				return;

			foreach (DigitalOutput output in _Solenoids.Concat(_LEDs).Concat(_GCOuts))
				_Board.Write(output.PhysicalName, output.BoardValue);
			foreach (AnalogOut analogOut in _AnalogOuts)
				_Board.Write(analogOut.PhysicalName, analogOut.Value);

			foreach (GCIn gcIn in _GCIns)
				gcIn.Update(_Board.Read(gcIn.PhysicalName), _GCReadyContactType);
			foreach (CalibratedComponent input in _AnalogIns.Cast<CalibratedComponent>().Concat(_PressureSensors))
				input.Update(_Board.Read(input.PhysicalName));

			foreach (TemperatureZone zone in _TemperatureZones)
			{
				_Board.Write(zone.PhysicalName, zone.Setpoint);
				zone.Update(_Board.Read(zone.PhysicalName));
				_Board.Write(zone.PhysicalName + HeaterChannelSuffix, zone.Control(time));
			}
		}

		/// <summary>Tells the board the program is still running.</summary>
		public void SendLinkActive()
		{
			_Board?.Write(LinkActiveChannel, 1);
		}

		/// <summary>
		/// Turns every heater, output and LED off (GC output 1 too, unless it is to be left as it
		/// is); the next communication cycle writes them to the board.
		/// </summary>
		public void ShutDown()
		{
			foreach (TemperatureZone zone in _TemperatureZones)
			{
				zone.TurnOffHeater(0);
				zone.SetValue(false);
			}
			foreach (DigitalOutput output in _Solenoids.Concat(_LEDs))
				output.SetValue(false);
			foreach (DigitalOutput gcOut in _GCOuts)
				if (!(_IgnoreGCOut1Shutdown && gcOut == _GCOuts[0]))
					gcOut.SetValue(false);
			foreach (AnalogOut analogOut in _AnalogOuts)
				analogOut.SetValue(0);
		}

		/// <summary>
		/// Writes the gain and zero in use by every calibrated component to the calibration file,
		/// one line per component: name, gain, zero.
		/// </summary>
		public void SaveCalibrationData()
		{
			Directory.CreateDirectory(MapBase.CalibrationPath);
			File.WriteAllLines(CalibrationFile, GetCalibratedComponents().Select(c =>
				String.Join(",", c.Name, c.Gain.Value.ToString("R", CultureInfo.InvariantCulture), c.Zero.Value.ToString("R", CultureInfo.InvariantCulture))));
		}

		/// <summary>
		/// Puts in use the gains and zeros of the calibration file, when there is one; components
		/// it does not list keep theirs.
		/// </summary>
		public void LoadCalibrationData()
		{
			if (!File.Exists(CalibrationFile))
				return;

			Dictionary<String, CalibratedComponent> components = GetCalibratedComponents().ToDictionary(c => c.Name);
			foreach (String line in File.ReadAllLines(CalibrationFile))
			{
				String[] fields = line.Split(',');
				if (fields.Length == 3 && components.TryGetValue(fields[0], out CalibratedComponent component))
				{
					component.Gain.SetValue(Double.Parse(fields[1], CultureInfo.InvariantCulture));
					component.Zero.SetValue(Double.Parse(fields[2], CultureInfo.InvariantCulture));
				}
			}
		}

		/// <summary>Publishes whether the board communicates.</summary>
		internal void PublishIsCommunicating()
		{
			EventAggregator?.GetEvent<UnicardCommunicationEvent>().Publish(new UnicardCommunicationEventArgs(_IsCommunicating, BoardNumber, nameof(IsCommunicating), this));
		}

		internal void SetIsBroadcasting(Boolean value)
		{
			Publisher.IsBroadcasting = value;
		}

		private IEnumerable<CalibratedComponent> GetCalibratedComponents()
		{
			return _AnalogIns.Cast<CalibratedComponent>().Concat(_PressureSensors).Concat(_TemperatureZones);
		}

		/// <summary>
		/// The component with the name, of those given; a name no component has is an error in
		/// the caller, so it throws.
		/// </summary>
		internal static T Find<T>(IEnumerable<T> components, String name) where T : IUnicardComponent
		{
			foreach (T component in components)
				if (component.Name == name)
					return component;
			throw new KeyNotFoundException("No Unicard component is named " + name);
		}

		#endregion Methods
	}
}
