using BelraRa.Models.Instruments;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7032D
{
    /// <summary>
    /// LED panel of the 7032D diagnostics. The 7032D board map has no LED outputs, so the panel
    /// holds only the instrument and its communication check from the base class.
    /// </summary>
    public class E7032DDiagnosticsLEDsViewModel : E7032DDiagnosticsComponentViewModelBase
    {
        public E7032DDiagnosticsLEDsViewModel() { }

        internal E7032DDiagnosticsLEDsViewModel(IEventAggregator eventAggregator, Instrument instrument)
            : base(eventAggregator, instrument) { }
    }
}
