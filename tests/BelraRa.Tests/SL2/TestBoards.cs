/*
 * Builds the boards the controller tests run on. TestMap and TestMap5 tie physical channels to
 * logical names through SetMapItemKey and give the folders that calibration and settings live
 * under. TestUnicard and TestUnicard5 are UnicardController boards on those maps, numbered 4 and
 * 5, and TestDevice joins boards into one MultiUnicardController. TestUnicard sets its sensor,
 * safety and GC options in its constructor and exposes raw board reads and writes, so a test can
 * play a sensor and see what the controller wrote. TestDevice exposes its protected communication
 * and broadcast calls.
 */
using System;
using System.IO;
using Belrador.SL2.Controllers;
using Belrador.SL2.Models;
using Belrador.SL2.Models.Base;
using Belrador.SL2.Models.Components;
using Prism.Events;

namespace BelraRa.Tests.SL2
{
    /// <summary>A board map laid out like the instrument's board 4, with its calibration under a folder of the test's.</summary>
    internal sealed class TestMap : MapBase
    {
        /// <summary>
        /// The root folder for calibration and settings, supplied by each test so it can be deleted
        /// afterwards.
        /// </summary>
        private readonly string _Folder;

        internal TestMap(string folder)
        {
            _Folder = folder;
        }

        /// <summary>
        /// Each property ties a physical channel to a logical name. For example, Fan1 is Solenoid1,
        /// so GetSolenoid("Fan1") reaches Solenoid1, while a channel left unnamed keeps its
        /// physical name.
        /// </summary>
        public bool Fan1 => SetMapItemKey<bool>("Solenoid1", "Fan1");
        public ICalibration<double> System => SetMapItemKey<ICalibration<double>>("PressureSensors1", "System");
        public ICalibration<double> Reservoir => SetMapItemKey<ICalibration<double>>("AnalogIn2", "Reservoir");
        public ICalibration<double> Stream => SetMapItemKey<ICalibration<double>>("AnalogIn1", "Stream");
        public Belrador.SL2.Interfaces.ITemperatureZone<double> Trap1 => SetMapItemKey<Belrador.SL2.Interfaces.ITemperatureZone<double>>("TemperatureZone1", "Trap1");
        public Belrador.SL2.Interfaces.ITemperatureZone<double> M1BulkHead => SetMapItemKey<Belrador.SL2.Interfaces.ITemperatureZone<double>>("TemperatureZone2", "M1BulkHead");
        public bool CtsEvacReservoir => SetMapItemKey<bool>("AnalogOut5", "CtsEvacReservoir");
        public bool GCStartA => SetMapItemKey<bool>("GCOut1", "GCStartA");
        public bool GCStartB => SetMapItemKey<bool>("GCOut2", "GCStartB");
        public bool IsGCReadyA => SetMapItemKey<bool>("GCIn1", "IsGCReadyA");

        /// <summary>
        /// The board saves Unicard4.cal under this folder and reads it back from here.
        /// </summary>
        public override string CalibrationPath => Path.Combine(_Folder, "Calibration");
        public override string SettingsPath => Path.Combine(_Folder, "Configuration");
    }

    /// <summary>A board on port 0 (the device stand-in), configured as the instrument configures board 4.</summary>
    internal sealed class TestUnicard : UnicardController<TestMap>
    {
        internal TestUnicard(IEventAggregator eventAggregator, string folder, string logsPath)
            : base(eventAggregator, new TestMap(folder), 4, 0)
        {
            // Solenoids are inverted, so switching Fan1 on writes 0 to Solenoid1.
            SetIsSolenoidsInversed(true);
            // With a closed contact type, a GCIn1 reading of 1 means the GC is ready and 0 means
            // it is not.
            SetGCReadyContactType(Belrador.Common.Enums.ContactType.Closed);
            // On ShutDown, GCOut1 stays at 1 while GCOut2 drops to 0.
            SetIgnoreGCOut1Shutdown(true);
            // With range 50, a raw 5 reads 25 under the default calibration, that is, raw times
            // range divided by 10. Reservoir's range of 15 turns the same 5 into 7.5.
            ConfigurePressureSensor("System").SetSensorRange(50);
            ConfigureAnalogIn("Reservoir").SetIsPressureSensor(true);
            ConfigureAnalogIn("Reservoir").SetSensorRange(15);
            ConfigureAnalogIn("Stream").SetIsVoltageSensor(true);
            ConfigureTemperatureZone("Trap1").SetHeaterConfig(new HeaterConfig(false, -320, 10, 50));
            // These bands and times are what the safety tests trip against: Trap1 trips above 260
            // after more than a minute, and M1BulkHead trips above 200 after 30 s.
            ConfigureTemperatureZone("Trap1")
                .SetSafetyConfig(new SafetyConfig(true, -200, 260, TimeSpan.FromMinutes(1), 2, 5, 3.75, false, true, logsPath, 30));
            ConfigureTemperatureZone("M1BulkHead")
                .SetSafetyConfig(new SafetyConfig(true, -20, 200, TimeSpan.FromSeconds(30), 2, 5, 3.75, true, true, logsPath, 30));
        }

        /// <summary>Sets what the board reads on a channel, as a sensor would.</summary>
        internal void SetBoardReading(string channel, double value) => Board.Write(channel, value);

        /// <summary>
        /// Reads back the raw value the controller wrote to a channel, such as a heater or an
        /// output.
        /// </summary>
        internal double GetBoardValue(string channel) => Board.Read(channel);
    }

    /// <summary>A second board map, laid out like the instrument's board 5.</summary>
    internal sealed class TestMap5 : MapBase
    {
        public bool RtCanEvac1 => SetMapItemKey<bool>("Solenoid1", "RtCanEvac1");
        public Belrador.SL2.Interfaces.ITemperatureZone<double> Trap2 => SetMapItemKey<Belrador.SL2.Interfaces.ITemperatureZone<double>>("TemperatureZone1", "Trap2");

        /// <summary>
        /// A new folder on every read, since each access makes a new Guid, so board 5 never finds
        /// saved calibration.
        /// </summary>
        public override string CalibrationPath => Path.Combine(Path.GetTempPath(), "no-calibration-" + Guid.NewGuid());
        public override string SettingsPath => CalibrationPath;
    }

    internal sealed class TestUnicard5 : UnicardController<TestMap5>
    {
        internal TestUnicard5(IEventAggregator eventAggregator) : base(eventAggregator, new TestMap5(), 5, 0)
        {
        }
    }

    /// <summary>A device of two boards, as the instrument's controllers join them.</summary>
    internal sealed class TestDevice : MultiUnicardController
    {
        internal TestDevice(IEventAggregator eventAggregator, params UnicardController[] unicards) : base(eventAggregator)
        {
            // Adds the boards in the order given. The device finds each component on whichever
            // board's map names it.
            foreach (UnicardController unicard in unicards)
                AddUnicard(unicard);
        }

        /// <summary>
        /// Runs one communication pass over every board.
        /// </summary>
        internal void CommunicateOnce() => Communicate();

        /// <summary>
        /// Once called, component changes are no longer published until a component is refreshed.
        /// </summary>
        internal void StopBroadcasts() => DisableDataEventBroadcasts();
    }
}
