using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Belrador.Common.Modules.ApplicationStatus.Publishers;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Events;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.ViewModels
{
    /// <summary>
    /// Base for diagnostics screens that forwards configuration changes to the view, but only for
    /// property names this type actually exposes.
    /// </summary>
    public abstract class DiagnosticsViewModelBase : BelradorViewModelBase, IDisposable
    {
        private ConfigurationSub _ConfigSub;
        private List<PropertyInfo> _Properties;
        private bool _Disposed;

        #region Constructors
        public DiagnosticsViewModelBase()
        {
            // Runs before the design-time check, so _ConfigSub and _Properties are never null even
            // when no event aggregator is supplied.
            InitializeForDesignTime();

            if (IsDesignTime)
            {
                // ***** DESIGN TIME CODE GOES HERE ***** //

            };
        }

        public DiagnosticsViewModelBase(IEventAggregator eventAggregator) : base(eventAggregator)
        {
            if (IsDesignTime) return;

            // Skipped at design time, so ErrorPublisher stays null there and disposal has to
            // tolerate that.
            Initialize(eventAggregator);
        }
        #endregion Constructors

        #region Properties

        protected ErrorPublisher ErrorPublisher { get; private set; }

        public E7200Types E7200Value => _ConfigSub.E7200Value;

        public E7650Types E7650Value => _ConfigSub.E7650Value;

        public BypassValveTypes BypassValveType => _ConfigSub.BypassValveType;

        public bool HasLoopValve => _ConfigSub.HasLoopValve;

        #endregion Properties

        #region Methods
        private void Initialize(IEventAggregator eventAggregator)
        {
            this.ErrorPublisher = new ErrorPublisher(eventAggregator, "Diagnostics", "Default");
            this._ConfigSub = new ConfigurationSub(eventAggregator);
            // GetType() reflects the most derived class, so properties declared in subclasses are
            // forwarded too.
            this._Properties = this.GetType().GetProperties().ToList();

            this.SubscribeToEvents();
        }

        private void InitializeForDesignTime()
        {
            this._ConfigSub = new ConfigurationSub();
            this._Properties = this.GetType().GetProperties().ToList();
        }

        private void SubscribeToEvents()
        {
            if (_ConfigSub != null) _ConfigSub.PropertyChanged += ConfigSub_PropertyChanged;
        }

        private void UnsubscribeFromEvents()
        {
            if (_ConfigSub != null) _ConfigSub.PropertyChanged -= ConfigSub_PropertyChanged;
        }

        private void ConfigSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A configuration change is re-raised under the same name only when this view model
            // has a public property of that name. Other names are dropped so bindings are not
            // notified for things they cannot read.
            if (this._Properties.Where(x => x.Name.Equals(e.PropertyName)).Any()) this.RaisePropertyChanged(e.PropertyName);
        }

        #endregion Methods

        #region FRAMEWORK CODE
        #region Constructors
        /// <summary>
        ///     Use C# destructor syntax for finalization code.
        ///     This destructor will run only if the Dispose method does not get called.
        ///     It gives your base class the opportunity to finalize.
        ///     Do not provide destructors in types derived from this class.
        /// </summary>
        ~DiagnosticsViewModelBase()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        ///     Implement IDisposable.
        ///     Do not make this method virtual.
        ///     A derived class should not be able to override this method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Dispose(bool disposing) executes in two distinct scenarios.
        ///     If disposing equals true, the method has been called directly
        ///     or indirectly by a user's code. Managed and unmanaged resources
        ///     can be disposed.
        ///     If disposing equals false, the method has been called by the
        ///     runtime from inside the finalizer and you should not reference
        ///     other objects. Only unmanaged resources can be disposed.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            // Guards against a second Dispose call releasing the subscription and publishers
            // twice.
            if (!_Disposed)
                if (disposing)
                {
                    // Unsubscribe before disposing the source so no handler runs against a
                    // half-torn-down object.
                    UnsubscribeFromEvents();

                    _ConfigSub?.Dispose();

                    // Dispose managed resources.
                    ErrorPublisher?.Dispose();
                }

            // Call the appropriate methods to clean up
            // unmanaged resources here.
            // If disposing is false,
            // only the following code is executed.

            _Disposed = true;
        }
        #endregion Methods
        #endregion FRAMEWORK CODE
    }
}
