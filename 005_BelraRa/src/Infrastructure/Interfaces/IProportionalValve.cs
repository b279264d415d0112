namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Proportional Valves Interface</summary>
  /// <value>Backplane 2.53 and later</value>
  internal interface IProportionalValve {

    #region Properties

    /// <summary>Proportional Valve</summary>
    byte ProportionalValveDAC { get; }
    #endregion Properties

  }
}
