/*
 * Extension methods map InletPositionTypes to the rotary autosampler's TowerSelect and to
 * integers. ToInt32 repeats the mapping found in InletPositionTypesConverter, and
 * ToIntWithDefaultAs7200 builds on it.
 */
using Belrador.Instruments.AutoSamplers.Rotary.Enums;

namespace BelraRa.Infrastructure.Enums
{
    public static class InletPositionTypesExtensions
    {
        public static TowerSelect ConvertToTowerSelect(this InletPositionTypes inletPositionTypes)
        {
            switch (inletPositionTypes)
            {
                case InletPositionTypes.One: return TowerSelect.One;
                case InletPositionTypes.Two: return TowerSelect.Two;
                case InletPositionTypes.Three: return TowerSelect.Three;
                // Only One to Three have a tower, so Four, Empty and any other value map to
                // TowerSelect.Error.
                default: return TowerSelect.Error;
            }
        }

        public static int ToIntWithDefaultAs7200(this InletPositionTypes inletPositionType)
        {
            var result = ToInt32(inletPositionType);
            // ToInt32 returns 0 for anything outside One to Four, and that 0 is replaced by 7200,
            // so Two gives 2 but Empty gives 7200.
            if (result == 0) return 7200;
            return result;
        }

        public static int ToInt32(this InletPositionTypes inletPositionType)
        {
            switch (inletPositionType)
            {
                case InletPositionTypes.One: return 1;
                case InletPositionTypes.Two: return 2;
                case InletPositionTypes.Three: return 3;
                case InletPositionTypes.Four: return 4;
                default: return 0;
            }
        }
    }
}
