/*
 * Groups the system, reservoir and two Res pressure readings as calibratable values, each fetched
 * by name from the unicard controller on every access. GetPressureSensors builds a fresh
 * collection of the four. Refresh, LoadAllZeroGainSetpoints and ApplyAllZeroGainSetpoints walk it
 * to act on every sensor in the same order.
 */
using Belrador.MVVM.Models;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Interfaces;

using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BelraRa.Infrastructure.Models
{
   /// <summary>
   /// This class handles all DST Cell pressure sensor measurements and calibrations
   /// </summary>
   internal class PressureSensors : IPressureSensors, IPressureSensors4, IPressureSensors5, IResPressureSensors, IC2ResPressureSensors
   {
      #region Fields

      private readonly IUnicardComponents _Controller;

      #endregion

      internal PressureSensors(IUnicardComponents controller)
      {
        _Controller = controller;
      }

      public ICalibration<double> System
      {
        get { return _Controller.GetPressureSensor("System"); }
      }

      public ICalibration<double> Reservoir
      {
         // Reservoir is fetched as an analog input rather than a pressure sensor, yet it is
         // treated like the others in every batch operation below.
         get { return _Controller.GetAnalogIn("Reservoir"); }
      }

      public ICalibration<double> Res1
      {
        get { return _Controller.GetPressureSensor("Res1"); }
      }

      public ICalibration<double> Res2
      {
        get { return _Controller.GetPressureSensor("Res2"); }
      }

      internal IEnumerable<ICalibration<double>> GetPressureSensors()
      {
         return new Collection<ICalibration<double>>
            {
               System,
               Reservoir,
               Res1,
               Res2,

            };
      }

      internal void Refresh()
      {
         foreach (var sensor in GetPressureSensors())
            sensor.Refresh();
      }


      /// <summary>
      /// For each sensor the gain setpoint is loaded before the zero setpoint;
      /// ApplyAllZeroGainSetpoints keeps the same gain-then-zero order.
      /// </summary>
      internal void LoadAllZeroGainSetpoints()
      {
         foreach (ICalibration<double> sensor in GetPressureSensors())
         {
            sensor.Gain.LoadSetpoint();
            sensor.Zero.LoadSetpoint();
         }
      }

      internal void ApplyAllZeroGainSetpoints()
      {
         foreach (var sensor in GetPressureSensors())
         {
            sensor.Gain.ApplySetpoint();
            sensor.Zero.ApplySetpoint();
         }
      }

   }
}
