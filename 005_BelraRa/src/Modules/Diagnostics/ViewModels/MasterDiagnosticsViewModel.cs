using Belrador.Logging;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Models.Instruments;
using BelraRa.Modules.Diagnostics.ViewModels.E7032D;
using BelraRa.Modules.Diagnostics.ViewModels.E7200;
using BelraRa.Modules.Diagnostics.ViewModels.E7650;
using BelraRa.Modules.Configuration.Models;
using Prism.Events;
using System;

namespace BelraRa.Modules.Diagnostics.ViewModels {
    // The program's modules, not BelraRa.Modules.Diagnostics.Modules, which an unqualified
    // Modules would name from here.
    using Modules = BelraRa.Modules;

    /// <summary>
    /// Top level diagnostic 
    /// </summary>
    public class MasterDiagnosticsViewModel : BelradorViewModelBase, IDisposable {

        private readonly Instrument _Instrument;
        private readonly IConfigurationModel _Configuration;


        /// <summary>
        /// Set once disposal has run, so later Dispose calls do nothing.
        /// </summary>
        private bool _Disposed;

        /// <summary>
        /// Constructor for design time only. This condstructor
        /// should only be used in the definition of design time
        /// structures.
        /// </summary>
        public MasterDiagnosticsViewModel() : base() {
            this.InitializeForDesignTime();
        }
        
        /// <summary>
        /// Internal construtor that requires EventAggregators.
        /// </summary>
        /// <param name="eventAggregator"></param>
        internal MasterDiagnosticsViewModel(IEventAggregator eventAggregator, Instrument instrument, IConfigurationModel configuration)
            : base(eventAggregator) {

            // Just in case design time, we should not be seeding any of these anywhere near us.
            if(this.IsDesignTime) {
                // This leaves the instrument, the configuration and all four child view models
                // null. Dispose copes with that through its null checks.
                return;
            }

            // These fields are readonly, so they can only be assigned in the constructor, and this
            // must happen before Initialize reads them.
            this._Instrument = instrument;
            this._Configuration = configuration;

            this.Initialize();
        }

        /// <summary>
        /// Views model that controls the overall 7032D diagnostics.
        /// </summary>
        public E7032DDiagnosticsViewModel E7032DDiagnostics { get; private set; }
        public E7200DiagnosticsViewModel E7200Diagnostics { get; private set; }
        public E7650DiagnosticsViewModel E7650Diagnostics { get; private set; }
        /// <summary>
        /// View model for Voltage Reference
        /// </summary>
        public E7016DiagnosticsViewModel E7016Diagnostics { get; private set; }

        private void Initialize()
        {
            this.E7016Diagnostics = new E7016DiagnosticsViewModel(this.EventAggregator, this._Instrument);
            this.E7032DDiagnostics = new Modules.Diagnostics.ViewModels.E7032D.E7032DDiagnosticsViewModel(this.EventAggregator, this._Instrument);
            this.E7200Diagnostics = new E7200DiagnosticsViewModel(this.EventAggregator, this._Instrument, this._Configuration);
            // Here instrument must be non-null, because Instrument7650 is read from it directly.
            this.E7650Diagnostics = new E7650DiagnosticsViewModel(this.EventAggregator, this._Instrument.Instrument7650);
        }

        private void InitializeForDesignTime() {
            this.E7016Diagnostics = new E7016DiagnosticsViewModel();
            this.E7032DDiagnostics = new Modules.Diagnostics.ViewModels.E7032D.E7032DDiagnosticsViewModel();
            this.E7200Diagnostics = new E7200DiagnosticsViewModel(); 
            this.E7650Diagnostics = new E7650DiagnosticsViewModel();
           
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Children are disposed only on an explicit Dispose call. The null checks cover the
        /// design-time path, where the children were never created.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if(!this._Disposed) {
                if(disposing) {
                    this.E7016Diagnostics?.Dispose();
                    this.E7032DDiagnostics?.Dispose();
                    this.E7200Diagnostics?.Dispose();
                    this.E7650Diagnostics?.Dispose();
                }

                this._Disposed = true;

            }
        }
    }
}
