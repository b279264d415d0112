/*
 * Provides the run-parameter base classes: a non-generic root holding the configuration and status
 * publisher, and a generic layer adding the TofMethod method plus sequence, temperature, preflush
 * pressure and DAC values. The cryogen and CTS line parameter classes derive from the generic
 * layer.
 */
#region Using

using Belrador.Common.Modules.Process;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Modules.Temperatures.Models;

#endregion

namespace BelraRa.Infrastructure.Models
{
   /// <summary>
   /// All values added here are plain auto-properties with no validation, so they stay zero, false
   /// or null until a caller sets them.
   /// </summary>
   internal abstract class ParametersBase<TofMethod> : ParametersBase
   {
      internal ParametersBase(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher)
         : base(configuration, processStatusPublisher)
      {
      }

      public double CalibrationStandardPreflushPressure { get; set; }
      public long HeaderId { get; set; }
      public double InternalStandardPreflushPressure { get; set; }
      public bool IsSampleErrored { get; set; }
      public bool IsSampleInOven { get; set; }
      public TofMethod Method { get; set; }
      public double SamplePreflushPressure { get; set; }
      
      public SequenceItem SequenceItem { get; set; }
      public TemperaturesModel Temperatures { get; set; }
      public byte IntStdDAC { get; set; }
      public byte HeliumDAC { get; set; }
      public byte M1M2PVStartingDAC { get; set; }
      public byte M1M2PVEndingDAC { get; set; }
   }

   /// <summary>
   /// Configuration and publisher are set once in the constructor and have private setters, so they
   /// stay fixed for the object's life.
   /// </summary>
   internal class ParametersBase
   {
      internal ParametersBase(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher)
      {
         Configuration = configuration;
         ProcessStatusPublisher = processStatusPublisher;
      }

      internal ConfigurationModel Configuration { get; private set; }

      internal IProcessStatusPublisher ProcessStatusPublisher { get; private set; }
   }
}
