namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Auxiliary Start</summary>
  internal interface IAuxStart {

    #region Properties

    /// <summary>Aux Start A</summary>
    bool AuxStartA { get; }

    /// <summary>Aux Start B</summary>
    bool AuxStartB { get; }

    #endregion Properties

  }
}
