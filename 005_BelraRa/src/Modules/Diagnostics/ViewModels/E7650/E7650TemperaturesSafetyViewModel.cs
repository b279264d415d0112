/*
 * Groups eight temperature-safety child view models, one per name key such as "Gripper", "Oven" or
 * "Loop", for one diagnostics view. Each child receives the shared event aggregator and its key.
 * Each child that was created is disposed when this view model is disposed.
 */
using System;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.ViewModels;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7650
{
    public class E7650TemperaturesSafetyViewModel : BelradorViewModelBase, IDisposable
    {
       

        private bool _Disposed;


        /// <summary>
        /// Design-time constructor: Initialize is not called, so every child property stays null.
        /// </summary>
        public E7650TemperaturesSafetyViewModel()
        {
            if (IsDesignTime)
            {
                // ignore
            }
        }

        /// <summary>
        /// At runtime the children are created once here; in design mode they stay null.
        /// </summary>
        public E7650TemperaturesSafetyViewModel(IEventAggregator eventAggregator) : base(eventAggregator)
        {
            if (IsDesignTime) return;
            Initialize();
        }

        public TemperatureSafetyViewModel GripperSafety { get; private set; }
        public TemperatureSafetyViewModel TransferLineSafety { get; private set; }
        public TemperatureSafetyViewModel OvenSafety { get; private set; }
        public TemperatureSafetyViewModel Aux1Safety { get; private set; }
        public TemperatureSafetyViewModel LoopSafety { get; private set; }
        public TemperatureSafetyViewModel JunctionSafety { get; private set; }
        public TemperatureSafetyViewModel TransferLineTo7200Safety { get; private set; }
        public TemperatureSafetyViewModel Aux2Safety { get; private set; }


        /// <summary>
        /// Each child is identified only by the string key passed with the aggregator, and the
        /// properties are assigned nowhere else.
        /// </summary>
        private void Initialize()
        {
            GripperSafety = new TemperatureSafetyViewModel(EventAggregator, "Gripper");
            TransferLineSafety = new TemperatureSafetyViewModel(EventAggregator, "TransferLine");
            OvenSafety = new TemperatureSafetyViewModel(EventAggregator, "Oven");
            Aux1Safety = new TemperatureSafetyViewModel(EventAggregator, "Aux1");
            LoopSafety = new TemperatureSafetyViewModel(EventAggregator, "Loop");
            JunctionSafety = new TemperatureSafetyViewModel(EventAggregator, "Junction");
            TransferLineTo7200Safety = new TemperatureSafetyViewModel(EventAggregator, "TransferLineTo7200");
            Aux2Safety = new TemperatureSafetyViewModel(EventAggregator, "Aux2");
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The null-conditional calls cover the design-time case where no children exist, and the
        /// flag makes a second call a no-op. With no finalizer, the children are released only
        /// through Dispose().
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    GripperSafety?.Dispose();
                    TransferLineSafety?.Dispose();
                    OvenSafety?.Dispose();
                    Aux1Safety?.Dispose();
                    LoopSafety?.Dispose();
                    JunctionSafety?.Dispose();
                    TransferLineTo7200Safety?.Dispose();
                    Aux2Safety?.Dispose();
                }

                _Disposed = true;
            }
        }
        
    }
}
