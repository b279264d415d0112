using Belrador.Common.Modules.Navigation.TopNavBar.ViewModels;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Maps;
using Prism.Events;

namespace BelraRa.Modules.Navigation
{
   // The enum, not the BelraRa.Views namespace of the program's views, which an unqualified
   // Views would name from here.
   using Views = BelraRa.Infrastructure.Enums.Views;

   public class TopNavBarViewModel : TopNavBarViewModelBase<Views>
   {
      internal TopNavBarViewModel(IEventAggregator eventAggregator)
         : base(eventAggregator, TopNavBarMap.Instance)
      {
      }
   }
}
