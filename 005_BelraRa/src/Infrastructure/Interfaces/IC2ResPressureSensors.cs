using Belrador.SL2.Models.Base;

namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>C2 Reservoir Pressure Sensors</summary>
  /// <value>Backplane 2.52 and later</value>
  internal interface IC2ResPressureSensors {

    #region Properties

    /// <summary>C2 Reservoir A</summary>
    ICalibration<double> Res1 { get; }

    /// <summary>C2 Reservoir B</summary>
    ICalibration<double> Res2 { get; }
    #endregion Properties

  }
}
