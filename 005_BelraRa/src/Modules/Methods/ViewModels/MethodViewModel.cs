using Belrador.Common.Modules.Method.ViewModels;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Directories;
using BelraRa.Modules.Configuration.Models;
using Prism.Events;

namespace BelraRa.Modules.Methods.ViewModels
{
    /// <summary>
    ///  View model to part which supplies the methods for some of the user input data controls of
    ///  the 7200CTS system.
    /// </summary>
    /// <seealso cref="Belrador.Common.Modules.Method.ViewModels.MethodViewModelBase{MethodTypes, Views}" />
    public sealed class MethodViewModel : MethodViewModelBase<MethodTypes, BelraRa.Infrastructure.Enums.Views>
    {
        /// <summary>
        /// Internal so only this assembly builds it; the map, methods folder and the "7200CTS" name
        /// are fixed here and passed to the base.
        /// </summary>
        internal MethodViewModel(IEventAggregator eventAggregator, IConfigurationModel configuration)
            : base(eventAggregator, new MethodMap(eventAggregator, configuration), Paths.Current.Methods, "7200CTS")
        {
        }
    }
}
