namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Fans 5</summary>
  internal interface IFans5 {

    #region Properties

    /// <summary>C2F Fan</summary>
    /// <value>Backplane 2.52 and later</value>
    bool C2FFan { get; }

    #endregion Properties

  }
}
