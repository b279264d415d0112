namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>GC Start</summary>
  internal interface IGCStart {

    #region Properties

    /// <summary>GC Start A</summary>
    bool GCStartA { get; }

    /// <summary>GC Start B</summary>
    bool GCStartB { get; }

    #endregion Properties

  }
}
