namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Fans</summary>
  internal interface IFans4 {

    #region Properties

    /// <summary>Fan 1</summary>
    /// <value>Backplane 2.51 and later</value>
    bool Fan1 { get; }

    /// <summary>Fan 2</summary>
    /// <value>Backplane 2.51 and later</value>
    bool Fan2 { get; }
    #endregion Properties

  }
}
