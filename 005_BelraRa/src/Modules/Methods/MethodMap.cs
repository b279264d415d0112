/*
 * Builds the table that links each method type (Cts, C2, C117 and Mil) to its view map and a ready
 * view model. The constructor creates each view model and has it load its default file. Only then
 * does it register the view model with AddMapItem, together with that type's singleton view map,
 * so each registered view model already holds its default contents. The Cts, C2 and C117 view
 * models share the same event aggregator and configuration; the Mil view model is built without
 * either.
 */
using Belrador.Common.Modules.Method.Maps;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Methods.Maps;
using BelraRa.Modules.Methods.ViewModels.C117;
using BelraRa.Modules.Methods.ViewModels.C2;
using BelraRa.Modules.Methods.ViewModels.Cts;
using BelraRa.Modules.Methods.ViewModels.Mil;
using Prism.Events;

namespace BelraRa.Modules.Methods
{
    internal sealed class MethodMap
        : MethodMapBase<MethodTypes, BelraRa.Infrastructure.Enums.Views>
    {
        internal MethodMap(IEventAggregator eventAggregator, IConfigurationModel configuration)
            : base(new MethodViewItemMap<MethodTypes, BelraRa.Infrastructure.Enums.Views>())
        {
            var ctsViewModel = new CtsMethodViewModel(eventAggregator, configuration);
            ctsViewModel.LoadDefaultFile();
            AddMapItem(MethodTypes.Cts, CtsMethodViewMap.Instance, ctsViewModel);

            var c2ViewModel = new C2MethodViewModel(eventAggregator, configuration);
            c2ViewModel.LoadDefaultFile();
            AddMapItem(MethodTypes.C2, C2MethodViewMap.Instance, c2ViewModel);

            var c117ViewModel = new C117MethodViewModel(eventAggregator, configuration);
            c117ViewModel.LoadDefaultFile();
            AddMapItem(MethodTypes.C117, C117MethodViewMap.Instance, c117ViewModel);

            var milViewModel = new MilMethodViewModel();
            milViewModel.LoadDefaultFile();
            AddMapItem(MethodTypes.Mil, MilMethodViewMap.Instance, milViewModel);
        }
    }
}
