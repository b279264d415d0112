/*
 * Exposes a calibrated reading of the reservoir pressure sensor.
 */
using Belrador.SL2.Models.Base;

namespace BelraRa.Infrastructure.Interfaces {
  internal interface IResPressureSensors {

    /// <summary>Reservoir Pressure Sensor</summary>
    ICalibration<double> Reservoir { get; }
  }
}
