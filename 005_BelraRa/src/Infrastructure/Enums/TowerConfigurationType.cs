/*
 * GetIsUsingIMSComport answers true only for D. Error fails CheckIsValidTowerConfigurationValue
 * and every other member fails the equality test, so both give false.
 */
using System;

namespace BelraRa.Infrastructure.Enums
{
    public static class TowerConfigurationType
    {
        public static bool GetIsUsingIMSComport(TowerConfigurationTypes towerConfigurationValue)
        {
            var result = false;

            if (CheckIsValidTowerConfigurationValue(towerConfigurationValue))
                if (towerConfigurationValue.Equals(TowerConfigurationTypes.D))
                    result = true;

            return result;
        }

        private static bool CheckIsValidTowerConfigurationValue(TowerConfigurationTypes towerConfigurationValue)
        {
            var result = true;

            if (towerConfigurationValue.Equals(null) || towerConfigurationValue.Equals(TowerConfigurationTypes.Error))
                result = false;

            return result;
        }
    }
}
