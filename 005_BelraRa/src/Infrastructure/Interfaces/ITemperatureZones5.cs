using Belrador.SL2.Interfaces;

namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Temperature Zone Interface 5</summary>
  internal interface ITemperatureZones5 {

    #region Properties

    /// <summary>Trap 2</summary>
    /// <value>Backplane 2.52 and later</value>
    ITemperatureZone<double> Trap2 { get; }

    /// <summary>M2 Bulk Head Source Zone</summary>
    /// <value>Backplane 2.52 and later</value>
    ITemperatureZone<double> M2BulkHead { get; }

    /// <summary>Front RotarySource Zone </summary>
    /// <value>Backplane 2.52 and later</value>
    ITemperatureZone<double> FrontRotary { get; }

    /// <summary>Sample Transfer Line Source Zone</summary>
    /// <value>Backplane 2.52 and later</value>
    ITemperatureZone<double> SampleTransferLine { get; }

    #endregion Properties

  }
}
