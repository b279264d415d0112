/*
 * Presents the loop, stream and trap voltage sensors as calibration items and tracks the current
 * position of the matching rotary valves. The event-aggregator constructor subscribes to the
 * rotary valve changed events, each callback updates its position property, and Dispose
 * unsubscribes them once. The Test methods set the position properties directly, with
 * TestStreamSelectPositions stepping to the next eight-port position on each call.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Belrador.IMS.RotaryValvePositions.EightPort;
using Belrador.Instruments.AutoSamplers.Rotary.Events;
using Belrador.SLX.Events;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using Belrador.SL2.ViewModels.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Events;
using BelraRa.Infrastructure.Interfaces;
using Prism.Events;

namespace BelraRa.Infrastructure.ViewModels
{
   /// <summary>
   /// The base is closed over the analog input event, its args and double, so each sensor component
   /// here is an ICalibration&lt;double&gt;.
   /// </summary>
   public class VoltageSensorsViewModel : CalibrationItemViewModelBase<AnalogInEvent, AnalogInEventArgs, double>, IVoltageSensors
   {
      #region Fields
      private LoopValvePositions _LoopSelectPosition;
      private string _StreamSelectPosition;
      private TrapValvePositions _TrapSelectPosition;
      private int _TestIndex;
      private int _TrapSelectTestIndex;
      private Belrador.IMS.Enums.EightPortValvePositions _StreamSelectTestIndex;
      /// <summary>
      /// Filled in both constructors with the default eight-port positions and unknown position,
      /// and used to turn a test index into position text.
      /// </summary>
      private readonly EightPortPositionCollection _StreamSelectValvePositions = new EightPortPositionCollection();
      private bool _Disposed;
      #endregion

      #region Constructor
      /// <summary>
      /// Default Constructor
      /// </summary>
      public VoltageSensorsViewModel()
      {
         // The parameterless constructor seeds Flush, stream "2" and M2M3 and subscribes to
         // nothing, while the event-aggregator constructor leaves all three at their defaults
         // (null for the stream text) until a valve event arrives.
         LoopSelectPosition = LoopValvePositions.Flush;
         StreamSelectPosition = "2";
         TrapSelectPosition = TrapValvePositions.M2M3;

         _StreamSelectValvePositions.SetPositions(Belrador.IMS.RotaryValvePositions.EightPort.DefaultEightPortPositions.Positions);
         _StreamSelectValvePositions.SetUnknownPosition(Belrador.IMS.RotaryValvePositions.EightPort.DefaultEightPortPositions.UnknownPosition);
      }

      /// <summary>
      /// PreLoaded Constructor
      /// </summary>
      /// <param name="eventAggregator">Reference to an <see cref="IEventAggregator"/></param>
      internal VoltageSensorsViewModel(IEventAggregator eventAggregator)
         : base(eventAggregator, typeof (IVoltageSensors))
      {
         _StreamSelectValvePositions.SetPositions(Belrador.IMS.RotaryValvePositions.EightPort.DefaultEightPortPositions.Positions);
         _StreamSelectValvePositions.SetUnknownPosition(Belrador.IMS.RotaryValvePositions.EightPort.DefaultEightPortPositions.UnknownPosition);
         // Subscribing happens only in this constructor and the matching unsubscribe is in
         // Dispose, so instances built this way have to be disposed to detach the three callbacks.
         SubscribeToEvents();
      }

      #endregion
      #region Methods

      public void TestLoopValvePositions()
      {
         // Unlike the stream test, this sets a single fixed position and does not cycle.
         LoopSelectPosition = LoopValvePositions.Inline;
      }

      public void TestTrapValvePositions()
      {
         TrapSelectPosition = TrapValvePositions.M1M2;
      }

      public void TestStreamSelectPositions()
      {

         // The index wraps back to the enum default once it goes past 16; the test uses the raw
         // integer, so values up to 16 are still looked up.
         if ((int)_StreamSelectTestIndex > 16)
            _StreamSelectTestIndex = default(Belrador.IMS.Enums.EightPortValvePositions);
         // The position is looked up before the increment, so the first call shows the default
         // position and each later call shows the next one.
         StreamSelectPosition = _StreamSelectValvePositions.GetPosition(_StreamSelectTestIndex).PositionAsString;
         _StreamSelectTestIndex++;
      }

      #endregion

      #region Component Getters

      public ICalibration<double> Loop
      {
         // Each sensor getter asks the base class for the component by name on every access rather
         // than holding it in a field.
         get { return GetComponent("Loop"); }
      }

      public LoopValvePositions LoopSelectPosition
      {
         get { return _LoopSelectPosition; }
         private set
         {
            SetProperty(ref _LoopSelectPosition, value);
         }
      }

      public ICalibration<double> Stream
      {
         get { return GetComponent("Stream"); }
      }

      public string StreamSelectPosition
      {
         get { return _StreamSelectPosition; }
         private set
         {
            SetProperty(ref _StreamSelectPosition, value);
         }
      }

      public ICalibration<double> Trap
      {
         get { return GetComponent("Trap"); }
      }

      public TrapValvePositions TrapSelectPosition
      {
         get { return _TrapSelectPosition; }
         private set
         {
            SetProperty(ref _TrapSelectPosition, value);
         }
      }
      #endregion
      #region Events
      private void OnLoopCallBack(RotaryLoopValveChangedEventArgs obj)
      {
         LoopSelectPosition = obj.Value;
      }

      private void OnStreamCallBack(RotaryStreamValveChangedEventArgs obj)
      {
         // Stream events carry an eight-port enum value, converted here to text because
         // StreamSelectPosition is a string, whereas loop and trap store the enum as received.
         StreamSelectPosition = Belrador.IMS.Valves.EightPortValve.EightPortValvePositionsConverter.ConvertToString(obj.Value);
      }

      private void OnTrapCallBack(RotaryTrapValveChangedEventArgs obj)
      {
         TrapSelectPosition = obj.Value;
      }
      #endregion
      #region Dispose
      private void SubscribeToEvents()
      {
         // The null-conditional skips subscription when EventAggregator is null instead of
         // throwing; the unsubscribe below uses the same guard.
         EventAggregator?.GetEvent<RotaryStreamValveChangedEvent>().Subscribe(OnStreamCallBack);
         EventAggregator?.GetEvent<RotaryLoopValveChangedEvent>().Subscribe(OnLoopCallBack);
         EventAggregator?.GetEvent<RotaryTrapValveChangedEvent>().Subscribe(OnTrapCallBack);
      }

      private void UnsubscribeFromEvents()
      {
         EventAggregator?.GetEvent<RotaryStreamValveChangedEvent>().Unsubscribe(OnStreamCallBack);
         EventAggregator?.GetEvent<RotaryLoopValveChangedEvent>().Unsubscribe(OnLoopCallBack);
         EventAggregator?.GetEvent<RotaryTrapValveChangedEvent>().Unsubscribe(OnTrapCallBack);
      }

      protected override void Dispose(bool disposing)
      {
         // The _Disposed flag makes repeated Dispose calls unsubscribe only once, while the base
         // implementation is still called every time.
         if (!_Disposed)
         {
            // If disposing equals true, dispose all managed 
            // and unmanaged resources.
            if (disposing)
            {
               // Dispose managed resources.
               UnsubscribeFromEvents();
            }
            _Disposed = true;
         }

         // Call the base class implementation.  
         base.Dispose(disposing);
      }
      #endregion
   }
}
