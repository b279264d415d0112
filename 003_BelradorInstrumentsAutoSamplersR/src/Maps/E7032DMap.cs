using Belrador.Instruments.AutoSamplers.Rotary.Interfaces.E7032D;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;

namespace Belrador.Instruments.AutoSamplers.Rotary.Maps
{
    /// <summary>
    /// The board of a 7032D: four valves on the solenoids, four on analog outputs used as on/off
    /// outputs, the rotary valve, transfer line, sample and cryofocuser zones, and the stream
    /// select valve's encoder voltage on analog input 1. The logical names are the names of the
    /// interface properties.
    /// </summary>
    public class E7032DMap : RotaryMapBase, I7032DValves, I7032DAnalogOuts, I7032DTemperatureZones, I7032DVoltageSensors
    {
        public E7032DMap(string calibrationPath, string settingsPath) : base(calibrationPath, settingsPath) { }

        public bool ThreeWayValve => SetMapItemKey<bool>("Solenoid1", "ThreeWayValve");

        public bool CryoValve => SetMapItemKey<bool>("Solenoid2", "CryoValve");

        public bool PressurizeValve => SetMapItemKey<bool>("Solenoid3", "PressurizeValve");

        public bool BackFlushControlValve => SetMapItemKey<bool>("Solenoid4", "BackFlushControlValve");

        public bool TwoPositionA => SetMapItemKey<bool>("AnalogOut1", "TwoPositionA");

        public bool TwoPositionB => SetMapItemKey<bool>("AnalogOut2", "TwoPositionB");

        public bool InjectGasValve => SetMapItemKey<bool>("AnalogOut3", "InjectGasValve");

        public bool GCSplitValve => SetMapItemKey<bool>("AnalogOut4", "GCSplitValve");

        public ITemperatureZone<double> RotaryValve => SetMapItemKey<ITemperatureZone<double>>("TemperatureZone1", "RotaryValve");

        public ITemperatureZone<double> TransferLine => SetMapItemKey<ITemperatureZone<double>>("TemperatureZone2", "TransferLine");

        public ITemperatureZone<double> Sample => SetMapItemKey<ITemperatureZone<double>>("TemperatureZone3", "Sample");

        public ITemperatureZone<double> Cryofocuser => SetMapItemKey<ITemperatureZone<double>>("TemperatureZone4", "Cryofocuser");

        public ICalibration<double> StreamSelect => SetMapItemKey<ICalibration<double>>("AnalogIn1", "StreamSelect");
    }
}
