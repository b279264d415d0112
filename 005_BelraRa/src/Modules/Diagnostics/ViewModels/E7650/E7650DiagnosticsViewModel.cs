using Belrador.Common.Modules.Navigation.LeftNavBar.ViewModels;
using BelraRa.Models.Instruments.E7650;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7650
{
    /// <summary>
    /// Parent diagnostics screen of the 7650. It creates and owns the position, gripper, oven and
    /// temperature safety panels and disposes them with itself.
    /// </summary>
    public class E7650DiagnosticsViewModel : LeftNavViewToggleViewModelBase
    {
        #region Fields

        private readonly InstrumentE7650 _Instrument;
        private bool _Disposed;

        #endregion

        #region Constructors

        /// <summary>
        /// Design-time constructor; each panel is built with its own parameterless constructor.
        /// </summary>
        public E7650DiagnosticsViewModel() : base(null)
        {
            InitializeForDesignTime();
        }

        internal E7650DiagnosticsViewModel(IEventAggregator eventAggregator, InstrumentE7650 instrument)
            : base(eventAggregator)
        {
            if (IsDesignTime) return;
            _Instrument = instrument;
            Initialize();
        }

        #endregion

        #region Public Properties

        public DiagnosticsPositionViewModel Position { get; private set; }

        public DiagnosticsGripperViewModel Gripper { get; private set; }

        public DiagnosticsOvenViewModel Oven { get; private set; }

        public E7650TemperaturesSafetyViewModel TemperaturesSafety { get; private set; }

        #endregion

        #region Private Functions

        private void Initialize()
        {
            Position = new DiagnosticsPositionViewModel(EventAggregator, _Instrument);
            Gripper = new DiagnosticsGripperViewModel(EventAggregator, _Instrument);
            Oven = new DiagnosticsOvenViewModel(EventAggregator, _Instrument);
            TemperaturesSafety = new E7650TemperaturesSafetyViewModel(EventAggregator);
        }

        private void InitializeForDesignTime()
        {
            Position = new DiagnosticsPositionViewModel();
            Gripper = new DiagnosticsGripperViewModel();
            Oven = new DiagnosticsOvenViewModel();
            TemperaturesSafety = new E7650TemperaturesSafetyViewModel();
        }

        /// <summary>
        /// The _Disposed flag makes repeated Dispose calls release the panels only once. The base
        /// disposal runs on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    Position?.Dispose();
                    Gripper?.Dispose();
                    Oven?.Dispose();
                    TemperaturesSafety?.Dispose();
                }

                _Disposed = true;
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
