using Belrador.Common.Modules.Method.Maps;
using Belrador.Common.Modules.Navigation.LeftNavBar.ViewModels;
using Belrador.Common.Modules.Navigation.TopNavBar.Button;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Maps;
using Prism.Events;
using System.Collections.Generic;

namespace BelraRa.Modules.Navigation
{
   // The enum, not the BelraRa.Views namespace of the program's views, which an unqualified
   // Views would name from here.
   using Views = BelraRa.Infrastructure.Enums.Views;

   public sealed class LeftNavBarViewModel : LeftNavBarViewModelBase<Views>
   {
      internal LeftNavBarViewModel(IEventAggregator eventAggregator, LeftNavBarMap map, IEnumerable<TopNavButton<Views>> topNavButtons, MethodViewItemMap<MethodTypes, Views> methodViewItemMap) :
         base(eventAggregator, map, topNavButtons)
      {
         // Hooks method views into the left nav bar so that choosing a method type shows its view.
         ConnectMethodViewNavigation(methodViewItemMap);
      }
   }
}
