namespace BelraRa.Infrastructure.Constants;

/// <summary>
/// Setpoint limits in degrees Celsius, one inclusive minimum and maximum per zone.
/// </summary>
public static class CTSC2ValidationConstants
{
    /// <summary>
    /// Shared minimum of 30 for the zones listed below that use it.
    /// </summary>
    private const double CTS_MIN_TEMPERATURE = 30.0;

    //C2 Column Temperature Setpoints
    public const double C2_COLUMN_TEMPERATURE_MAX = 225.0;
    public const double C2_COLUMN_TEMPERATURE_MIN = 0.0;

    //C2 Focuser block Temperature Setpoints
    public const double C2_FOCUSER_BLOCK_TEMPERATURE_MAX = 200.0;
    /// <summary>
    /// Negative minimums such as -20 allow setpoints below zero.
    /// </summary>
    public const double C2_FOCUSER_BLOCK_TEMPERATURE_MIN = -20.0;

    //C2 Trap Temperature Setpoints
    public const double C2_TRAP_TEMPERATURE_MAX = 260.0;
    public const double C2_TRAP_TEMPERATURE_MIN = 0.0;

    //C2 Water Elimination Trap Temperature Setpoints
    public const double WATER_ELIMINATION_TRAP_TEMPERATURE_MAX = 230.0;
    public const double WATER_ELIMINATION_TRAP_TEMPERATURE_MIN = -20.0;

    //GC Transfer Line Temperature Setpoints
    public const double GC_TRANSFER_LINE_TEMPERATURE_MAX = 170.0;
    public const double GC_TRANSFER_LINE_TEMPERATURE_MIN = 0.0;

    //Gripper TemperatureSetpoints
    public const double GRIPPER_TEMPERATURE_MAX = 165.0;
    public const double GRIPPER_TEMPERATURE_MIN = CTS_MIN_TEMPERATURE;

    //Loop/Junction Temperature Setpoints
    public const double LOOP_OR_JUNCTION_TEMPERATURE_MAX = 165.0;
    public const double LOOP_OR_JUNCTION_TEMPERATURE_MIN = CTS_MIN_TEMPERATURE;

    //M1 Bulkhead Temperature Setpoints
    public const double M1_BULKHEAD_TEMPERATURE_MAX = 170.0;
    public const double M1_BULKHEAD_TEMPERATURE_MIN = CTS_MIN_TEMPERATURE;

    //M1 Trap Temperature Setpoints
    public const double M1_TEMPERATURE_MAX = 200.0;
    public const double M1_TEMPERATURE_MIN = CTS_MIN_TEMPERATURE;

    //M2 Bulkhead Temperature Setpoints
    public const double M2_BULKHEAD_TEMPERATURE_MAX = 170.0;
    public const double M2_BULKHEAD_TEMPERATURE_MIN = CTS_MIN_TEMPERATURE;

    //M2 Trap Temperature Setpoints
    public const double M2_TEMPERATURE_MAX = 210.0;
    public const double M2_TEMPERATURE_MIN = CTS_MIN_TEMPERATURE;

    //Mixing Oven Temperature Setpoints
    public const double MIXING_OVEN_TEMPERATURE_MAX = 100.0;
    public const double MIXING_OVEN_TEMPERATURE_MIN = CTS_MIN_TEMPERATURE;

    //Oven Temperature Setpoints
    public const double OVEN_TEMPERATURE_MAX = 190.0;
    public const double OVEN_TEMPERATURE_MIN = CTS_MIN_TEMPERATURE;

    // Rotary Valve Plate Temperature Setpoints
    public const double ROTARY_VALVE_PLATE_TEMPERATURE_MAX = 170.0;
    public const double ROTARY_VALVE_PLATE_TEMPERATURE_MIN = CTS_MIN_TEMPERATURE;

    // Sample Line Temperature Setpoints
    public const double SAMPLE_LINE_TEMPERATURE_MAX = 160.0;
    public const double SAMPLE_LINE_TEMPERATURE_MIN = 0.0;

    //Rotary Auto Sampler Temperature Setpoints (Special Version only)
    public const double ROTARY_AS_TEMPERATURE_MIN = 0;
    public const double ROTARY_AS_TEMPERATURE_MAX = 160;
}
