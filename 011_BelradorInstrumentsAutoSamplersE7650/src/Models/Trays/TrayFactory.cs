/*
 * Turns a tray option into the tray object that gives vial positions, with one switch that picks
 * the concrete tray class. It passes originX, originY and isTrayB to that class as given. Each
 * call builds a new object; nothing is cached or shared between calls.
 */
using Belrador.Instruments.AutoSamplers.E7650.Enums;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    /// <summary>
    /// Builds the tray a <see cref="TrayOptions"/> names, placed with its first vial at the
    /// origin. The six-litre tray goes by several names; each of them gives the LT900_006 tray.
    /// Options that hold no vials the robot can reach give an empty tray.
    /// </summary>
    public static class TrayFactory
    {
        public static TrayBase Create(TrayOptions trayOption, int originX, int originY, bool isTrayB)
        {
            switch (trayOption)
            {
                case TrayOptions.LT115_086: return new HS_LT115_086(originX, originY, isTrayB);
                case TrayOptions.LT119_086: return new HS_LT119_086(originX, originY, isTrayB);
                case TrayOptions.LT158_053: return new HS_LT158_053(originX, originY, isTrayB);
                case TrayOptions.LT197_040: return new HS_LT197_040(originX, originY, isTrayB);
                case TrayOptions.LT248_024: return new HS_LT248_024(originX, originY, isTrayB);
                case TrayOptions.LT280_018: return new HS_LT280_018(originX, originY, isTrayB);
                case TrayOptions.LT280_018_400: return new HS_LT280_018_400(originX, originY, isTrayB);
                case TrayOptions.LT301_018: return new HS_LT301_018(originX, originY, isTrayB);
                case TrayOptions.LT384_010: return new HS_LT384_010(originX, originY, isTrayB);
                case TrayOptions.LT407_010: return new HS_LT407_010(originX, originY, isTrayB);
                case TrayOptions.LT900_006:
                case TrayOptions.SixLeeTray:
                case TrayOptions.SixLeeTrayWithSelectTray:
                    return new HS_LT900_006(originX, originY, isTrayB);
                case TrayOptions.LTTB_016: return new HS_LTTB_016(originX, originY, isTrayB);
                // Each ST option builds a class whose second number differs from the option's own.
                // For example, ST115_086 gives HS_ST115_050, while every LT option keeps its own
                // numbers.
                case TrayOptions.ST115_086: return new HS_ST115_050(originX, originY, isTrayB);
                case TrayOptions.ST119_086: return new HS_ST119_050(originX, originY, isTrayB);
                case TrayOptions.ST158_053: return new HS_ST158_032(originX, originY, isTrayB);
                case TrayOptions.ST197_040: return new HS_ST197_024(originX, originY, isTrayB);
                case TrayOptions.ST248_024: return new HS_ST248_015(originX, originY, isTrayB);
                case TrayOptions.ST280_018: return new HS_ST280_011(originX, originY, isTrayB);
                case TrayOptions.ST301_018: return new HS_ST301_011(originX, originY, isTrayB);
                case TrayOptions.ST384_010: return new HS_ST384_006(originX, originY, isTrayB);
                case TrayOptions.ST407_010: return new HS_ST407_006(originX, originY, isTrayB);
                case TrayOptions.ELT384_012: return new HS_ELT384_012(originX, originY, isTrayB);
                case TrayOptions.ELT403_012: return new HS_ELT403_012(originX, originY, isTrayB);
                case TrayOptions.ELT282_021: return new HS_ELT282_021(originX, originY, isTrayB);
                // Any value with no case above, including an integer cast to the enum that names
                // no member, falls to a bare TrayBase. That TrayBase is given the option itself.
                default: return new TrayBase(trayOption, originX, originY, isTrayB);
            }
        }
    }
}
