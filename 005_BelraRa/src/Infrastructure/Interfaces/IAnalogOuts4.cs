namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Analog Out Interface 4</summary>
  internal interface IAnalogOuts4 {

    #region Properties

    /// <summary>Evac Control Valve</summary>
    /// <value>Backplane 2.51 and later</value>
    bool CtsEvacControlValve { get; }

    /// <summary>PressureFillGasValve</summary>
    /// <value>Backplane 2.51 and later</value>
    bool CtsPressureFillGasValve { get; }

    /// <summary>Pump Valve</summary>
    /// <value>Backplane 2.51 and later</value>
    bool CtsPumpIsoValve { get; }

    /// <summary>Reservoir Valve</summary>
    /// <value>Backplane 2.51 and later</value>
    bool CtsResIsoValve { get; }

    /// <summary>Evac Reservoir</summary>
    /// <value>Backplane 2.51 and later</value>
    bool CtsEvacReservoir { get; }

    #endregion Properties

  }
}
