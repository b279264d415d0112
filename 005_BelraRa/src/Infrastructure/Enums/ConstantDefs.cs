namespace BelraRa.Infrastructure.Enums {

  /// <summary>Back Fill Pressurize Types</summary>
  public enum BackFillPressurize {

    /// <summary>Error</summary>
    Error = 0,

    /// <summary>None</summary>
    None = 1,

    /// <summary>N2</summary>
    N2 = 2,

    /// <summary>Internal Standards</summary>
    InternalStandards = 3,
  }

  /// <summary>Backplane Types</summary>
  public enum BackplaneTypes {

    /// <summary>Unknown</summary>
    Unknown = 0,

    /// <summary>v231</summary>
    v231 = 1,

    /// <summary>v232</summary>
    v232 = 2,

    /// <summary>v251</summary>
    v251 = 3,

    /// <summary>v252</summary>
    v252 = 4,

    /// <summary>v253</summary>
    v253 = 5,

    /// <summary>
    /// The first backplane with the fans on their own solenoids (2.51 and later, as the fan and
    /// valve interfaces give it); a backplane before it is legacy hardware.
    /// </summary>
    Pcie = v251
  }

  /// <summary>Bake Out Mode Types</summary>
  public enum BakeOutModeTypes {

    /// <summary>Mode1 </summary>
    Mode1 = 1,

    /// <summary>Mode2 </summary>
    Mode2 = 2,

    /// <summary>Mode3 </summary>
    Mode3 = 3
  }

  /// <summary>Bake Out Types</summary>
  internal enum BakeOutTypes {

    /// <summary>Reverse</summary>
    Reverse = 0,

    /// <summary>Forward</summary>
    Forward = 1,

    /// <summary>UltraLight</summary>
    UltraLight = 2
  }

  /// <summary>Bypass Valve Types</summary>
  public enum BypassValveTypes {

    /// <summary>AC</summary>
    AC = 0,

    /// <summary>DC</summary>
    DC = 1,
  }

  /// <summary>E7200 Types</summary>
  public enum E7200Types {

    /// <summary>Error</summary>
    Error = -1,

    /// <summary>Is Not  7200</summary>
    IsNot7200 = 0,

    /// <summary>E7200 CTS unit, run without its boards (all ports 0)</summary>
    E7200CTS = 1,

    /// <summary>Is7200Cts</summary>
    Is7200Cts = 3,

    /// <summary>Is7200CtsC2</summary>
    Is7200CtsC2 = 4,

    /// <summary>Is7200CtsC117</summary>
    Is7200CtsC117 = 5
  }

  /// <summary>E7650 Types</summary>
  public enum E7650Types {

    /// <summary>Error</summary>
    Error = -1,

    /// <summary>Normal</summary>
    E7650 = 0,

    /// <summary>Millionaire</summary>
    Millionaire = 1,

    /// <summary>Millionaire LX</summary>
    E7650LX = 2,
  }

  /// <summary>Extension Types</summary>
  public enum ExtensionTypes {

    /// <summary>None</summary>
    NONE = 0,

    /// <summary>CTS</summary>
    CTS = 1,

    /// <summary>CTS C2</summary>
    CTSC2 = 2,

    /// <summary>CTS Milionaire</summary>
    MIL = 3,

    /// <summary>CTS C117</summary>
    CTSC117 = 4,
  }

  /// <summary>GC Ready Types</summary>
  internal enum GCReadyTypes {

    /// <summary>None</summary>
    None = 0,

    /// <summary>GCReady A</summary>
    A = 1,

    /// <summary>GCReady B</summary>
    B = 2
  }

  /// <summary>GC Ready Wait Option</summary>
  public enum GCReadyWaitOption {

    /// <summary>Step 14</summary>
    Step14 = 0,

    /// <summary>Step 2</summary>
    Step2 = 1,

    /// <summary>No Wait</summary>
    NoWait = 2
  }

  /// <summary>GC Start Option</summary>
  public enum GCStartOption {

    /// <summary>Step 17</summary>
    Step17 = 0,

    /// <summary>Step 13 E1</summary>
    Step13E1 = 1
  }

  /// <summary>Inlet Position Types</summary>
  public enum InletPositionTypes {

    /// <summary>Empty</summary>
    /// <remarks>Ignored in OLE</remarks>
    Empty = 0,

    /// <summary>One</summary>
    One = 1,

    /// <summary>Two</summary>
    Two = 2,

    /// <summary>Three</summary>
    Three = 3,

    /// <summary>Four</summary>
    Four = 4,
  }

  /// <summary>Inlet Types</summary>
  public enum InletTypes {

    /// <summary>Error</summary>
    Error = -1,

    /// <summary>SingleCan</summary>
    SingleCan = 0,

    /// <summary>E7016CA2</summary>
    E7016CA2 = 1,

    /// <summary>E7016D</summary>
    E7016D = 2,

    /// <summary>E7032</summary>
    E7032 = 3,

    /// <summary>E7032D</summary>
    E7032D = 6,

    /// <summary>E7650</summary>
    E7650 = 4,

    /// <summary>E7410</summary>
    E7410 = 5,

    /// <summary>RealTime</summary>
    RealTime = 7
  }

  /// <summary>Loop Valve Positions</summary>
  public enum LoopValvePositions {

    /// <summary>Unknown</summary>
    Unknown = 0,

    /// <summary>Inline valve position</summary>
    Inline = 1,

    /// <summary>Off valve position</summary>
    Off = 2,

    /// <summary>Flush valve position</summary>
    Flush = 3,

    /// <summary>Ignore valve position</summary>
    Ignore = 4
  }

  /// <summary>Process Types</summary>
  public enum ProcessType {
    /// <summary>Bake</summary>
    BakeOut,

    /// <summary>Cool</summary>
    CoolDown,

    /// <summary>Cts Leak Check</summary>
    CtsLeakCheck,

    /// <summary>Diagnostics</summary>
    Diagnostics,

    /// <summary>Flow Rate</summary>
    FlowRate,

    /// <summary>Flow Rate By Dac</summary>
    FlowRateByDAC,

    /// <summary>Flow Rate Extended Volume</summary>
    FlowRateExtendedVolume,

    /// <summary>Flow Rate By Dac Using ATM</summary>
    FlowRateByDACUsingATM,

    /// <summary>Flow Rate By Dac Using ATM for C2</summary>
    FlowRateByDACUsingATMC2,

    /// <summary>Flow Rate Test</summary>
    FlowRateTest,

    /// <summary>Idle Setpoints</summary>
    IdleSetpoints,

    /// <summary>Inject</summary>
    Inj,

    /// <summary>Leak Check</summary>
    LeakCheck,

    /// <summary>Morning System</summary>
    MorningSystem,

    /// <summary>Real Time Calibration</summary>
    RealTimeCalibration,

    /// <summary>Safety</summary>
    Safety,

    /// <summary>Sequence</summary>
    Sequence,

    /// <summary>Six L Tray</summary>
    SixLTray,

    /// <summary>Trap Condition</summary>
    TrapCondition,

    /// <summary>V Cal</summary>
    ValveCalibration
  }

  /// <summary>Pulse Evac Mode</summary>
  public enum PulseEvacMode {

    /// <summary>Off</summary>
    Off = 0,

    /// <summary>Mode1 </summary>
    Mode1 = 1,

    /// <summary>Mode2 </summary>
    Mode2 = 2
  }

  /// <summary>Rotary Valve Types</summary>
  public enum RotaryValveTypes {

    /// <summary>Off/Inject</summary>
    Off = 0,

    /// <summary>Loop</summary>
    Loop = 3,

    /// <summary>Trap</summary>
    Trap = 2,

    /// <summary>Stream</summary>
    Stream = 1
  }

  /// <summary>Sample Hours</summary>
  public enum SampleHours {

    /// <summary>One</summary>
    One = 1,

    /// <summary>Two</summary>
    Two = 2,

    /// <summary>Three</summary>
    Three = 3,

    /// <summary>Four</summary>
    Four = 4,

    /// <summary>Five</summary>
    Five = 5,

    /// <summary>Six</summary>
    Six = 6,

    /// <summary>Seven</summary>
    Seven = 7,

    /// <summary>Eight</summary>
    Eight = 8,

    /// <summary>Nine</summary>
    Nine = 9,

    /// <summary>Ten</summary>
    Ten = 10,

    /// <summary>Eleven</summary>
    Eleven = 11,

    /// <summary>Twelve</summary>
    Twelve = 12,

    /// <summary>Thirteen</summary>
    Thirteen = 13,

    /// <summary>Fourteen</summary>
    Fourteen = 14,

    /// <summary>Fifteen</summary>
    Fifteen = 15,

    /// <summary>Sixteen</summary>
    Sixteen = 16,

    /// <summary>Seventeen</summary>
    Seventeen = 17,

    /// <summary>Eighteen</summary>
    Eighteen = 18,

    /// <summary>Nineteen</summary>
    Nineteen = 19,

    /// <summary>Twenty</summary>
    Twenty = 20,

    /// <summary>Twenty One</summary>
    TwentyOne = 21,

    /// <summary>Twenty Two</summary>
    TwentyTwo = 22,

    /// <summary>Twenty Three</summary>
    TwentyThree = 23,

    /// <summary>Twenty Four</summary>
    TwentyFour = 24,
    /// <summary>
    /// None is declared last but holds 0, so default(SampleHours) and uninitialized fields read as
    /// None rather than One. Hours 1 to 24 map directly to their numeric values.
    /// </summary>
    None = 0,
  }

  /// <summary>Sampler Types</summary>
  public enum SamplerTypes {

    /// <summary>Sampler-1</summary>
    One = 0,

    /// <summary>Sampler-2</summary>
    Two = 1,

    /// <summary>No Sampler</summary>
    None = 2
  }

  /// <summary>Thermal Zone Types</summary>
  internal enum ThermalZoneTypes {

    /// <summary>None</summary>
    None = 0,

    /// <summary>M1BulkHead</summary>
    M1BulkHead = 1,

    /// <summary>M2BulkHeadSlice</summary>
    M2BulkHead = 2,

    /// <summary>CryoTrap3Slice</summary>
    CryoTrap3 = 3,

    /// <summary>FrontRotarySlice</summary>
    FrontRotary = 4,

    /// <summary>BackRotarySlice</summary>
    BackRotary = 5,

    /// <summary>GCTransferLineSlice</summary>
    GCTransferLine = 6,

    /// <summary>SampleTransferLineSlice</summary>
    SampleTransferLine = 7
  }

  /// <summary>Tower Configuration Types</summary>
  public enum TowerConfigurationTypes {

    /// <summary>Error</summary>
    Error = -1,

    /// <summary>CA or 2</summary>
    CA_2 = 0,

    /// <summary>D</summary>
    D = 1
  }

  /// <summary>Trap Types</summary>
  internal enum TrapTypes {

    /// <summary>None</summary>
    None = 0,

    /// <summary>Trap1</summary>
    Trap1 = 1,

    /// <summary>Trap2</summary>
    Trap2 = 2
  }

  /// <summary>Trap Valve Positions </summary>
  public enum TrapValvePositions {

    /// <summary>Unknown</summary>
    Unknown = 0,

    /// <summary>From M1 to M2</summary>
    M1M2 = 1,

    /// <summary>Off</summary>
    Off = 2,

    /// <summary>From M2 to M3</summary>
    M2M3 = 3,

    /// <summary>Ignore</summary>
    Ignore = 4
  }

  /// <summary>Tray Types</summary>
  public enum TrayTypes {

    /// <summary>Small</summary>
    S = 0,

    /// <summary>Test</summary>
    T = 1,

    /// <summary>A Tray</summary>
    A = 8,

    /// <summary>B Tray</summary>
    B = 9,

    /// <summary>C Tray</summary>
    C = 10,

    /// <summary>D Tray</summary>
    D = 11,

    /// <summary>F Tray</summary>
    F = 12,

    /// <summary>O Tray</summary>
    O = 14,

    /// <summary>P Tray</summary>
    P = 15,
    /// <summary>
    /// None is 16, so default(TrayTypes) is S (0), not None. A tray field that was never set reads
    /// as the small tray. Value 13 is not assigned to any member.
    /// </summary>
    None = 16,

    /// <summary>Other names of None: no tray</summary>
    Undefined = None,
    N = None,
  }

  /// <summary>Unicard Types</summary>
  internal enum UnicardTypes {

    /// <summary>Four</summary>
    Four = 4,

    /// <summary>Five</summary>
    Five = 5,

    /// <summary>Six</summary>
    Six = 6
  }

  /// <summary>Valve Types</summary>
  public enum ValveTypes {

    /// <summary>Res Iso Valve</summary>
    ResIsoValve = 0,

    /// <summary>Pump Iso Valve</summary>
    PumpIsoValve = 1,

    /// <summary>Inject Gas</summary>
    InjectGas = 2,

    /// <summary>Unused 4v4 is c2 res evac valve</summary>
    Unused4v4 = 3,

    /// <summary>Evac Control Valve</summary>
    EvacControlValve = 4,

    /// <summary>Pressure Fill Gas Valve</summary>
    PressureFillGasValve = 5,

    /// <summary>C2 MCCTS Fan</summary>
    C2McctsFan = 6,

    /// <summary>Master Cryo Valve</summary>
    MasterCryoValve = 7,

    /// <summary>GC Split Valve</summary>
    GCSplitValve = 8,

    /// <summary>Evac Reservoir Valve</summary>
    EvacReservoir = 9,

    /// <summary>Unused</summary>
    Unused6v3 = 10,

    /// <summary>Unused</summary>
    Unused6v4 = 11
  }

  /// <summary>Views For This Module</summary>
  public enum Views {

    /// <summary>Sequence View</summary>
    Sequence = 0,

    /// <summary>Display View</summary>
    Display = 1,

    /// <summary>Configuration View</summary>
    Configuration = 2,

    /// <summary>Override View</summary>
    Override = 3,

    /// <summary>Temperatures View</summary>
    Temperatures = 4,

    /// <summary>Valve Calibration View</summary>
    ValveCalibration = 5,

    /// <summary>Real Time Calibration View</summary>
    RealTimeCalibration = 6,

    /// <summary>Unical 7200 View</summary>
    Unical7200 = 7,

    /// <summary>Unical 7650 View</summary>
    Unical7650 = 8,

    /// <summary>Unical Towers View</summary>
    UnicalTowers = 9,

    /// <summary>Method LP1 View</summary>
    MethodLP1View = 10,

    /// <summary>Method MIL View</summary>
    MethodMIL = 11,

    /// <summary>Method Temperatures View</summary>
    MethodTemperatures = 12,

    /// <summary>Method Flows And Volume</summary>
    MethodFlowsVolume = 13,

    /// <summary>Method Events</summary>
    MethodEvents = 14,

    /// <summary>Method Options</summary>
    MethodOptions = 15,

    /// <summary>Leak Check View</summary>
    LeakCheck = 16,

    /// <summary>Flow Rate View</summary>
    FlowRate = 17,

    /// <summary>Diagnostics View</summary>
    Diagnostics = 18,

    /// <summary>Diagnostics 7200 View</summary>
    Diagnostics7200 = 19,

    /// <summary>Diagnostics 7650 View</summary>
    Diagnostics7650 = 20,

    /// <summary>Diagnostics Towers View</summary>
    DiagnosticsTowers = 21,

    /// <summary>Diagnostics 7410 View</summary>
    Diagnostics7410 = 22,

    /// <summary>Diagnostics 7032D View</summary>
    Diagnostics7032D = 23,

    /// <summary>Method Temperatures View</summary>
    CtsMethodTemperatures = 24,

    /// <summary>Method Flows And Volume</summary>
    CtsMethodFlowsVolume = 25,

    /// <summary>Method Events</summary>
    CtsMethodEvents = 26,

    /// <summary>Method Options</summary>
    CtsMethodOptions = 27,

    /// <summary>Method Temperatures View</summary>
    C2MethodTemperatures = 28,

    /// <summary>Method Flows And Volume</summary>
    C2MethodFlowsVolume = 29,

    /// <summary>Method Events</summary>
    C2MethodEvents = 30,

    /// <summary>Method Options</summary>
    C2MethodOptions = 31,

    /// <summary>Method Unexpected Leak Mode</summary>
    C2MethodULM = 32,

    /// <summary>Method Temperatures View</summary>
    C117MethodTemperatures = 33,

    /// <summary>Method Flows And Volume</summary>
    C117MethodFlowsVolume = 34,

    /// <summary>Method Events</summary>
    C117MethodEvents = 35,

    /// <summary>Method Options</summary>
    C117MethodOptions = 36,

    /// <summary>Method Unexpected Leak Mode</summary>
    C117MethodULM = 37,

    /// <summary>Method</summary>
    Method = 38,
  }
}
