/*
 * Converts between single tray letters and TrayTypes. None stands for null, empty or unknown text,
 * and None converts back to an empty string.
 */
namespace BelraRa.Infrastructure.Enums;

public static class TrayTypesConverter
{
    public static TrayTypes FromString(string value)
    {
        if (string.IsNullOrEmpty(value))
            return TrayTypes.None;

        // Matching is case-sensitive: "a" gives None, while "A" gives TrayTypes.A.
        return value switch
        {
            "A" => TrayTypes.A,
            "B" => TrayTypes.B,
            "C" => TrayTypes.C,
            "D" => TrayTypes.D,
            "F" => TrayTypes.F,
            "O" => TrayTypes.O,
            "S" => TrayTypes.S,
            "T" => TrayTypes.T,
            "P" => TrayTypes.P,
            _ => TrayTypes.None,
        };
    }

    public static string ToString(TrayTypes trayType)
    {
        if (trayType.Equals(TrayTypes.None))
            return string.Empty;

        // Returns the member name, so TrayTypes.C gives "C", which FromString reads back.
        return trayType.ToString();
    }
}
