using Belrador.Instruments.AutoSamplers.Rotary.Enums;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Infrastructure.Extensions;

/// <summary>
/// Extensions for working with <see cref="InletTypes"/> values.
/// </summary>
public static class InletTypesExtensions
{
    /// <summary>
    /// Gets the display value for this inlet, appropriate for UI display.
    /// </summary>
    /// <param name="inletValue">The value for this inlet type.</param>
    /// <returns>The display value.</returns>
    public static string GetDisplayName(this InletTypes inletValue)
    {
        // Types not listed, including any unset value, show as the placeholder prompt, so a
        // missing case here shows up as an unselected inlet.
        return inletValue switch
        {
            InletTypes.SingleCan => "Single Can",
            InletTypes.E7016CA2 => "7016CA-2",
            InletTypes.E7016D => "7016D",
            InletTypes.E7032 => "7032",
            InletTypes.E7650 => "7650",
            InletTypes.E7410 => "7410",
            InletTypes.E7032D => "7032D",
            InletTypes.RealTime => "Real Time",
            _ => "--Select--",
        };
    }

    /// <summary>
    /// Check to see if <paramref name="inletValue"/> is an E7410 inlet instrument.
    /// </summary>
    /// <returns>Returns Whether the configuration contains an E7410 inlet.</returns>
    public static bool Is7410(this InletTypes inletValue)
    {
        return inletValue == InletTypes.E7410;
    }

    /// <summary>
    /// Check to see if <paramref name="inletValue"/> is an E7650 inlet instrument
    /// </summary>
    /// <returns>Returns Whether the configuration contains an E7650 inlet.</returns>
    public static bool Is7650(this InletTypes inletValue)
    {
        return inletValue == InletTypes.E7650;
    }

    /// <summary>
    /// Check to see if <paramref name="inletValue"/> is an 7016D inlet.
    /// </summary>
    /// <returns>Returns Whether the given type is an 7016D inlet.</returns>
    public static bool Is7016D(this InletTypes inletValue)
    {
        // This and the checks below go through the rotary mapping. Any type that maps to
        // NotAssigned answers according to NotAssigned.
        return inletValue.AsRotaryInletTypes().Is7016D();
    }

    /// <summary>
    /// Check to see if <paramref name="inletValue"/> is an 7032 inlet.
    /// </summary>
    /// <returns>Returns Whether the given type is an 7032 inlet.</returns>
    public static bool Is7032(this InletTypes inletValue)
    {
        return inletValue.AsRotaryInletTypes().Is7032();
    }

    /// <summary>
    /// Check to see if <paramref name="inletValue"/> is an 7032D inlet.
    /// </summary>
    /// <returns>Returns Whether the given type is an 7032D inlet.</returns>
    public static bool Is7032D(this InletTypes inletValue)
    {
        return inletValue.AsRotaryInletTypes().Is7032D();
    }

    /// <summary>
    /// Check to see if <paramref name="inletValue"/> is an 7016CA-2 inlet.
    /// </summary>
    /// <returns>Returns Whether the given type is an 7016CA-2 inlet.</returns>
    public static bool Is7016CA2(this InletTypes inletValue)
    {
        return inletValue.AsRotaryInletTypes().Is7016CA2();
    }

    /// <summary>
    /// Gets thel instrument name for this inlet.
    /// </summary>
    /// <returns>(16-position, E7016, 7016D, 7032, 7032D, 32-position)</returns>
    public static string GetInstrumentName(this InletTypes inletValue)
    {
        // Types outside the four rotary ones are passed on as NotAssigned, so their name comes
        // from the rotary NotAssigned value.
        return inletValue.AsRotaryInletTypes().GetInstrumentName();
    }

    /// <summary>
    /// Get the <see cref="RotaryInletTypes"/> equivalent.
    /// </summary>
    /// <param name="inletValue">The main inlet type</param>
    /// <returns>The rotary inlet type.</returns>
    public static RotaryInletTypes AsRotaryInletTypes(this InletTypes inletValue)
    {
        // Only the four rotary models have a rotary equivalent. SingleCan, 7650, 7410, RealTime
        // and the rest all collapse to NotAssigned.
        return inletValue switch
        {
            InletTypes.E7016CA2 => RotaryInletTypes.E7016CA2,
            InletTypes.E7016D => RotaryInletTypes.E7016D,
            InletTypes.E7032 => RotaryInletTypes.E7032,
            InletTypes.E7032D => RotaryInletTypes.E7032D,
            _ => RotaryInletTypes.NotAssigned,
        };
    }

    /// <summary>
    /// Gets a value indicating whether the given inlet type is a tower.
    /// </summary>
    /// <returns>Returns Whether the given type is an Tower inlet.</returns>
    public static bool IsTower(this InletTypes inletValue)
    {
        return inletValue.AsRotaryInletTypes().IsTower();
    }

    /// <summary>
    /// Gets a value indicating whether the given inlet type is a tower or a 7032.
    /// </summary>
    /// <returns>Returns Whether the given type is a Tower, 7032, or 7032D inlet.</returns>
    public static bool IsATowerOrAny7032(this InletTypes inletValue)
    {
        // The 7032D check is kept separate from the 7032 check, so both variants are covered
        // whatever the rotary Is7032 treats as a 7032.
        return inletValue.IsTower()
               || inletValue.Is7032()
               || inletValue.Is7032D();
    }

    internal static bool IsSingleCan(this InletTypes inletType)
    {
        return inletType == InletTypes.SingleCan;
    }

    internal static bool IsRealTime(this InletTypes inletType)
    {
        return inletType == InletTypes.RealTime;
    }
}
