namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Valves Interface 4</summary>
  internal interface IValves4 : IAnalogOuts4 {

    #region Properties

    /// <summary>C2 Reservoir Evacuation Valve (v4v4 now freed)</summary>
    /// <value>Backplane 2.51 and later</value>
    bool C2ResEvac { get; }

    /// <summary>Unused (v4v3 now freed)</summary>
    /// <value>Backplane 2.51 and later</value>
    bool Unused4v4 { get; }

    #endregion Properties

  }
}
