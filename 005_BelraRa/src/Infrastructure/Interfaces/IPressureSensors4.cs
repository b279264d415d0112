using Belrador.SL2.Models.Base;

namespace BelraRa.Infrastructure.Interfaces {

  ///<summary>Pressure Sensors Interface 4</summary>
   internal interface IPressureSensors4 {

    #region Properties

    /// <summary>System Pressure Sensor</summary>
    ICalibration<double> System { get; }

    #endregion Properties

  }
}
