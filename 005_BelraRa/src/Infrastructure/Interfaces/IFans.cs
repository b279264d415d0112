namespace BelraRa.Infrastructure.Interfaces {

  /// <summary>Fans of all three 7200 boards</summary>
  internal interface IFans : IFans4, IFans5, IFans6 {
  }
}
