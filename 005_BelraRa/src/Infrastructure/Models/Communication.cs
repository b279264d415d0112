/*
 * Reports whether each instrument model and each rotary autosampler tower of one Instrument is
 * communicating. Every property access reads live state from that instrument rather than caching
 * it. The three model checks treat a missing instrument as not communicating, while the tower
 * checks index the autosampler collection directly.
 */
using BelraRa.Models.Instruments;

namespace BelraRa.Infrastructure.Models
{
   internal class Communication
   {
      readonly Instrument _Instrument;

      internal Communication(Instrument instrument)
      {
         _Instrument = instrument;
      }

      public bool Is7200Communicating 
      {
         get
         {
            // Short-circuit evaluation makes a null instrument give false instead of throwing; the
            // 7410 and 7650 checks follow the same pattern.
            return _Instrument.Instrument7200 != null && _Instrument.Instrument7200.IsCommunicating;
         }
      }

      public bool Is7410Communicating 
      {
         get
         {
            return _Instrument.Instrument7410 != null && _Instrument.Instrument7410.IsCommunicating;
         }
      }

      public bool Is7650Communicating 
      {
         get
         {
            return _Instrument.Instrument7650 != null                                                             
               && _Instrument.Instrument7650.IsCommunicating;
         }
      }

      public bool IsTower1Communicating
      {
         get
         {
           // Unlike the model checks, no null guard is applied here; the result comes straight
           // from the entry indexed by the tower value.
           return  _Instrument.RotaryAutoSamplers[Belrador.Instruments.AutoSamplers.Rotary.Enums.TowerSelect.One].IsCommunicating;
         }
      }
      public bool IsTower2Communicating
      {
         get
         {
            return _Instrument.RotaryAutoSamplers[Belrador.Instruments.AutoSamplers.Rotary.Enums.TowerSelect.Two].IsCommunicating;
         }
      }
      public bool IsTower3Communicating
      {
         get
         {
            return _Instrument.RotaryAutoSamplers[Belrador.Instruments.AutoSamplers.Rotary.Enums.TowerSelect.Three].IsCommunicating;
         }
      }
   }
}
