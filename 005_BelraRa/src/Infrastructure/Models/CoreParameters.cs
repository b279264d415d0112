/*
 * Holds DAC starting values and an in-oven flag for a run; the DAC values can be set only within
 * this assembly, while IsSampleInOven is publicly settable.
 */
namespace BelraRa.Infrastructure.Models
{
   class CoreParameters
   {
      public byte IntStdDAC { get; internal set; }
      public byte HeliumDAC { get; internal set; }
      public bool IsSampleInOven { get; set; }
      public byte C2FlowPVStartingDAC { get; internal set; }
      public byte C2CDryPurgePVStartingDAC { get; internal set; }
   }
}
