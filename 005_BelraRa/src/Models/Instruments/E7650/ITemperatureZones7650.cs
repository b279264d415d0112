namespace BelraRa.Models.Instruments.E7650 {

  /// <summary>Temperature zones of both 7650 boards</summary>
  public interface ITemperatureZones7650 : ITemperatureZones16, ITemperatureZones17 {
  }
}
