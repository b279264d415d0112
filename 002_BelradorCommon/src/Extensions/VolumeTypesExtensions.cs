using System;
using Belrador.Common.Constants;
using Belrador.Common.Enums;

namespace Belrador.Common.Extensions
{
    public static class VolumeTypesExtensions
    {
        /// <summary>
        /// The volume the canister really holds, in milliliters. Where a size has a true and a
        /// masked value the true one is returned (1290 for the 1.4 L canister, 3000 for the 3.2 L).
        /// The reservoirs hold their size in liters. Error, Custom and the
        /// units (Torr, Milliliters) have no fixed volume and throw.
        /// </summary>
        public static double GetTrueVolumeML(this VolumeTypes volumeType)
        {
            switch (volumeType)
            {
                case VolumeTypes.Canister450mL:
                    return VolumeConstants.VOLUME_ML_450ML_CANISTER;
                case VolumeTypes.Canister600mL:
                    return VolumeConstants.VOLUME_ML_600ML_CANISTER;
                case VolumeTypes.Canister1L:
                    return VolumeConstants.VOLUME_ML_1L_CANISTER;
                case VolumeTypes.Canister1_4L:
                    return VolumeConstants.VOLUME_ML_1DOT4L_CANISTER_TRUE;
                case VolumeTypes.Canister1_4LREV2:
                    return VolumeConstants.VOLUME_ML_1DOT4L_CANISTER_REV_2;
                case VolumeTypes.Canister2_7L:
                    return VolumeConstants.VOLUME_ML_2DOT7L_CANISTER;
                case VolumeTypes.Canister3_2L:
                    return VolumeConstants.VOLUME_ML_3DOT2L_CANISTER_TRUE;
                case VolumeTypes.Canister6L:
                    return VolumeConstants.VOLUME_ML_6L_CANISTER;
                case VolumeTypes.Canister15L:
                    return VolumeConstants.VOLUME_ML_15L_CANISTER;
                case VolumeTypes.Reservoir1L:
                    return 1 * VolumeConstants.LITER_TO_MILLILITER;
                case VolumeTypes.Reservoir3L:
                    return 3 * VolumeConstants.LITER_TO_MILLILITER;
                case VolumeTypes.Reservoir4L:
                    return 4 * VolumeConstants.LITER_TO_MILLILITER;
                case VolumeTypes.Reservoir10L:
                    return 10 * VolumeConstants.LITER_TO_MILLILITER;
                default:
                    throw new ArgumentOutOfRangeException(nameof(volumeType), volumeType, "The volume type has no fixed volume.");
            }
        }
    }
}
