/*
 * Holds volume figures in milliliters for canisters, tubing assemblies and fittings, as public
 * double constants that callers read directly. Because they are const, each value is copied into
 * the calling assemblies at compile time, so changing one means rebuilding those assemblies.
 */
namespace Belrador.Common.Constants
{
    public static class VolumeConstants
    {
        public const double VOLUME_ML_MICRO_QT = 0.200;

        /// <summary>
        /// In each TRUE and MASKED pair the MASKED value matches the size in the name, while the
        /// TRUE value is lower: 1290 against 1400 here.
        /// </summary>
        public const double VOLUME_ML_1DOT4L_CANISTER_TRUE = 1290;
        public const double VOLUME_ML_1DOT4L_CANISTER_MASKED = 1400;
        public const double VOLUME_ML_1DOT4L_CANISTER_REV_2 = 1400;

        /// <summary>
        /// VOLUME_600CC and the 600 mL canister constant hold the same number, since one cubic
        /// centimeter equals one milliliter.
        /// </summary>
        public const double VOLUME_600CC = 600;
        public const double VOLUME_ML_600ML_CANISTER = 600;

        public const double VOLUME_100CC = 97;
        public const double VOLUME_ML_450ML_CANISTER = 450;

        public const double VOLUME_ML_1L_CANISTER = 1000;

        public const double VOLUME_ML_3DOT2L_CANISTER_TRUE = 3000;
        public const double VOLUME_ML_3DOT2L_CANISTER_MASKED = 3200;

        public const double VOLUME_ML_2DOT7L_CANISTER = 2700;
        public const double VOLUME_ML_6L_CANISTER = 6000;
        public const double VOLUME_ML_15L_CANISTER = 15000;

        public const double VOLUME_ML_ASSEMBLY_1900_CH_1_8_Position = 5;
        public const double VOLUME_ML_ASSEMBLY_1900_CH_1_1_POSITION = 5.1;
        public const double VOLUME_ML_ASSEMBLY_1900_CH_2_1_POSITION = 4.3;

        public const double VOLUME_ML_ASSEMBLY_FLOWPROFESSOR_MANIFOLD_ONLY = 2;

        #region FlowProfessor
        public const double VOLUME_ML_ASSEMBLY_FLOWPROFESSOR_CHAMELEON = 4.2;
        public const double VOLUME_ML_ASSEMBLY_FLOWPROFESSOR_CS1200_REV_1 = 4.3;
        public const double VOLUME_ML_ASSEMBLY_FLOWPROFESSOR_CS1200_REV_2 = 3.95;
        public const double VOLUME_ML_ASSEMBLY_FLOWPROFESSOR_CS1200P = 4.5;
        public const double VOLUME_ML_ASSEMBLY_FLOWPROFESSOR_CS1200_RT_TUBING = 4.693;
        #endregion

        public const double VOLUME_ML_OTHER_BRAND = 5.4;

        public const double VOLUME_ML_SUPERLOK_QUARTER_INCH_FITTING_TO_QUARTER_INCH_TUBE = 0.4;

        /// <summary>
        /// Multiply liters by this to get milliliters, so 1.4 L gives 1400 mL.
        /// </summary>
        public const double LITER_TO_MILLILITER = 1000;
    }
}
