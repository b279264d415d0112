namespace BelraRa.Infrastructure.Constants {

  /// <summary>CTS Validation Constants</summary>
  public static class CTSValidationConstants {

    #region Fields

    /// <summary>Unused Placeholder</summary>
#pragma warning disable 414
    private const double CTS_MIN_TEMPERATURE = 30;

    #endregion Fields

    #region Properties

    /// <summary>Gets or sets the Gc Transfer Line Temperature Max</summary>
    /// <value>GC Transfer Line Temperature Max</value>
    public const double GC_TRANSFER_LINE_TEMPERATURE_MAX = 170;

    /// <summary>Gets or sets the Gc Transfer Line Temperature Min</summary>
    /// <value>GC Transfer Line Temperature Min</value>
    public const double GC_TRANSFER_LINE_TEMPERATURE_MIN = 0;

    /// <summary>Gets or sets the Gripper Temperature Max</summary>
    /// <value>Gripper Temperature Max</value>
    public const double GRIPPER_TEMPERATURE_MAX = 165;

    /// <summary>Gets or sets the Gripper Temperature Min</summary>
    /// <value>Gripper Temperature Min</value>
    public const double GRIPPER_TEMPERATURE_MIN = 30;

    /// <summary>Gets or sets the Loop Or Junction Temperature Max</summary>
    /// <value>Loop Or Junction Temperature Max</value>
    public const double LOOP_OR_JUNCTION_TEMPERATURE_MAX = 165;

    /// <summary>Gets or sets the Loop Or Junction Temperature Min</summary>
    /// <value>Loop Or Junction Temperature Min</value>
    public const double LOOP_OR_JUNCTION_TEMPERATURE_MIN = 30;

    /// <summary>Gets or sets the Oven Temperature Max</summary>
    /// <value>Oven Temperature Max</value>
    public const double OVEN_TEMPERATURE_MAX = 190;

    /// <summary>Gets or sets the Oven Temperature Min</summary>
    /// <value>Oven Temperature Min</value>
    public const double OVEN_TEMPERATURE_MIN = 30;

    /// <summary>Gets or sets the M1 Bulkhead Temperature Max</summary>
    /// <value>M1 Bulkhead Temperature Max</value>
    public const double M1_BULKHEAD_TEMPERATURE_MAX = 170;

    /// <summary>Gets or sets the M1 Bulkhead Temperature Min</summary>
    /// <value>M1 Bulkhead Temperature Min</value>
    public const double M1_BULKHEAD_TEMPERATURE_MIN = 30;

    /// <summary>Gets or sets the M1 Temperature Max</summary>
    /// <value>M1 Temperature Max</value>
    public const double M1_TEMPERATURE_MAX = 210;

    /// <summary>Gets or sets the M1 Temperature Min</summary>
    /// <value>M1 Temperature Min</value>
    public const double M1_TEMPERATURE_MIN = 30;

    /// <summary>Gets or sets the M1 Mid Ramp Temperature Max</summary>
    /// <value>M1 Mid Ramp Temperature Max</value>
    public const double M1_MIDRAMP_TEMPERATURE_MAX = 210;

    /// <summary>Gets or sets the M1 Mid Ramp Temperature Min</summary>
    /// <value>M1 Mid Ramp Temperature Min</value>
    public const double M1_MIDRAMP_TEMPERATURE_MIN = 30;

    /// <summary>Gets or sets the M1 Preheat Hold Duration Max</summary>
    /// <value>M1 Preheat Hold Duration Max</value>
    public const double M1_PREHEAT_HOLD_DURATION_MAX = 5;

    /// <summary>Gets or sets the M1 Preheat Hold Duration Min</summary>
    /// <value>M1 Preheat Hold Duration Min</value>
    public const double M1_PREHEAT_HOLD_DURATION_MIN = 0;

    /// <summary>Gets or sets the M2 Bulkhead Temperature Max</summary>
    /// <value>M2 Bulkhead Temperature Max</value>
    public const double M2_BULKHEAD_TEMPERATURE_MAX = 170;

    /// <summary>Gets or sets the M2 Bulkhead Temperature Min</summary>
    /// <value>M2 Bulkhead Temperature Min</value>
    public const double M2_BULKHEAD_TEMPERATURE_MIN = 30;

    /// <summary>Gets or sets the M2 Temperature Max</summary>
    /// <value>M2 Temperature Max</value>
    public const double M2_TEMPERATURE_MAX = 210;

    /// <summary>Gets or sets the M2 Temperature Min</summary>
    /// <value>M2 Temperature Min</value>
    public const double M2_TEMPERATURE_MIN = 30;

    /// <summary>Gets or sets the Mixing Oven Temperature Max</summary>
    /// <value>Mixing Oven Temperature Max</value>
    public const double MIXING_OVEN_TEMPERATURE_MAX = 100;

    /// <summary>Gets or sets the Mixing Oven Temperature Min</summary>
    /// <value>Mixing Oven Temperature Min</value>
    public const double MIXING_OVEN_TEMPERATURE_MIN = 30;

    /// <summary>Gets or sets the Rotary Valve Plate Temperature Max</summary>
    /// <value>Rotary Valve Plate Temperature Max</value>
    public const double ROTARY_VALVE_PLATE_TEMPERATURE_MAX = 170;

    /// <summary>Gets or sets the Rotary Valve Plate Temperature Min</summary>
    /// <value>Rotary Valve Plate Temperature Min</value>
    public const double ROTARY_VALVE_PLATE_TEMPERATURE_MIN = 30;

    /// <summary>Gets or sets the Sample Line temperature Max</summary>
    /// <value>Sample Line temperature Max</value>
    public const double SAMPLE_LINE_TEMPERATURE_MAX = 160;

    /// <summary>Gets or sets the Sample Line Temperature Min</summary>
    /// <value>Sample Line Temperature Min</value>
    public const double SAMPLE_LINE_TEMPERATURE_MIN = 0;

    #endregion Properties

    #region Constants

    /// <summary>Gets or sets the Rotary AS Temperature Min</summary>
    /// <value>Rotary AS Temperature Min</value>
    public const double ROTARY_AS_TEMPERATURE_MIN = 0;

    /// <summary>Gets or sets the Rotary AS Temperature Max</summary>
    /// <value>Rotary AS Temperature Max</value>
    public const double ROTARY_AS_TEMPERATURE_MAX = 160;

    #endregion Constants

  }
}
