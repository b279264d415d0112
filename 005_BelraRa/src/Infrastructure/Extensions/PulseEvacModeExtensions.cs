using BelraRa.Infrastructure.Enums;

namespace BelraRa.Infrastructure.Extensions;

/// <summary>
/// Extensions for working with <see cref="PulseEvacMode"/> values.
/// </summary>
public static class PulseEvacModeExtensions
{
    /// <summary>
    /// Gets the display value for this mode, appropriate for UI display.
    /// </summary>
    /// <param name="pulseEvacMode">The value for this mode.</param>
    /// <returns>The display value.</returns>
    public static string GetDisplayName(this PulseEvacMode pulseEvacMode)
    {
        // Unknown values display as Off, matching IsEnabled, which treats them as disabled.
        return pulseEvacMode switch
        {
            PulseEvacMode.Off => "Off",
            PulseEvacMode.Mode1 => "Mode 1",
            PulseEvacMode.Mode2 => "Mode 2",
            _ => "Off",
        };
    }

    /// <summary>
    /// Check to see if <paramref name="pulseEvacMode"/> is an mode 1 pulse evac mode.
    /// </summary>
    public static bool IsMode1(this PulseEvacMode pulseEvacMode)
    {
        return pulseEvacMode == PulseEvacMode.Mode1;
    }

    /// <summary>
    /// Check to see if <paramref name="pulseEvacMode"/> is an mode 2 pulse evac mode.
    /// </summary>
    public static bool IsMode2(this PulseEvacMode pulseEvacMode)
    {
        return pulseEvacMode == PulseEvacMode.Mode2;
    }

    /// <summary>
    /// Check to see if <paramref name="pulseEvacMode"/> is a pulse evac mode.
    /// </summary>
    public static bool IsEnabled(this PulseEvacMode pulseEvacMode)
    {
        // Only the two numbered modes count as enabled. Off and any unlisted value give false.
        return pulseEvacMode switch
        {
            PulseEvacMode.Mode1 => true,
            PulseEvacMode.Mode2 => true,
            _ => false,
        };
    }
}
