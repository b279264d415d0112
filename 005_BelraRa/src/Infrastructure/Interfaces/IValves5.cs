namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Valves Interface 5</summary>
  internal interface IValves5 : IAnalogOuts5 {

    #region Properties

    /// <summary>RT Can Evac 1</summary>
    bool RtCanEvac1 { get; }

    /// <summary>RT Can Evac 2</summary>
    bool RtCanEvac2 { get; }

    /// <summary>C2F Divert Valve</summary>
    /// <value>Backplane 2.52 and later</value>
    bool C2Divert { get; }

    #endregion Properties
  }
}
