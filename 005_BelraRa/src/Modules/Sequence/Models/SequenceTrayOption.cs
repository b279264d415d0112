/*
 * Option model holding one TrayTypes value, so tray types can be offered as choices in a sequence.
 */
using Belrador.Common.Collections.OptionModels;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Sequence.Models
{
   public class SequenceTrayOption : OptionModelBase<TrayTypes>
   {

      public SequenceTrayOption()
      {
      }

      public SequenceTrayOption(TrayTypes trayType) : base("", trayType)
      {
      }
   }
}
