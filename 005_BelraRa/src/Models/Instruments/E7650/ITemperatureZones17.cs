using Belrador.SL2.Interfaces;

namespace BelraRa.Models.Instruments.E7650 {

  /// <summary>Temperature Zone Interface 17</summary>
  public interface ITemperatureZones17 {

    #region Properties

    /// <summary>Loop</summary>
    ITemperatureZone<double> Loop { get; }

    /// <summary>Junction</summary>
    ITemperatureZone<double> Junction { get; }

    /// <summary>Transfer Line To 7200</summary>
    ITemperatureZone<double> TransferLineTo7200 { get; }

    /// <summary>Aux-2</summary>
    ITemperatureZone<double> Aux2 { get; }

    #endregion Properties

  }
}
