using Belrador.SL2.Interfaces;

namespace BelraRa.Models.Instruments.E7650 {

  /// <summary>Temperature Zone Interface 16</summary>
  public interface ITemperatureZones16 {

    #region Properties

    /// <summary>Gripper</summary>
    ITemperatureZone<double> Gripper { get; }

    /// <summary>Transfer Line</summary>
    ITemperatureZone<double> TransferLine { get; }

    /// <summary>Oven</summary>
    ITemperatureZone<double> Oven { get; }

    /// <summary>Aux-1</summary>
    ITemperatureZone<double> Aux1 { get; }

    #endregion Properties

  }
}
