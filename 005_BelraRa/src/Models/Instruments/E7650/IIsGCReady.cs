namespace BelraRa.Models.Instruments.E7650 {

  /// <summary>Is GC Ready</summary>
  internal interface IIsGCReady {

    #region Properties

    /// <summary>Is GC Ready A</summary>
    bool IsGCReadyA { get; }

    /// <summary>GC Ready B</summary>
    bool IsGCReadyB { get; }

    #endregion Properties

  }
}
