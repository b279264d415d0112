namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Is GC Ready</summary>
  internal interface IIsGCReady {

    #region Properties

    /// <summary>Is GC Ready A</summary>
    bool IsGCReadyA { get; }

    /// <summary>Is GC Ready B</summary>
    bool IsGCReadyB { get; }

    #endregion Properties

  }
}
