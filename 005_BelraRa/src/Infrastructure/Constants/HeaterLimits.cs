using BelraRa.Infrastructure.Enums;

using System;

namespace BelraRa.Infrastructure.Constants {

  /// <summary>Heater Limits</summary>
  public static class HeaterLimits {

    #region Fields

    /// <summary>Default Minimum CTS Temperature</summary>
    public const int DEFAULT_MIN_TEMP = -20;

    /// <summary>Bulkhead Idle Heater Max</summary>
    public const byte BULKHEAD_HEATER_MAX_IDLE = 255 / 2;

    /// <summary>Maintained trapping maximum heater value </summary>
    public const byte TRAPPING_MAINTAIN_HEATER_MAX = 25;

    /// <summary>7200 BULKHEAD SHUTOFF HIGH TEMPERATURE</summary>
    private const double BULKHEAD_SHUTOFF_HIGH_TEMPERATURE = 200;

    /// <summary>7200 ROTARY SHUTOFF HIGH TEMPERATURE</summary>
    private const double ROTARY_SHUTOFF_HIGH_TEMPERATURE = 180;

    /// <summary>Rotary Idle Heater Max</summary>
    public const byte ROTARY_HEATER_MAX_IDLE = 255;

    /// <summary>7200 TRANSFERLINE SHUTOFF HIGH TEMPERATURE</summary>
    private const double TRANSFERLINE_SHUTOFF_HIGH_TEMPERATURE = 180;

    /// <summary>Transfer Line Heater Max Ceiling</summary>
    public const byte TRANSFERLINE_HEATER_MAX_CEILING = 192; // 18 volts max

    /// <summary>7200 TRAP SHUTOFF HIGH TEMPERATURE</summary>
    private const double TRAP_SHUTOFF_HIGH_TEMPERATURE = 260;

    /// <summary>7200 TRAP SHUTOFF LOW TEMPERATURE</summary>
    private const double TRAP_SHUTOFF_LOW_TEMPERATURE = -200;

    #endregion Fields

    #region Constants

    /// <summary>7200 SHUTOFF LOW TEMPERATURE</summary>
    public const double SHUTOFF_LOW_TEMPERATURE = DEFAULT_MIN_TEMP;

    #endregion Constants

    #region Classes

    /// <summary>7200 Heater Limits</summary>
    public static class E7200 {
      #region Constants

      /// <summary>7200 BACKROTARY SHUTOFF HIGH TEMPERATURE</summary>
      public const double BACKROTARY_SHUTOFF_TEMPERATURE_HIGH = ROTARY_SHUTOFF_HIGH_TEMPERATURE;

      /// <summary>7200 BACKROTARY SHUTOFF LOW TEMPERATURE</summary>
      public const double BACKROTARY_SHUTOFF_TEMPERATURE_LOW = DEFAULT_MIN_TEMP;

      /// <summary>C2 Prep Trap Heater Max</summary>
      public const byte C2S_TRAP_HEATERMAX = 200;

      /// <summary>C2 Analysis Trap Heater Max</summary>
      public const byte C2F_TRAP_HEATERMAX = 200;

      /// <summary>C2 Trap Heater Max</summary>
      public const byte C2_TRAP_HEATERMAX = 200;

      /// <summary>C2 Prep Maintain Trap Heater Max </summary>
      public const byte C2_TRAP_MAINTAIN_HEATER_MAX = 65;

      /// <summary>C2F Block - 7200 SHUTOFF HIGH TEMPERATURE</summary>
      public const double C2F_BLOCK_SHUTOFF_TEMPERATURE_HIGH = 75;

      /// <summary>C2F Block - SHUTOFF LOW TEMPERATURE</summary>
      public const double C2F_BLOCK_SHUTOFF_TEMPERATURE_LOW = DEFAULT_MIN_TEMP;

      /// <summary>C2F - SHUTOFF HIGH TEMPERATURE</summary>
      public const double C2F_SHUTOFF_TEMPERATURE_HIGH = 240;

      /// <summary>C2F - SHUTOFF LOW TEMPERATURE</summary>
      public const double C2F_SHUTOFF_TEMPERATURE_LOW = DEFAULT_MIN_TEMP;

      /// <summary>C2PREP TRAP - SHUTOFF HIGH TEMPERATURE</summary>
      public const double C2TRAP_SHUTOFF_TEMPERATURE_HIGH = TRAP_SHUTOFF_HIGH_TEMPERATURE;

      /// <summary>C2PREP TRAP - SHUTOFF LOW TEMPERATURE</summary>
      public const double C2TRAP_SHUTOFF_TEMPERATURE_LOW = DEFAULT_MIN_TEMP;

      /// <summary>CTS M1/M2 Setpoint Reduction</summary>
      public const double CTS_M1M2_SETPOINT_REDUCTION = 10;

