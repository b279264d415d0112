/*
 * Shows reservoir and system pressure indicators and updates them from pressure sensor diagnostic
 * results. After both indicators are created, it subscribes to PressureSensorResultEvent on the UI
 * thread. Each result is routed by its sensor type to one indicator, and Dispose removes the
 * subscription.
 */
using System;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.ViewModels
{
    public class PressureSensorViewModel : BelradorViewModelBase, IDisposable
    {
        #region Instance Fields

        /// <summary>
        /// Null when the design-time constructor runs; the ?. calls then skip subscribing and
        /// unsubscribing.
        /// </summary>
        private readonly IEventAggregator _EventAggregator;

        private bool _Disposed = false;

        #endregion

        #region [ Constructor(s) ]

        /// <summary>
        /// Outside the designer this still creates both indicators, but with a null aggregator it
        /// never subscribes.
        /// </summary>
        public PressureSensorViewModel() // Design Time 
        {
            if (IsDesignTime)
                return;

            Initialize();
        }

        internal PressureSensorViewModel(IEventAggregator eventAggregator) // Runtime
        {
            _EventAggregator = eventAggregator;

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
        /// Creates the indicators before subscribing so the handler never finds them null.
        /// </summary>
        private void Initialize()
        {
            Reservoir = new IndicatorViewModel("Reservoir");
            System = new IndicatorViewModel("System");

            SubscribeToEvents();
        }

        #endregion

        #region [ Event(s) ]

        private void SubscribeToEvents()
        {
            // The handler runs on the UI thread because it changes bound indicator properties.
            _EventAggregator?.GetEvent<PressureSensorResultEvent>().Subscribe(SystemResultOnCallBack, ThreadOption.UIThread);
        }

        private void UnsubscribesfromEvents()
        {
            _EventAggregator?.GetEvent<PressureSensorResultEvent>().Unsubscribe(SystemResultOnCallBack);
        }

        /// <summary>
        /// Routes by sensor type: a Reservoir result updates Reservoir and a System result updates
        /// System; any other sensor type is ignored.
        /// </summary>
        private void SystemResultOnCallBack(PressureSensorResultEventArgs obj)
        {
            switch (obj.PressureSensorType)
            {
                case Infrastructure.Enums.PressureSensorTypes.Reservoir:
                    Reservoir.SetResult(obj);
                    break;
                case Infrastructure.Enums.PressureSensorTypes.System:
                    System.SetResult(obj);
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

        public IndicatorViewModel Reservoir { get; private set; }

        /// <summary>
        /// Inside this class the name System resolves to this property, so a namespace-qualified
        /// name such as System.String would not compile here without global::.
        /// </summary>
        public IndicatorViewModel System { get; private set; }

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
        /// Only the first call unsubscribes; later calls see _Disposed and do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribesfromEvents();
                }

                _Disposed = true;
            }
        }

        #endregion
    }
}
