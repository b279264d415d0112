namespace BelraRa.Infrastructure.Interfaces {

  ///<summary>Pressure Sensors Interface 5: the reservoir sensor and the two C2 reservoir sensors</summary>
  internal interface IPressureSensors5 : IResPressureSensors, IC2ResPressureSensors {
  }
}