      /// <summary>7200 TRAP1 HEATER MAX</summary>
      public const byte CTS_TRAP1_HEATERMAX = 255;

      /// <summary>7200 TRAP2 HEATER MAX</summary>
      public const byte CTS_TRAP2_HEATERMAX = 255;

      /// <summary>7200 FRONTROTARY SHUTOFF HIGH TEMPERATURE</summary>
      public const double FRONTROTARY_SHUTOFF_TEMPERATURE_HIGH = ROTARY_SHUTOFF_HIGH_TEMPERATURE;

      /// <summary>7200 FRONTROTARY SHUTOFF LOW TEMPERATURE</summary>
      public const double FRONTROTARY_SHUTOFF_TEMPERATURE_LOW = DEFAULT_MIN_TEMP;

      /// <summary>7200 GCTRANSFERLINE SHUTOFF HIGH TEMPERATURE</summary>
      public const double GCTRANSFERLINE_SHUTOFF_TEMPERATURE_HIGH = TRANSFERLINE_SHUTOFF_HIGH_TEMPERATURE;

      /// <summary>7200 GCTRANSFERLINE SHUTOFF LOW TEMPERATURE</summary>
      public const double GCTRANSFERLINE_SHUTOFF_TEMPERATURE_LOW = DEFAULT_MIN_TEMP;

      /// <summary>7200 M1BULKHEAD SHUTOFF HIGH TEMPERATURE</summary>
      public const double M1BULKHEAD_SHUTOFF_TEMPERATURE_HIGH = BULKHEAD_SHUTOFF_HIGH_TEMPERATURE;

      /// <summary>7200 M1BULKHEAD SHUTOFF LOW TEMPERATURE</summary>
      public const double M1BULKHEAD_SHUTOFF_TEMPERATURE_LOW = DEFAULT_MIN_TEMP;

      /// <summary>7200 M2BULKHEAD SHUTOFF HIGH TEMPERATURE</summary>
      public const double M2BULKHEAD_SHUTOFF_TEMPERATURE_HIGH = BULKHEAD_SHUTOFF_HIGH_TEMPERATURE;

      /// <summary>7200 M2BULKHEAD SHUTOFF LOW TEMPERATURE</summary>
      public const double M2BULKHEAD_SHUTOFF_TEMPERATURE_LOW = DEFAULT_MIN_TEMP;

      /// <summary>7200 SAMPLETRANSFERLINE SHUTOFF SHUTOFF HIGH TEMPERATURE</summary>
      public const double SAMPLETRANSFERLINE_SHUTOFF_TEMPERATURE_HIGH = TRANSFERLINE_SHUTOFF_HIGH_TEMPERATURE;

      /// <summary>7200 SAMPLETRANSFERLINE SHUTOFF SHUTOFF LOW TEMPERATURE</summary>
      public const double SAMPLETRANSFERLINE_SHUTOFF_TEMPERATURE_LOW = DEFAULT_MIN_TEMP;

      /// <summary>7200 TRAP1 SHUTOFF HIGH TEMPERATURE</summary>
      public const double TRAP1_SHUTOFF_TEMPERATURE_HIGH = TRAP_SHUTOFF_HIGH_TEMPERATURE;

      /// <summary>7200 TRAP1 SHUTOFF LOW TEMPERATURE</summary>
      public const double TRAP1_SHUTOFF_TEMPERATURE_LOW = TRAP_SHUTOFF_LOW_TEMPERATURE;

      /// <summary>7200 TRAP2 SHUTOFF HIGH TEMPERATURE</summary>
      public const double TRAP2_SHUTOFF_TEMPERATURE_HIGH = TRAP_SHUTOFF_HIGH_TEMPERATURE;

      /// <summary>7200 TRAP2 SHUTOFF LOW TEMPERATURE</summary>
      public const double TRAP2_SHUTOFF_TEMPERATURE_LOW = TRAP_SHUTOFF_LOW_TEMPERATURE;

      /// <summary>7200 WATERTRAP SHUTOFF HIGH TEMPERATURE</summary>
      public const double WATER_TRAP_SHUTOFF_TEMPERATURE_HIGH = TRAP_SHUTOFF_HIGH_TEMPERATURE - 20; // 260-20 = 240

      /// <summary>7200 WATERTRAP SHUTOFF LOW TEMPERATURE</summary>
      public const double WATER_TRAP_SHUTOFF_TEMPERATURE_LOW = DEFAULT_MIN_TEMP;

      #endregion Constants
    }

    /// <summary>E7650 Heater Limits</summary>
    public static class E7650 {

      #region Constants

      /// <summary>E7650 DEFAULT HEATER MIN</summary>
      public const int DEFAULT_HEATER_MIN = 0;

      /// <summary>AUX1 MAX HEATER</summary>
      public const byte AUX1_HEATERMAX = 0;

