using Belrador.MVVM.Commands;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.FlowRate.Process.Parameters;
using Prism.Events;
using Belrador.Common.Modules.FlowControl.ViewModel;

namespace BelraRa.Modules.FlowRate.ViewModels
{
    /// <summary>
    /// Class that represents the view model for the flow rate display
    /// </summary>
    public class FlowRateViewModel : FlowRateViewModelBase
    {
        #region Public Members
        /// <summary>
        /// Initializes a new instance of the <see cref="FlowRateViewModel"/>
        /// </summary>
        public FlowRateViewModel():base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlowRateViewModel"/>
        /// </summary>
        internal FlowRateViewModel(IEventAggregator eventAggregator) : base (eventAggregator)
        {
        }
        #endregion

    }
}
