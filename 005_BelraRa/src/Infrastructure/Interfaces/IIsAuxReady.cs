namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Is Auxiliary Ready</summary>
  internal interface IIsAuxReady {

    #region Properties

    /// <summary>Is Aux Ready A</summary>
    bool IsAuxReadyA { get; }

    /// <summary>Is Aux Ready B</summary>
    bool IsAuxReadyB { get; }

    #endregion Properties

  }
}
