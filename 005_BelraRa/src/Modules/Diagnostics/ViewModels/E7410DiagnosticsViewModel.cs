/*
 * Presents status and manual controls for the 7410 gripper and X axis of an Instrument model. The
 * status properties read straight through to the instrument's Instrument7410, and its
 * PropertyChanged events are re-raised here under the same names so that bindings refresh. Every
 * command shares one can-execute check, true while the 7410 is communicating. Initialize builds
 * the commands and then subscribes; Dispose removes the subscription.
 */
using System.ComponentModel;
using Belrador.Common.Modules.Navigation.LeftNavBar.ViewModels;
using Belrador.MVVM.Commands;
using BelraRa.Models.Instruments;
using BelraRa.Models.Instruments.E7410;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.ViewModels
{
    public class E7410DiagnosticsViewModel : LeftNavViewToggleViewModelBase
    {
        #region FRAMEWORK CODE

        // Member variables here
        private readonly Instrument _Instrument;

        /// <summary>
        /// Ensures the event handler is removed only once, even when Dispose is called more than
        /// once.
        /// </summary>
        private bool _Disposed;

        #region Constructors
        // DO NOT USE THIS CONSTRUCTOR FOR CODE

        /// <summary>
        ///     Dummy constructor that is only used by the framework
        ///     Do not delete and do not use
        /// </summary>
        public E7410DiagnosticsViewModel()
        {
            if (IsDesignTime)
            {
                // ***** DESIGN TIME CODE GOES HERE ***** //
            }

            ;
        }

        /// <summary>
        ///     Constructor to initalize the view model with all
        ///     necessary dependencies
        /// </summary>
        internal E7410DiagnosticsViewModel(IEventAggregator eventAggregator,
            Instrument instrument)
            : base(eventAggregator)
        {
            // A design-time instance keeps a null instrument and has no commands, since Initialize
            // would dereference Instrument7410.
            if (IsDesignTime) return;

            _Instrument = instrument;

            Initialize();
        }
        #endregion Constructors
        #endregion FRAMEWORK CODE

        #region Properties

        public BelradorCommand ClearStallsCommand { get; private set; }
        public BelradorCommand HomeCommand { get; private set; }
        public BelradorCommand UpCommand { get; private set; }
        public BelradorCommand DownCommand { get; private set; }
        public BelradorCommand MoveToPositionCommand { get; private set; }
        public BelradorCommand MoveXRelativeCommand { get; private set; }

        /// <summary>
        /// Read live on each access; CanExecute uses this same value.
        /// </summary>
        public bool IsCommunicating => _Instrument.Communication.Is7410Communicating;

        public bool IsGripperRaised => Instrument7410.IsGripperRaised;

        public bool IsMoving => Instrument7410.IsMoving;

        public bool IsStalled => Instrument7410.IsStalled;

        public int XPosition => Instrument7410.XPosition;

        /// <summary>
        /// Every status property and command handler goes through this getter, so they all follow
        /// the instrument's current Instrument7410.
        /// </summary>
        private Instrument7410 Instrument7410 => _Instrument.Instrument7410;


        #endregion Properties

        #region Methods

        /// <summary>
        /// All six commands share CanExecute. Subscribing comes last, after the commands exist.
        /// </summary>
        private void Initialize()
        {
            ClearStallsCommand = new BelradorCommand(ClearStallsCommandExecute, CanExecute);
            DownCommand = new BelradorCommand(DownCommandExecute, CanExecute);
            HomeCommand = new BelradorCommand(HomeCommandExecute, CanExecute);
            MoveToPositionCommand = new BelradorCommand(MoveToPositionCommandExecute, CanExecute);
            MoveXRelativeCommand = new BelradorCommand(MoveXRelativeCommandExecute, CanExecute);
            UpCommand = new BelradorCommand(UpCommandExecute, CanExecute);

            this.SubscribeToEvents();
        }

        private void SubscribeToEvents()
        {
            Instrument7410.PropertyChanged += Instrument7410_PropertyChanged;
        }

        private void UnsubscribeFromEvents()
        {
            Instrument7410.PropertyChanged -= Instrument7410_PropertyChanged;
        }

        /// <summary>
        /// The property name is forwarded unchanged, so a change reaches the view only where this
        /// class has a property with the same name, such as XPosition or IsMoving.
        /// </summary>
        public void Instrument7410_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Ignores the argument; the only condition is the communication flag.
        /// </summary>
        private bool CanExecute(object arg)
        {
            return IsCommunicating;
        }

        private void ClearStallsCommandExecute(object arg)
        {
            Instrument7410.ClearStalls();
        }

        private void DownCommandExecute(object arg)
        {
            Instrument7410.LowerGripper();
        }

        private void HomeCommandExecute(object arg)
        {
            Instrument7410.HomeExecute();
        }

        /// <summary>
        /// A null argument is ignored; otherwise its text is passed to MoveToPosition as given.
        /// </summary>
        private void MoveToPositionCommandExecute(object arg)
        {
            if (arg == null) return;
            Instrument7410.MoveToPosition(arg.ToString());
        }

        /// <summary>
        /// Same pattern as MoveToPosition: the argument's text goes to MoveRelative unchanged.
        /// </summary>
        private void MoveXRelativeCommandExecute(object arg)
        {
            if (arg == null) return;
            Instrument7410.MoveRelative(arg.ToString());
        }

        private void UpCommandExecute(object arg)
        {
            Instrument7410.RaiseGripper();
        }

        /// <summary>
        /// Unsubscribing runs once and only when disposing is true; base.Dispose is called on every
        /// call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
                if (disposing)
                    UnsubscribeFromEvents();

            // Call the appropriate methods to clean up
            // unmanaged resources here.

            // Note disposing has been done.
            _Disposed = true;

            // Call the base class implementation.
            base.Dispose(disposing);
        }

        #endregion Methods
    }
}
