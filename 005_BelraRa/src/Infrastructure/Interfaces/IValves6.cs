namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Valves Interface 6</summary>
  internal interface IValves6 : IAnalogOuts6 {

    #region Properties

    /// <summary>GC Split Valve</summary>
    bool GCSplitValve { get; }

    /// <summary>Unused</summary>
    bool Unused6v3 { get; }

    #endregion Properties

  }
}
