namespace BelraRa.Infrastructure.Constants;

/// <summary>
/// Shared instrument constants; temperatures are in degrees Celsius and pressures in psi unless
/// marked.
/// </summary>
static class AppConstants
{
    // Celsius
    public const string CELSIUS = "°C";

    // Temperature
    public const double ZERO = 0.0;

    // Pressures
    /// <summary>
    /// Atmospheric Pressure in psi
    /// </summary>
    public const double ATMOSPHERE = 14.7;

    /// <summary>
    /// Also names the data subfolder built in Paths.ApplicationData.
    /// </summary>
    public const string APPLICATION_FOLDER_NAME = "7200CTS";

    public const string CONNECTION_STRING_NAME = "BelraRaSQL2019Entities";
    public const string DATABASE_NAME = "BelraRaSQL2019.db";
    public const string DATABASE_VERSION = "1.1";
    /// <summary>
    /// Max Cycles to attempt positioning valve.
    /// </summary>
    public const byte DEFAULT_VALVE_MAX_CYCLES = 10;
    /// <summary>
    /// Step count used for valve calibration.
    /// </summary>
    public const int VALVE_CALIBRATION_STEPS = 4500;

    /// <summary>
    /// Max Movement Attempts for valve to confirm return position.
    /// </summary>
    public const byte DEFAULT_VALVE_MAX_MOVEMENT_ATTEMPTS = 4;

    /// <summary>
    /// Gauge versus absolute is not stated; adding ATMOSPHERE, 26.0 + 14.7, gives 40.7.
    /// </summary>
    public const double CTS_MAX_SYSTEM_PRESSURE = 26.0;     // PSI

    public const double C2FM2_RESERVOIR_VOLUME = 50.0;      // Cubic Centimeters

    public const double C2FM2_WINDOW = 0.3;                 // mmHg
}
