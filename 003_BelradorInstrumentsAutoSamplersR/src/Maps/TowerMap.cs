using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;

namespace Belrador.Instruments.AutoSamplers.Rotary.Maps
{
    /// <summary>
    /// The board of a tower (7016CA-2, 7016D) or 7032: zones 1 to 3 heat the rotary valve, the
    /// transfer line and the sample; analog input 1 reads the rotary valve's encoder voltage;
    /// solenoid 1 is the sample valve and solenoid 2 the 7032's two-position (load/inject) valve.
    /// </summary>
    public class TowerMap : RotaryMapBase
    {
        public TowerMap(string calibrationPath, string settingsPath) : base(calibrationPath, settingsPath) { }

        public ITemperatureZone<double> RotaryValve => SetMapItemKey<ITemperatureZone<double>>("TemperatureZone1", "RotaryValve");

        public ITemperatureZone<double> TransferLine => SetMapItemKey<ITemperatureZone<double>>("TemperatureZone2", "TransferLine");

        public ITemperatureZone<double> Sample => SetMapItemKey<ITemperatureZone<double>>("TemperatureZone3", "Sample");

        public ICalibration<double> PositionVoltage => SetMapItemKey<ICalibration<double>>("AnalogIn1", "PositionVoltage");

        public bool Solenoid1 => SetMapItemKey<bool>("Solenoid1", "Solenoid1");

        public bool TwoPositionValve => SetMapItemKey<bool>("Solenoid2", "TwoPositionValve");
    }
}
