/*
 * Composes the automated diagnostics tab from child view models and exposes the diagnostics
 * process's Start, Skip and Stop commands. At runtime it takes the diagnostics process from the
 * core's process map and creates each child with the shared event aggregator. The children then
 * update themselves from published result events. Disposing the tab disposes the heater, pressure
 * sensor and rotary children.
 */
using System;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core;
using BelraRa.Modules.Diagnostics.Process;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.ViewModels
{
    public class TabDiagnosticsViewModel : BelradorViewModelBase, IDisposable
    {
        #region Instance Fields

        /// <summary>
        /// Kept from the runtime constructor; it stays null in the designer.
        /// </summary>
        private readonly Core _Core;
        /// <summary>
        /// Looked up once from the core's process map; the three command properties forward to it
        /// each time they are read.
        /// </summary>
        private readonly DiagnosticsProcess _DiagnosticsProcess;

        private bool _Disposed = false;

        #endregion

        #region [ Constructor(s) ]

        public TabDiagnosticsViewModel() // Design Time 
            : base(null)
        {
            if (IsDesignTime)
            {
            }

        }

        /// <summary>
        /// In the designer this returns early and leaves every child view model null. Otherwise
        /// each child receives the same aggregator, so a result published once reaches whichever
        /// child subscribes to that event type.
        /// </summary>
        internal TabDiagnosticsViewModel(IEventAggregator eventAggregator, Core core) // Runtime
            : base(eventAggregator)
        {
            if (IsDesignTime)
                return;

            _Core = core;

            _DiagnosticsProcess = core.ProcessMap.GetProcess<DiagnosticsProcess>(ProcessType.Diagnostics);

            DiagnosticsViewModel = new DiagnosticsViewModel(eventAggregator);
            ValvesViewModel = new ValvesViewModel(eventAggregator);
            HeatersViewModel = new HeatersViewModel(eventAggregator);
            RotaryViewModel = new RotaryViewModel(eventAggregator);
            PressureSensorViewModel = new PressureSensorViewModel(eventAggregator);
        }

        #endregion

        #region :: Overrides ::
        #endregion

        #region :: Public Methods ::
        #endregion

        #region :: Protected Methods ::
        #endregion

        #region :: Private Methods ::
        #endregion

        #region :: Data Member(s) ::
        #endregion

        #region :: Event(s) ::
        #endregion

        #region :: Property/Command Member(s) ::

        public DiagnosticsViewModel DiagnosticsViewModel { get; }

        public HeatersViewModel HeatersViewModel { get; }

        public PressureSensorViewModel PressureSensorViewModel { get; }

        public RotaryViewModel RotaryViewModel { get; }

        public ValvesViewModel ValvesViewModel { get; }

        /// <summary>
        /// Expression-bodied, so each read fetches the process's current command instead of caching
        /// it.
        /// </summary>
        public BelradorCommand SkipCommand => _DiagnosticsProcess.SkipCommand;

        public BelradorCommand StartCommand => _DiagnosticsProcess.StartCommand;

        public BelradorCommand StopCommand => _DiagnosticsProcess.StopCommand;



        #endregion
        #region ---> SDM Region(s) <---
        #endregion

        #region [ IDisposable ]

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the heater, pressure sensor and rotary children, which removes their event
        /// handlers; ?. covers the design-time path in which they were never created.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    HeatersViewModel?.Dispose();
                    PressureSensorViewModel?.Dispose();
                    RotaryViewModel?.Dispose();
                }

                _Disposed = true;
            }
        }

        #endregion
    }
}
