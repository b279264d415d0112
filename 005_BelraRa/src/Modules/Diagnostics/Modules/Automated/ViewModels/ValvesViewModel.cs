/*
 * Shows one indicator per valve and updates it from valve diagnostic results. The runtime
 * constructor creates the indicators and subscribes to ValveResultEvent on the UI thread. Each
 * result is routed by its valve type to the matching indicator, while some valve types are
 * accepted without any update. The master cryo indicator is held privately rather than exposed,
 * and Dispose removes the subscription.
 */
using System;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.ViewModels
{
    public class ValvesViewModel : BelradorViewModelBase, IDisposable
    {
        #region Instance Fields

        /// <summary>
        /// Set only by the runtime constructor; all uses go through ?., so a missing aggregator
        /// turns them into no-ops.
        /// </summary>
        private readonly IEventAggregator _EventAggregator;

        /// <summary>
        /// Held only as a private field; unlike the other indicators, it has no public property.
        /// </summary>
        private IndicatorViewModel _MasterCryo;

        private bool _Disposed = false;

        #endregion

        #region [ Constructor(s) ]

        public ValvesViewModel() // Design Time 
        {
            if (IsDesignTime)
                return;


            InitializeForDesignTime();
        }

        /// <summary>
        /// In the designer this returns before storing the aggregator, which leaves every indicator
        /// null; at runtime it stores the aggregator and then initializes.
        /// </summary>
        internal ValvesViewModel(IEventAggregator eventAggregator) // Runtime
        {
            if (IsDesignTime)
                return;

            _EventAggregator = eventAggregator;

            // Initialize relies on _EventAggregator already being set, because it subscribes at
            // its end.
            Initialize();
        }

        #endregion

        #region :: Overrides ::

        #endregion

        #region :: Public Methods ::
        #endregion

        #region :: Protected Methods ::
        #endregion

        #region :: Private Methods ::

        #region [ Initialize ]

        /// <summary>
        /// Creates all eight indicators before subscribing, because the handler dereferences them.
        /// </summary>
        private void Initialize()
        {
            EvacRes = new IndicatorViewModel("Evac.Res");
            GCSplit = new IndicatorViewModel("GCSplit");
            PumpIso = new IndicatorViewModel("Pump Iso.");
            ResIso = new IndicatorViewModel("Res.Iso");
            EvacCtrl = new IndicatorViewModel("Evac.Ctrl");
            Inject = new IndicatorViewModel("Inject");
            PresIso = new IndicatorViewModel("Pres.Iso");
            _MasterCryo = new IndicatorViewModel("Master Cryo");

            SubscribeToEvents();
        }

        private void InitializeForDesignTime()
        {
             EvacRes = new IndicatorViewModel();
            GCSplit = new IndicatorViewModel();
            PumpIso = new IndicatorViewModel();
            ResIso = new IndicatorViewModel();
            EvacCtrl = new IndicatorViewModel();
            Inject = new IndicatorViewModel();
            PresIso = new IndicatorViewModel();
            _MasterCryo = new IndicatorViewModel();
        }

        #endregion

        #region [ Event(s) ]

        private void SubscribeToEvents()
        {
            // UI-thread delivery keeps indicator updates on the thread that owns the bindings.
            _EventAggregator?.GetEvent<ValveResultEvent>().Subscribe(ValveResultOnCallBack, ThreadOption.UIThread);
        }

        /// <summary>
        /// Must pass the same handler that was given to Subscribe so that Prism can find and remove
        /// it.
        /// </summary>
        private void UnsbscribeFromEvents()
        {
            _EventAggregator?.GetEvent<ValveResultEvent>().Unsubscribe(ValveResultOnCallBack);
        }

        /// <summary>
        /// Maps valve types to indicators; for example, PressureFillGasValve goes to PresIso and
        /// InjectGas goes to Inject. Unused4v4, C2McctsFan, Unused6v3 and Unused6v4 are matched but
        /// update nothing, and any unlisted value is ignored too.
        /// </summary>
        private void ValveResultOnCallBack(ValveResultEventArgs obj)
        {
            switch (obj.Valve)
            {
                case ValveTypes.ResIsoValve:
                    ResIso.SetResult(obj);
                    break;
                case ValveTypes.PumpIsoValve:
                    PumpIso.SetResult(obj);
                    break;
                case ValveTypes.InjectGas:
                    Inject.SetResult(obj);
                    break;
                case ValveTypes.Unused4v4:
                    break;
                case ValveTypes.EvacControlValve:
                    EvacCtrl.SetResult(obj);
                    break;
                case ValveTypes.PressureFillGasValve:
                    PresIso.SetResult(obj);
                    break;
                case ValveTypes.C2McctsFan:
                    break;
                case ValveTypes.MasterCryoValve:
                    _MasterCryo.SetResult(obj);
                    break;
                case ValveTypes.GCSplitValve:
                    GCSplit.SetResult(obj);
                    break;
                case ValveTypes.EvacReservoir:
                    EvacRes.SetResult(obj);
                    break;
                case ValveTypes.Unused6v3:
                    break;
                case ValveTypes.Unused6v4:
                    break;
            }
        }

        #endregion

        #endregion

        #region :: Data Member(s) ::
        #endregion

        #region :: Event(s) ::
        #endregion

        #region :: Property/Command Member(s) ::

        /// <summary>
        /// Seven public indicators for binding; all of them are null when the runtime constructor
        /// runs in the designer.
        /// </summary>
        public IndicatorViewModel EvacRes { get; private set; }

        public IndicatorViewModel PresIso { get; private set; }

        public IndicatorViewModel EvacCtrl { get; private set; }

        public IndicatorViewModel Inject { get; private set; }

        public IndicatorViewModel ResIso { get; private set; }

        public IndicatorViewModel PumpIso { get; private set; }

        public IndicatorViewModel GCSplit { get; private set; }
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
        /// Guarded by _Disposed; only the first disposing call unsubscribes.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsbscribeFromEvents();
                }
                _Disposed = true;
            }
        }

        #endregion
    }
}