      /// <summary>AUX1 MAX TEMPERATURE</summary>
      public const int AUX1_MAX_TEMP = 165;

      /// <summary>AUX1 START UP MAX HEATER</summary>
      public const int AUX1_STARTUP_HEATERMAX = 0;

      /// <summary>AUX2 MAX HEATER</summary>
      public const byte AUX2_HEATERMAX = 0;

      /// <summary>AUX2 MAX TEMPERATURE</summary>
      public const int AUX2_MAX_TEMP = 165;

      /// <summary>AUX2 STARTUP MAX HEATER</summary>
      public const int AUX2_STARTUP_HEATERMAX = 0;

      /// <summary>GRIPPER MAX HEATER</summary>
      public const byte GRIPPER_HEATERMAX = 255;

      /// <summary>GRIPPER MAX TEMPERATURE</summary>
      public const int GRIPPER_MAX_TEMP = 165;

      /// <summary>GRIPPER STARTUP MAX HEATER</summary>
      public const int GRIPPER_STARTUP_HEATERMAX = 192;

      /// <summary>LINE JUNCTION MAX HEATER</summary>
      public const byte LINEJUNCTION_HEATERMAX = 255;

      /// <summary>LINE JUNCTION MAX HEATER IN IDLE</summary>
      public const byte LINEJUNCTION_HEATERMAX_IDLE = 255 / 2;

      /// <summary>LINE JUNCTION MAX TEMPERATURE</summary>
      public const int LINEJUNCTION_MAX_TEMP = 165;

      /// <summary>LINE JUNCTION MIN TEMPERATURE</summary>
      public const int LINEJUNCTION_MIN_TEMP = DEFAULT_HEATER_MIN;

      /// <summary>LINE JUNCTION STARTUP MAX HEATER</summary>
      public const byte LINEJUNCTION_STARTUP_HEATERMAX = 192;

      /// <summary>LOOP MAX HEATER</summary>
      public const byte LOOP_HEATERMAX = 255;

      /// <summary>LOOP MAX HEATER IN IDLE</summary>
      public const byte LOOP_HEATERMAX_IDLE = 255 / 2;

      /// <summary>LOOP MAX TEMPERATURE</summary>
      public const int LOOP_MAX_TEMP = 165;

      /// <summary>LOOP MIN TEMPERATURE</summary>
      public const int LOOP_MIN_TEMP = 0;

      /// <summary>LOOP STARTUP MAX HEATER</summary>
      public const int LOOP_STARTUP_HEATERMAX = 192;

      /// <summary>MIXING OVEN MAX HEATER</summary>
      public const byte MIXING_OVEN_HEATERMAX = 255 / 2;

      /// <summary>MIXING OVEN MAX TEMPERATURE</summary>
      public const int MIXING_OVEN_MAX_TEMP = 75;

      /// <summary>MIXING OVEN MIN TEMPERATURE</summary>
      public const int MIXING_OVEN_MIN_TEMP = 0;

      /// <summary>OVEN MAX HEATER</summary>
      public const byte OVEN_HEATERMAX = 255 / 2;

      /// <summary>OVEN MAX TEMPERATURE</summary>
      public const int OVEN_MAX_TEMP = 190;

      /// <summary>OVEN MIN TEMPERATURE</summary>
      public const int OVEN_MIN_TEMP = 0;

      /// <summary>OVEN STARTUP MAX HEATER</summary>
      public const int OVEN_STARTUP_HEATERMAX = 255 / 2;

      /// <summary>TRANSFER LINE MAX HEATER</summary>
      public const byte TRANSFERLINE_HEATERMAX = 255;

      /// <summary>TRANSFER LINE MAX TEMPERATURE</summary>
      public const int TRANSFERLINE_MAX_TEMP = 165;

      /// <summary>TRANSFER LINE MIN TEMPERATURE</summary>
      public const int TRANSFERLINE_MIN_TEMP = DEFAULT_HEATER_MIN;

      /// <summary>TRANSFER LINE STARTUP MAX HEATER</summary>
      public const int TRANSFERLINE_STARTUP_HEATERMAX = 192;

      /// <summary>TRANSFER LINE TO 7200 MAX HEATER</summary>
      public const byte TRANSFERLINE_TO_7200_HEATERMAX = 255;

      /// <summary>TRANSFER LINE TO 7200 STARTUP MAX HEATER</summary>
      public const int TRANSFERLINE_TO_7200_STARTUP_HEATERMAX = 192;

      /// <summary>TRANSFER LINE TO GC MAX TEMPERATURE</summary>
      public const int TRANSFERLINE_TO_GC_MAX_TEMP = 165;

      /// <summary>TRANSFER LINE TO GC MIN TEMPERATURE</summary>
      public const int TRANSFERLINE_TO_GC_MIN_TEMP = DEFAULT_HEATER_MIN;

      #endregion Constants
    }

    #endregion Classes

  }
}
