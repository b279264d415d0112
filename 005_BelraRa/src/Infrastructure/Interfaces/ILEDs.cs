namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>LED Interface</summary>
  /// <value>Backplane 2.52 and later</value>
  internal interface ILEDs {

    #region Properties

    /// <summary>Preconcentrating</summary>
    bool Preconcentrating { get; }

    /// <summary>Pressurising</summary>
    bool Pressurizing { get; }
    #endregion Properties

  }
}
