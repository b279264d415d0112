namespace BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Enums {

  /// <summary>Diagnostic Types Guide</summary>
  internal enum DiagnosticTypes {
    /// <summary>Heaters</summary>
    Heaters,

    /// <summary>Pressure Sensors</summary>
    PressureSensors,

    /// <summary>Rotary Valves</summary>
    RotaryValves,

    /// <summary>Valves</summary>
    Valves
  }

  /// <summary>Heater Types Guide</summary>
  internal enum HeaterTypes {
    /// <summary>M1 BulkHead</summary>
    M1BulkHead,

    /// <summary>M2 BulkHead</summary>
    M2BulkHead,

    /// <summary>Mod 1</summary>
    Mod1,

    /// <summary>Mod 2</summary>
    Mod2,

    /// <summary>Front Rotary</summary>
    FrontRotary,

    /// <summary>Back Rotary</summary>
    BackRotary,

    /// <summary>GC Transfer Line</summary>
    GCTransferLine,

    /// <summary>Sample Transfer Line</summary>
    SampleTransferLine,
  }

  /// <summary>Pressure Sensor Types</summary>
  internal enum PressureSensorTypes {
    /// <summary>Reservoir</summary>
    Reservoir,

    /// <summary>System</summary>
    System
  }
}
