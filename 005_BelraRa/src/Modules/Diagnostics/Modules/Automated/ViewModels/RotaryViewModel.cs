/*
 * Shows rotary valve diagnostic results in three groups: a status per valve type, a status per
 * trap valve position and a status per loop valve position. After creating the ten indicators, it
 * subscribes to one valve-type event and to two closed forms of the generic position event, one
 * for trap positions and one for loop positions. Each handler switches on the value its arguments
 * carry and updates the matching indicator. Dispose removes all three subscriptions.
 */
using System;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.ViewModels
{
    public class RotaryViewModel : BelradorViewModelBase, IDisposable
    {
        #region Instance Fields

        /// <summary>
        /// Null when the design-time constructor runs, so every subscribe and unsubscribe call is
        /// skipped through ?..
        /// </summary>
        private readonly IEventAggregator _EventAggregator;

        private bool _Disposed = false;

        #endregion

        #region [ Constructor(s) ]

        /// <summary>
        /// Outside the designer this builds the indicators, but without an aggregator no results
        /// ever arrive.
        /// </summary>
        public RotaryViewModel() // Design Time 
        {
            if (IsDesignTime)
                return;

            Initialize();
        }


        /// <summary>
        /// The aggregator is stored first because Initialize subscribes through it.
        /// </summary>
        internal RotaryViewModel(IEventAggregator eventAggregator) // Runtime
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
        /// Three indicators share the label Off and stay distinct only through their properties:
        /// Off is fed by valve-type results, TrapOff by trap position results and LoopOff by loop
        /// position results.
        /// </summary>
        void Initialize()
        {
            Off = new IndicatorViewModel("Off");
            Stream = new IndicatorViewModel("Stream");
            Trap = new IndicatorViewModel("Trap");
            Loop = new IndicatorViewModel("Loop");
            TrapM1M2 = new IndicatorViewModel("M1M2");
            TrapOff = new IndicatorViewModel("Off");
            TrapM2M3 = new IndicatorViewModel("M2M3");
            LoopInline = new IndicatorViewModel("Inline");
            LoopOff = new IndicatorViewModel("Off");
            LoopFlush = new IndicatorViewModel("Flush");

            SubscribeToEvents();
        }

        private void InitializeForDesignTime()
        {
            Off = new IndicatorViewModel();
            Stream = new IndicatorViewModel();
            Trap = new IndicatorViewModel();
            Loop = new IndicatorViewModel();
            TrapM1M2 = new IndicatorViewModel();
            TrapOff = new IndicatorViewModel();
            TrapM2M3 = new IndicatorViewModel();
            LoopInline = new IndicatorViewModel();
            LoopOff = new IndicatorViewModel();
            LoopFlush = new IndicatorViewModel();
        }

        #endregion

        #region [ Event(s) ]

        private void SubscribeToEvents()
        {
            // One subscription is for valve-type results and one is for each closed generic
            // position event; trap and loop positions are different events in the aggregator
            // because their type arguments differ.
            _EventAggregator?.GetEvent<RotaryValveResultEvent>().Subscribe(RotaryValveResultOnCallBack, ThreadOption.UIThread);
            _EventAggregator?.GetEvent<RotaryValvePositionResultEvent<TrapValvePositions>>().Subscribe(RotaryValveTrapTestResultOnCallBack);
            _EventAggregator?.GetEvent<RotaryValvePositionResultEvent<LoopValvePositions>>().Subscribe(RotaryValveLoopTestResultOnCallBack);
        }

        private void UnsubscribeFromEvents()
        {
            // Each Unsubscribe must name the same closed generic type and handler that were used
            // in SubscribeToEvents, or that subscription remains.
            _EventAggregator?.GetEvent<RotaryValveResultEvent>().Unsubscribe(RotaryValveResultOnCallBack);
            _EventAggregator?.GetEvent<RotaryValvePositionResultEvent<TrapValvePositions>>().Unsubscribe(RotaryValveTrapTestResultOnCallBack);
            _EventAggregator?.GetEvent<RotaryValvePositionResultEvent<LoopValvePositions>>().Unsubscribe(RotaryValveLoopTestResultOnCallBack);
        }

        /// <summary>
        /// Routes a loop position result: Inline, Off and Flush go to LoopInline, LoopOff and
        /// LoopFlush, and any other position is ignored.
        /// </summary>
        private void RotaryValveLoopTestResultOnCallBack(RotaryValvePositionResultEventArgs<LoopValvePositions> obj)
        {
            switch (obj.RotaryValvePosition)
            {
                case LoopValvePositions.Inline:
                    LoopInline.SetResult(obj);
                    break;
                case LoopValvePositions.Off:
                    LoopOff.SetResult(obj);
                    break;
                case LoopValvePositions.Flush:
                    LoopFlush.SetResult(obj);
                    break;
            }
        }

        /// <summary>
        /// The same routing for the trap valve: an M2M3 result updates TrapM2M3, and a position not
        /// listed here changes nothing.
        /// </summary>
        private void RotaryValveTrapTestResultOnCallBack(RotaryValvePositionResultEventArgs<TrapValvePositions> obj)
        {
            switch (obj.RotaryValvePosition)
            {
                case TrapValvePositions.M1M2:
                    TrapM1M2.SetResult(obj);
                    break;
                case TrapValvePositions.Off:
                    TrapOff.SetResult(obj);
                    break;
                case TrapValvePositions.M2M3:
                    TrapM2M3.SetResult(obj);
                    break;
            }
        }

        /// <summary>
        /// Routes by RotaryValve alone and ignores position; for example, a Loop result updates
        /// Loop and none of the LoopInline, LoopOff or LoopFlush indicators.
        /// </summary>
        private void RotaryValveResultOnCallBack(RotaryValveResultEventArgs obj)
        {
            switch (obj.RotaryValve)
            {
                case RotaryValveTypes.Off:
                    Off.SetResult(obj);
                    break;
                case RotaryValveTypes.Loop:
                    Loop.SetResult(obj);
                    break;
                case RotaryValveTypes.Trap:
                    Trap.SetResult(obj);
                    break;
                case RotaryValveTypes.Stream:
                    Stream.SetResult(obj);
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
        /// The ten bound indicators are assigned once, by Initialize.
        /// </summary>
        public IndicatorViewModel Off { get; private set; }

        public IndicatorViewModel Stream { get; private set; }

        public IndicatorViewModel Trap { get; private set; }

        public IndicatorViewModel Loop { get; private set; }

        public IndicatorViewModel TrapM1M2 { get; private set; }

        public IndicatorViewModel TrapOff { get; private set; }

        public IndicatorViewModel TrapM2M3 { get; private set; }

        public IndicatorViewModel LoopInline { get; private set; }

        public IndicatorViewModel LoopOff { get; private set; }

        public IndicatorViewModel LoopFlush { get; private set; }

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
        /// Guarded by _Disposed so that the three unsubscribe calls run at most once.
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
