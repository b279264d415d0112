using Belrador.SL2.Interfaces;

namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Temperature Zone Interface 6</summary>
  internal interface ITemperatureZones6 {

    #region Properties

    /// <summary>Water Trap Source Zone</summary>
    /// <value>Backplane 2.52 and later</value>
    ITemperatureZone<double> WaterTrap { get; }

    /// <summary>C2F Block Heater Zone</summary>
    /// <value>Backplane 2.53 and later</value>
    ITemperatureZone<double> C2FBlock { get; }

    /// <summary>C2F Heater Zone</summary>
    /// <value>Backplane 2.53 and later</value>
    ITemperatureZone<double> C2F { get; }

    /// <summary>C2 Trap Heater Zone</summary>
    /// <value>Backplane 2.53 and later</value>
    ITemperatureZone<double> C2Trap { get; }

    #endregion Properties

  }
}
