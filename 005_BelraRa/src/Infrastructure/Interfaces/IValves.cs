namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Valves and analog outputs of all three 7200 boards</summary>
  internal interface IValves : IValves4, IValves5, IValves6 {
  }
}
