namespace BelraRa.Models.Instruments.E7650 {

  /// <summary>Valves of both 7650 boards</summary>
  internal interface IValves7650 : IValves16, IValves17 {
  }
}
