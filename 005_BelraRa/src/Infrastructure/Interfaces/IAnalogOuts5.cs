namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Analog Out Interface 5</summary>
  internal interface IAnalogOuts5 {

    #region Properties

    /// <summary>Wt to C2f 3 Way</summary>
    /// <value>Backplane 2.52 and later</value>
    bool WtToC2F3Way { get; }

    /// <summary>UltraLight Purge Gas</summary>
    /// <value>Backplane 2.52 and later</value>
    bool UltraLightPurgeGas { get; }

    /// <summary>DCCarrierBypass</summary>
    /// <value>Backplane 2.52 and later</value>
    bool DCCarrierBypass { get; }

    /// <summary>C2F Carrier</summary>
    /// <value>Backplane 2.52 and later</value>
    bool C2FCarrier { get; }

    /// <summary>CtsLoopFlush</summary>
    /// <value>Backplane 2.52 and later</value>
    bool CtsLoopFlush { get; }

    #endregion Properties

  }
}
