namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Fans 6</summary>
  internal interface IFans6 {

    #region Properties

    /// <summary>C2 Trap Fan</summary>
    /// <value>Backplane 2.53 and later</value>
    bool C2TrapFan { get; }

    /// <summary>Water Trap Fan</summary>
    /// <value>Backplane 2.53 and later</value>
    bool WaterTrapFan { get; }

    #endregion Properties

  }
}
