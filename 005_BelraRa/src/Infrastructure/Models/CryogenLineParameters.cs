/*
 * Adds M3 coldest and warmest temperature tracking to the method-typed run parameters,
 * initialising both in the constructor and letting callers overwrite them through internal
 * setters.
 */
#region Using

using Belrador.Common.Modules.Process;
using BelraRa.Modules.Configuration.Models;

#endregion

namespace BelraRa.Infrastructure.Models
{
   internal abstract class CryogenLineParameters<TofMethod> : ParametersBase<TofMethod>
   {
      public CryogenLineParameters(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher)
         : base(configuration, processStatusPublisher)
      {
         ResetM3TempatureDefaults();
      }

      public double M3ColdestTemperature { get; private set; }

      public double M3WarmestTemperature { get; private set; }


      /// <summary>
      /// Sets coldest to 200 and warmest to -200, an inverted pair in which coldest exceeds warmest
      /// until new values are stored through the setters below.
      /// </summary>
      internal void ResetM3TempatureDefaults()
      {
         M3ColdestTemperature = 200;
         M3WarmestTemperature = -200;
      }

      internal void SetM3ColdestTemperature(double value)
      {
         M3ColdestTemperature = value;
      }

      internal void SetM3WarmestTemperature(double value)
      {
         M3WarmestTemperature = value;
      }
   }
}
