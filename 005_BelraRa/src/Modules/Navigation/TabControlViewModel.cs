using Belrador.Common.Modules.Navigation;
using Belrador.Common.Modules.Navigation.Maps;
using Belrador.Common.Modules.TabControl.ViewModels;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Maps;
using Prism.Events;

namespace BelraRa.Modules.Navigation
{
   // The enum, not the BelraRa.Views namespace of the program's views, which an unqualified
   // Views would name from here.
   using Views = BelraRa.Infrastructure.Enums.Views;

   public sealed class TabControlViewModel : TabControlViewModelBase<Views>
   {
      #region Constructors

      internal TabControlViewModel(IEventAggregator eventAggregator, ViewModelMap viewModelMap)
         : base(eventAggregator, TabItemViewMap.Instance, viewModelMap)
      {
      }

      #endregion Constructors
   }
}
