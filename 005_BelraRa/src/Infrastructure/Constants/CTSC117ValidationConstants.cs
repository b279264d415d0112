namespace BelraRa.Infrastructure.Constants;

/// <summary>
/// Limits in degrees Celsius, inclusive range 30 to 60.
/// </summary>
class CTSC117ValidationConstants
{
    //Ultralight Heater Block Temperature Setpoints
    public const double ULTRALIGHT_HEATERBLOCK_TEMPERATURE_MIN = 30.0;
    public const double ULTRALIGHT_HEATERBLOCK_TEMPERATURE_MAX = 60.0;
}
