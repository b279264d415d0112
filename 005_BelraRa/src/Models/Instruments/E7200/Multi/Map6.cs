/*
 * Binds a second set of role names to generic channel keys in the same way as Map5. Each property
 * forwards a channel key and a role name to SetMapItemKey and returns the typed result. The two
 * path overrides read the current calibration and configuration directories. In this map the four
 * solenoids and six analog outputs are all bool roles, the four temperature zones use
 * ITemperatureZone<double>, and analog inputs are returned as ICalibration<double>.
 */
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Interfaces;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;

namespace BelraRa.Models.Instruments.E7200.Multi
{
    class Map6 : MapBase, IFans6, IValves6, IAnalogOuts6, ITemperatureZones6, 
                    IVoltageSensors, IAnalogIns
    {
        public Map6():base()
        {
        }

        /// <summary>
        /// Evaluated on each access, so it always reflects the present Paths.Current.
        /// </summary>
        public override string CalibrationPath
        {
            get
            {
                return Paths.Current.Calibration;
            }
        }
        /// <summary>
        /// Solenoid channels 1 to 4 are requested as bool.
        /// </summary>
        public bool GCSplitValve { get { return SetMapItemKey<bool>("Solenoid1", "GCSplitValve"); } }
        public bool WaterTrapFan { get { return SetMapItemKey<bool>("Solenoid2", "WaterTrapFan"); } }
        public bool Unused6v3 { get { return SetMapItemKey<bool>("Solenoid3", "Unused6v3"); } }
        public bool C2TrapFan { get { return SetMapItemKey<bool>("Solenoid4", "C2TrapFan"); } }

        public ITemperatureZone<double> WaterTrap { get { return SetMapItemKey<ITemperatureZone<double>>("TemperatureZone1", "WaterTrap"); } }
        public ITemperatureZone<double> C2FBlock { get { return SetMapItemKey<ITemperatureZone<double>>("TemperatureZone2", "C2FBlock"); } }
        public ITemperatureZone<double> C2F { get { return SetMapItemKey<ITemperatureZone<double>>("TemperatureZone3", "C2F"); } }
        public ITemperatureZone<double> C2Trap { get { return SetMapItemKey<ITemperatureZone<double>>("TemperatureZone4", "C2Trap"); } }

        /// <summary>
        /// Only analog inputs 1, 2, 3 and 6 are requested by this map. AnalogIn4 and AnalogIn5 have
        /// no property here.
        /// </summary>
        public ICalibration<double> Stream { get { return SetMapItemKey<ICalibration<double>>("AnalogIn1", "Stream"); } }
        public ICalibration<double> Trap { get { return SetMapItemKey<ICalibration<double>>("AnalogIn2", "Trap"); } }
        public ICalibration<double> Loop { get { return SetMapItemKey<ICalibration<double>>("AnalogIn3", "Loop"); } }
        public ICalibration<double> HIdIn { get { return SetMapItemKey<ICalibration<double>>("AnalogIn6", "HIdIn"); } }

        /// <summary>
        /// All six analog outputs are requested as bool, so no output in this map carries a byte
        /// value.
        /// </summary>
        public bool M1BakeOut { get { return SetMapItemKey<bool>("AnalogOut1", "M1BakeOut"); } }
        public bool M1DesorbIn { get { return SetMapItemKey<bool>("AnalogOut2", "M1DesorbIn"); } }
        public bool M2DesorbIn { get { return SetMapItemKey<bool>("AnalogOut3", "M2DesorbIn"); } }
        public bool An4Out { get { return SetMapItemKey<bool>("AnalogOut4", "An4Out"); } }
        public bool An5Out { get { return SetMapItemKey<bool>("AnalogOut5", "An5Out"); } }
        /// <summary>
        /// HIdOut uses analog output 6, the same index as the HIdIn input above.
        /// </summary>
        public bool HIdOut { get { return SetMapItemKey<bool>("AnalogOut6", "HIdOut"); } }

        /// <summary>
        /// Resolved through Paths.Current on every read, like CalibrationPath.
        /// </summary>
        public override string SettingsPath
        {
            get
            {
                return Paths.Current.Configuration;
            }
        }
    }
}
