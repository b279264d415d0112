namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Temperature zones of all three 7200 boards</summary>
  internal interface ITemperatureZones : ITemperatureZones4, ITemperatureZones5, ITemperatureZones6 {
  }
}
