namespace BelraRa.Models.Instruments.E7650 {

  /// <summary>Valves Interface 16</summary>
  internal interface IValves16 {

    #region Properties

    /// <summary>Loop</summary>
    bool LoopValve { get; }

    /// <summary>Pressurize</summary>
    bool Pressurize { get; }

    /// <summary>Sample</summary>
    bool Sample { get; }

    /// <summary>Int Std</summary>
    bool IntStd { get; }

    #endregion Properties

  }
}
