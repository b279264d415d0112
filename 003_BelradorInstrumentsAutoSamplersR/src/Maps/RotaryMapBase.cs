using Belrador.SL2.Models.Base;

namespace Belrador.Instruments.AutoSamplers.Rotary.Maps
{
    /// <summary>
    /// A map of a rotary autosampler board, whose calibration and settings files are kept in the
    /// folders the autosamplers are given.
    /// </summary>
    public abstract class RotaryMapBase : MapBase
    {
        private readonly string _CalibrationPath;
        private readonly string _SettingsPath;

        protected RotaryMapBase(string calibrationPath, string settingsPath)
        {
            _CalibrationPath = calibrationPath;
            _SettingsPath = settingsPath;
        }

        public override string CalibrationPath => _CalibrationPath;

        public override string SettingsPath => _SettingsPath;
    }
}
