/*
 * Defines the headspace tray types as thin subclasses of one base. Each sealed class fixes a
 * TrayOptions value, a vial count and a pitch in millimetres. HeadspaceTrayBase then derives
 * Math.Ceiling(Math.Sqrt(count)) and the A or B label before calling TrayBase. Every class has a
 * constructor that takes an origin and a tray flag, and a parameterless one that places tray A at
 * origin 0, 0.
 */
using System;
using Belrador.Instruments.AutoSamplers.E7650.Enums;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    /// <summary>
    /// A headspace vial tray: its name gives the vial pitch in tenths of a millimetre and the
    /// number of vials, and the vials stand in rows of as many as make the tray about square.
    /// </summary>
    public abstract class HeadspaceTrayBase : TrayBase
    {
        /// <summary>
        /// For 86 vials, sqrt(86) is about 9.27, so 10 is passed; for 18, about 4.24 gives 5; for
        /// 16, the root is exactly 4. The label is "B" when isTrayB is true and "A" otherwise. A
        /// count of 0 gives 0.
        /// </summary>
        protected HeadspaceTrayBase(TrayOptions trayOption, int originX, int originY, bool isTrayB, int count, double pitchMM)
            : base(trayOption, originX, originY, isTrayB, isTrayB ? "B" : "A", count, (int)Math.Ceiling(Math.Sqrt(count)), pitchMM) { }
    }

    public sealed class HS_LT115_086 : HeadspaceTrayBase
    {
        public HS_LT115_086() : this(0, 0, false) { }

        /// <summary>
        /// 86 vials at 11.5 mm; ceil(sqrt(86)) = 10.
        /// </summary>
        public HS_LT115_086(int originX, int originY, bool isTrayB) : base(TrayOptions.LT115_086, originX, originY, isTrayB, 86, 11.5) { }
    }

    public sealed class HS_LT119_086 : HeadspaceTrayBase
    {
        public HS_LT119_086() : this(0, 0, false) { }

        /// <summary>
        /// Same count as HS_LT115_086 but at 11.9 mm, so this also gives 10.
        /// </summary>
        public HS_LT119_086(int originX, int originY, bool isTrayB) : base(TrayOptions.LT119_086, originX, originY, isTrayB, 86, 11.9) { }
    }

    public sealed class HS_LT158_053 : HeadspaceTrayBase
    {
        public HS_LT158_053() : this(0, 0, false) { }

        /// <summary>
        /// 53 vials at 15.8 mm; sqrt(53) is about 7.28, which gives 8.
        /// </summary>
        public HS_LT158_053(int originX, int originY, bool isTrayB) : base(TrayOptions.LT158_053, originX, originY, isTrayB, 53, 15.8) { }
    }

    public sealed class HS_LT197_040 : HeadspaceTrayBase
    {
        public HS_LT197_040() : this(0, 0, false) { }

        /// <summary>
        /// 40 vials at 19.7 mm; about 6.32 rounds up to 7.
        /// </summary>
        public HS_LT197_040(int originX, int originY, bool isTrayB) : base(TrayOptions.LT197_040, originX, originY, isTrayB, 40, 19.7) { }
    }

    public sealed class HS_LT248_024 : HeadspaceTrayBase
    {
        public HS_LT248_024() : this(0, 0, false) { }

        /// <summary>
        /// 24 vials at 24.8 mm; about 4.90 gives 5.
        /// </summary>
        public HS_LT248_024(int originX, int originY, bool isTrayB) : base(TrayOptions.LT248_024, originX, originY, isTrayB, 24, 24.8) { }
    }

    public sealed class HS_LT280_018 : HeadspaceTrayBase
    {
        public HS_LT280_018() : this(0, 0, false) { }

        public HS_LT280_018(int originX, int originY, bool isTrayB) : base(TrayOptions.LT280_018, originX, originY, isTrayB, 18, 28.0) { }
    }

    public sealed class HS_LT280_018_400 : HeadspaceTrayBase
    {
        public HS_LT280_018_400() : this(0, 0, false) { }

        /// <summary>
        /// Same count and pitch as HS_LT280_018; only the TrayOptions value differs.
        /// </summary>
        public HS_LT280_018_400(int originX, int originY, bool isTrayB) : base(TrayOptions.LT280_018_400, originX, originY, isTrayB, 18, 28.0) { }
    }

    public sealed class HS_LT301_018 : HeadspaceTrayBase
    {
        public HS_LT301_018() : this(0, 0, false) { }

        /// <summary>
        /// 18 vials at 30.1 mm, which gives 5 like the other 18-vial trays.
        /// </summary>
        public HS_LT301_018(int originX, int originY, bool isTrayB) : base(TrayOptions.LT301_018, originX, originY, isTrayB, 18, 30.1) { }
    }

    public sealed class HS_LT384_010 : HeadspaceTrayBase
    {
        public HS_LT384_010() : this(0, 0, false) { }

        /// <summary>
        /// 10 vials at 38.4 mm; about 3.16 gives 4.
        /// </summary>
        public HS_LT384_010(int originX, int originY, bool isTrayB) : base(TrayOptions.LT384_010, originX, originY, isTrayB, 10, 38.4) { }
    }

    public sealed class HS_LT407_010 : HeadspaceTrayBase
    {
        public HS_LT407_010() : this(0, 0, false) { }

        public HS_LT407_010(int originX, int originY, bool isTrayB) : base(TrayOptions.LT407_010, originX, originY, isTrayB, 10, 40.7) { }
    }

    public sealed class HS_LT900_006 : HeadspaceTrayBase
    {
        public HS_LT900_006() : this(0, 0, false) { }

        /// <summary>
        /// 6 vials at 90.0 mm; about 2.45 gives 3.
        /// </summary>
        public HS_LT900_006(int originX, int originY, bool isTrayB) : base(TrayOptions.LT900_006, originX, originY, isTrayB, 6, 90.0) { }
    }

    public sealed class HS_LTTB_016 : HeadspaceTrayBase
    {
        public HS_LTTB_016() : this(0, 0, false) { }

        /// <summary>
        /// The name carries no pitch: 16 vials at 25.0 mm, and sqrt(16) is exactly 4.
        /// </summary>
        public HS_LTTB_016(int originX, int originY, bool isTrayB) : base(TrayOptions.LTTB_016, originX, originY, isTrayB, 16, 25.0) { }
    }

    public sealed class HS_ST115_050 : HeadspaceTrayBase
    {
        public HS_ST115_050() : this(0, 0, false) { }

        /// <summary>
        /// 50 vials at 11.5 mm; about 7.07 rounds up to 8.
        /// </summary>
        public HS_ST115_050(int originX, int originY, bool isTrayB) : base(TrayOptions.ST115_086, originX, originY, isTrayB, 50, 11.5) { }
    }

    public sealed class HS_ST119_050 : HeadspaceTrayBase
    {
        public HS_ST119_050() : this(0, 0, false) { }

        public HS_ST119_050(int originX, int originY, bool isTrayB) : base(TrayOptions.ST119_086, originX, originY, isTrayB, 50, 11.9) { }
    }

    public sealed class HS_ST158_032 : HeadspaceTrayBase
    {
        public HS_ST158_032() : this(0, 0, false) { }

        /// <summary>
        /// 32 vials at 15.8 mm; about 5.66 gives 6.
        /// </summary>
        public HS_ST158_032(int originX, int originY, bool isTrayB) : base(TrayOptions.ST158_053, originX, originY, isTrayB, 32, 15.8) { }
    }

    public sealed class HS_ST197_024 : HeadspaceTrayBase
    {
        public HS_ST197_024() : this(0, 0, false) { }

        /// <summary>
        /// 24 vials at 19.7 mm, which gives 5 like HS_LT248_024.
        /// </summary>
        public HS_ST197_024(int originX, int originY, bool isTrayB) : base(TrayOptions.ST197_040, originX, originY, isTrayB, 24, 19.7) { }
    }

    public sealed class HS_ST248_015 : HeadspaceTrayBase
    {
        public HS_ST248_015() : this(0, 0, false) { }

        /// <summary>
        /// 15 vials at 24.8 mm; about 3.87 gives 4.
        /// </summary>
        public HS_ST248_015(int originX, int originY, bool isTrayB) : base(TrayOptions.ST248_024, originX, originY, isTrayB, 15, 24.8) { }
    }

    public sealed class HS_ST280_011 : HeadspaceTrayBase
    {
        public HS_ST280_011() : this(0, 0, false) { }

        /// <summary>
        /// 11 vials at 28.0 mm; about 3.32 gives 4, as it does for HS_ST301_011.
        /// </summary>
        public HS_ST280_011(int originX, int originY, bool isTrayB) : base(TrayOptions.ST280_018, originX, originY, isTrayB, 11, 28.0) { }
    }

    public sealed class HS_ST301_011 : HeadspaceTrayBase
    {
        public HS_ST301_011() : this(0, 0, false) { }

        public HS_ST301_011(int originX, int originY, bool isTrayB) : base(TrayOptions.ST301_018, originX, originY, isTrayB, 11, 30.1) { }
    }

    public sealed class HS_ST384_006 : HeadspaceTrayBase
    {
        public HS_ST384_006() : this(0, 0, false) { }

        /// <summary>
        /// 6 vials at 38.4 mm give 3, like HS_ST407_006 at 40.7 mm.
        /// </summary>
        public HS_ST384_006(int originX, int originY, bool isTrayB) : base(TrayOptions.ST384_010, originX, originY, isTrayB, 6, 38.4) { }
    }

    public sealed class HS_ST407_006 : HeadspaceTrayBase
    {
        public HS_ST407_006() : this(0, 0, false) { }

        public HS_ST407_006(int originX, int originY, bool isTrayB) : base(TrayOptions.ST407_010, originX, originY, isTrayB, 6, 40.7) { }
    }

    public sealed class HS_ELT384_012 : HeadspaceTrayBase
    {
        public HS_ELT384_012() : this(0, 0, false) { }

        /// <summary>
        /// 12 vials at 38.4 mm, two more than HS_LT384_010 at the same pitch; about 3.46 still
        /// gives 4.
        /// </summary>
        public HS_ELT384_012(int originX, int originY, bool isTrayB) : base(TrayOptions.ELT384_012, originX, originY, isTrayB, 12, 38.4) { }
    }

    public sealed class HS_ELT403_012 : HeadspaceTrayBase
    {
        public HS_ELT403_012() : this(0, 0, false) { }

        public HS_ELT403_012(int originX, int originY, bool isTrayB) : base(TrayOptions.ELT403_012, originX, originY, isTrayB, 12, 40.3) { }
    }

    public sealed class HS_ELT282_021 : HeadspaceTrayBase
    {
        public HS_ELT282_021() : this(0, 0, false) { }

        /// <summary>
        /// 21 vials at 28.2 mm; about 4.58 gives 5.
        /// </summary>
        public HS_ELT282_021(int originX, int originY, bool isTrayB) : base(TrayOptions.ELT282_021, originX, originY, isTrayB, 21, 28.2) { }
    }
}
