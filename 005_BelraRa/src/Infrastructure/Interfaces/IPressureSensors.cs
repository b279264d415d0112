namespace BelraRa.Infrastructure.Interfaces {

  ///<summary>Pressure sensors of all 7200 boards</summary>
  internal interface IPressureSensors : IPressureSensors4, IPressureSensors5 {
  }
}
