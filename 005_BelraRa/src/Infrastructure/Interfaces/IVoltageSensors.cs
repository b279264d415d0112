using Belrador.SL2.Models.Base;

namespace BelraRa.Infrastructure.Interfaces {
  /// <summary>Voltage Sensors Interface</summary>
  /// <value>Backplane 2.52 and later</value>
  internal interface IVoltageSensors {

    #region Properties

    /// <summary>1v3 Stream Voltage</summary>
    ICalibration<double> Stream { get; }

    /// <summary>15v3 Trap Voltage</summary>
    ICalibration<double> Trap { get; }

    /// <summary>15v5 Loop Voltage</summary>
    ICalibration<double> Loop { get; }
    #endregion Properties

  }
}
