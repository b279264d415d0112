/*
 * Shows one status indicator per heater and keeps each one current from heater diagnostic results.
 * Construction creates the eight indicators and then subscribes to HeaterResultEvent on the UI
 * thread. Each published result is routed by its heater type to one indicator, which turns the
 * result's status into an icon and stores its message. Dispose removes the subscription, so after
 * that no further results reach the indicators.
 */
using System;
using Belrador.Common.Controls.Indicators;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Interfaces;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.ViewModels
{
    public class HeatersViewModel : BelradorViewModelBase, IDisposable
    {
        #region Instance Fields

        /// <summary>
        /// Null when the design-time constructor builds the object; every use goes through ?., so
        /// subscribing and unsubscribing then do nothing.
        /// </summary>
        private readonly IEventAggregator _EventAggregator;

        private bool _Disposed = false;

        #endregion

        #region [ Constructor(s) ]

        /// <summary>
        /// Outside the designer this still builds all eight indicators, but with no aggregator it
        /// never receives results.
        /// </summary>
        public HeatersViewModel() // Design Time 
        {
            if (IsDesignTime)
                return;

            Initialize();
        }

        /// <summary>
        /// The aggregator is assigned before Initialize because Initialize subscribes through it.
        /// </summary>
        internal HeatersViewModel(IEventAggregator eventAggregator) // Runtime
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
        /// The indicators must exist before SubscribeToEvents, because a delivered result
        /// dereferences them; each label becomes that indicator's Description.
        /// </summary>
        private void Initialize()
        {
            FrontRotary = new IndicatorViewModel("Front Rotary");
            BackRotary = new IndicatorViewModel("Back Rotary");
            M1BulkHead = new IndicatorViewModel("M1 BulkHead");
            M2BulkHead = new IndicatorViewModel("M2 BulkHead");
            Module1 = new IndicatorViewModel("Module 1");
            Module2 = new IndicatorViewModel("Module 2");
            GCTransferLine = new IndicatorViewModel("GC Xfer Line");
            SampleTransferLine = new IndicatorViewModel("Sample Xfer Line");

            SubscribeToEvents();
        }

        private void InitializeForDesignTime()
        {
            FrontRotary = new IndicatorViewModel();
            BackRotary = new IndicatorViewModel();
            M1BulkHead = new IndicatorViewModel();
            M2BulkHead = new IndicatorViewModel();
            Module1 = new IndicatorViewModel();
            Module2 = new IndicatorViewModel();
            GCTransferLine = new IndicatorViewModel();
            SampleTransferLine = new IndicatorViewModel();
        }

        #endregion

        #region [ Event(s) ]

        private void SubscribeToEvents()
        {
            // With UIThread, Prism marshals each callback to the UI thread, so the property
            // changes that SetResult raises on bound indicators happen there.
            _EventAggregator?.GetEvent<HeaterResultEvent>().Subscribe(ResultOnCallBack, ThreadOption.UIThread);
        }

        private void UnsubscribeFromEvents()
        {
            // Unsubscribe must receive the same method that was passed to Subscribe so that Prism
            // can match and remove the subscription.
            _EventAggregator?.GetEvent<HeaterResultEvent>().Unsubscribe(ResultOnCallBack);

        }

        /// <summary>
        /// Routes a heater result to the indicator for its HeaterType; for example, a Mod2 result
        /// updates Module2. A heater type not listed here changes nothing.
        /// </summary>
        private void ResultOnCallBack(HeaterResultEventArgs obj)
        {
            switch (obj.HeaterType)
            {
                case Infrastructure.Enums.HeaterTypes.M1BulkHead:
                    M1BulkHead.SetResult(obj);
                    break;
                case Infrastructure.Enums.HeaterTypes.M2BulkHead:
                    M2BulkHead.SetResult(obj);
                    break;
                case Infrastructure.Enums.HeaterTypes.Mod1:
                    Module1.SetResult(obj);
                    break;
                case Infrastructure.Enums.HeaterTypes.Mod2:
                    Module2.SetResult(obj);
                    break;
                case Infrastructure.Enums.HeaterTypes.FrontRotary:
                    FrontRotary.SetResult(obj);
                    break;
                case Infrastructure.Enums.HeaterTypes.BackRotary:
                    BackRotary.SetResult(obj);
                    break;
                case Infrastructure.Enums.HeaterTypes.GCTransferLine:
                    GCTransferLine.SetResult(obj);
                    break;
                case Infrastructure.Enums.HeaterTypes.SampleTransferLine:
                    SampleTransferLine.SetResult(obj);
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
        /// Bound indicators with private setters; only Initialize assigns them, and assigning them
        /// raises no change notification.
        /// </summary>
        public IndicatorViewModel FrontRotary { get; private set; }

        public IndicatorViewModel BackRotary { get; private set; }

        public IndicatorViewModel M1BulkHead { get; private set; }

        public IndicatorViewModel M2BulkHead { get; private set; }

        public IndicatorViewModel Module1 { get; private set; }

        public IndicatorViewModel Module2 { get; private set; }

        public IndicatorViewModel GCTransferLine { get; private set; }

        public IndicatorViewModel SampleTransferLine { get; private set; }
        #endregion  

        #region ---> SDM Region(s) <---
        #endregion

        #region [ IDisposable ]

        /// <summary>
        /// Runs the managed cleanup once and tells the GC not to finalize this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// _Disposed makes repeated calls do nothing; only the disposing path unsubscribes, because
        /// the aggregator is a managed object.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribeFromEvents();
                }

                _Disposed = true;
            }
        }

        #endregion
    }
}
