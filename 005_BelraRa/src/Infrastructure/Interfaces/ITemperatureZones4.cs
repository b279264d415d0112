using Belrador.SL2.Interfaces;

namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Temperature Zone Interface 4</summary>
  internal interface ITemperatureZones4 {

    #region Properties

    /// <summary>Trap 1</summary>
    ITemperatureZone<double> Trap1 { get; }

    /// <summary>M1 Bulk Head</summary>
    ITemperatureZone<double> M1BulkHead { get; }

    /// <summary>Back Rotary</summary>
    ITemperatureZone<double> BackRotary { get; }

    /// <summary>GC Transfer Line Source Zone</summary>
    ITemperatureZone<double> GCTransferLine { get; }
    #endregion Properties

  }
}
