using Belrador.SL2.Models.Base;

namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Analog In Interface</summary>
  public interface IAnalogIns {

    #region Properties

    /// <summary>HID In</summary>
    /// <value>Backplane 2.32 and later</value>
    ICalibration<double> HIdIn { get; }

    #endregion Properties

  }
}
