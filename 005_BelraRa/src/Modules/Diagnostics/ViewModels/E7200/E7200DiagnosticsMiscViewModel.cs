/*
 * Exposes diagnostic commands for a 7200 instrument that drive the status LEDs, the GC start
 * outputs, the rotary valve position, the proportional valve DAC and several on/off valves. Each
 * execute handler parses its argument as a bool and writes the result to a property or controller
 * on the injected Instrument, and an argument that does not parse leaves the hardware untouched.
 * All commands share one CanExecute that reads Is7200Communicating, so Initialize has to run after
 * _Instrument is set. Only the loop valve handler catches exceptions, and it passes the message to
 * ErrorPublisher.
 */
using Belrador.MVVM.Commands;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Instruments;
using Prism.Events;
using System;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7200
{
    /// <summary>
    /// Derives from DiagnosticsViewModelBase, which takes the event aggregator and supplies the
    /// IsDesignTime flag and the ErrorPublisher used below.
    /// </summary>
    public class E7200DiagnosticsMiscViewModel : DiagnosticsViewModelBase
    {
        /// <summary>
        /// Set once by the internal constructor and read by every handler and by CanExecute. It
        /// stays null when the parameterless constructor is used or when the internal constructor
        /// returns early at design time.
        /// </summary>
        private readonly Instrument _Instrument;
        /// <summary>
        /// Creates no commands, so every command property and _Instrument stay null whether or not
        /// IsDesignTime is set.
        /// </summary>
        public E7200DiagnosticsMiscViewModel()
        {
            if (IsDesignTime) return;
        }
        /// <summary>
        /// The base constructor receives the event aggregator before the design-time check runs, so
        /// the base is set up even when this body returns early.
        /// </summary>
        internal E7200DiagnosticsMiscViewModel(IEventAggregator eventAggregator, Instrument instrument)
            : base(eventAggregator)
        {
            if (IsDesignTime) return;

            // A null instrument throws ArgumentNullException here, so any instance built outside
            // design time through this constructor holds an instrument.
            _Instrument = instrument ?? throw new ArgumentNullException("Instrument is null");
            // Runs after the assignment above because the CanExecute delegate passed to each
            // command reads _Instrument.
            Initialize();
        }
        /******************************************************************/
        /// Control the status lights on 7200 front.
        /******************************************************************/
        public BelradorCommand StatusLight1Command { get; private set; }

        /******************************************************************/
        /// Control the status lights on 7200 front.
        /******************************************************************/
        public BelradorCommand StatusLight2Command { get; private set; }

        /******************************************************************/
        /// Control the GCSignal in 7200CTS.
        /******************************************************************/
        public BelradorCommand StartGCACommand { get; private set; }

        /******************************************************************/
        /// Control the GCSignal in 7200CTS.
        /******************************************************************/
        public BelradorCommand StartGCBCommand { get; private set; }

        /******************************************************************/
        /// Enable stream mode.
        /******************************************************************/
        public BelradorCommand StreamCommand { get; private set; }

        /******************************************************************/
        /// Enable trap mode.
        /******************************************************************/
        public BelradorCommand TrapCommand { get; private set; }

        /******************************************************************/
        /// Enable loop mode.
        /******************************************************************/
        public BelradorCommand LoopCommand { get; private set; }

        /******************************************************************/
        /// Enable off mode.
        /******************************************************************/
        public BelradorCommand OffCommand { get; private set; }

        /******************************************************************/
        /// Controls the PV_DAC to 255 or 0.
        /******************************************************************/
        public BelradorCommand PVCommand { get; private set; }

        /******************************************************************/
        /// Toggle WT to C2F 3 way valve.
        /******************************************************************/
        public BelradorCommand WtToC2F3WayToggleCommand { get; private set; }

        /******************************************************************/
        /// Toggle PV_DAC command.
        /******************************************************************/
        public BelradorCommand PVDACToggleCommand { get; private set; }

        /******************************************************************/
        /// Toggle C2F Carrier command.
        /******************************************************************/
        public BelradorCommand C2FCarrierToggleCommand { get; private set; }

        /******************************************************************/
        /// Toggle RT1 RT2 can evac valve.
        /******************************************************************/
        public BelradorCommand RTCanEvac1Command { get; private set; }

        /******************************************************************/
        /// Toggle RT1 RT2 can evac valve.
        /******************************************************************/
        public BelradorCommand RTCanEvac2Command { get; private set; }

        /******************************************************************/
        /// Toggle C2 Res evac valve.
        /******************************************************************/
        public BelradorCommand C2ResEvacToggleCommand { get; private set; }

        /******************************************************************/
        /// Initializes the view model.
        /******************************************************************/
        private void Initialize()
        {
            // Every command shares CanExecute, which allows execution only while the instrument
            // reports Is7200Communicating. When that check is re-evaluated depends on how
            // BelradorCommand re-queries it.
            StatusLight1Command = new BelradorCommand(StatusLight1CommandExecute, CanExecute);
            StatusLight2Command = new BelradorCommand(StatusLight2CommandExecute, CanExecute);
            StartGCACommand = new BelradorCommand(StartGCACommandExecute, CanExecute);
            StartGCBCommand = new BelradorCommand(StartGCBCommandExecute, CanExecute);
            StreamCommand = new BelradorCommand(StreamCommandExecute, CanExecute);
            TrapCommand = new BelradorCommand(TrapCommandExecute, CanExecute);
            LoopCommand = new BelradorCommand(LoopCommandExecute, CanExecute);
            OffCommand = new BelradorCommand(OffCommandExecute, CanExecute);
            // PVCommand writes through Instrument7200.Valves, whereas the valve commands created
            // below write through _Instrument.Valves.
            PVCommand = new BelradorCommand(PVCommandExecute, CanExecute);
            WtToC2F3WayToggleCommand = new BelradorCommand(WtToC2F3WayToggleCommandExecute,CanExecute);
            C2FCarrierToggleCommand = new BelradorCommand(C2FCarrierToggleCommandExecute, CanExecute);
            RTCanEvac1Command = new BelradorCommand(RTCanEvac1ToggleCommandExecute, CanExecute);
            RTCanEvac2Command = new BelradorCommand(RTCanEvac2ToggleCommandExecute, CanExecute);
            C2ResEvacToggleCommand = new BelradorCommand(C2ResEvacToggleCommandExecute, CanExecute);
        }

        /******************************************************************/
        /// Determines if the commands can be executed.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private bool CanExecute(object arg) => _Instrument.Communication.Is7200Communicating;

        /******************************************************************/
        /// Status light #1 command exucution.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void StatusLight1CommandExecute(object arg)
        {
            // arg must be non-null because ToString is called on it directly. bool.TryParse
            // ignores case, so the "True" or "False" from a boxed bool parses, and any other text
            // leaves Preconcentrating unchanged.
            if (bool.TryParse(arg.ToString(), out bool result))
                _Instrument.LEDs.Preconcentrating = result;
        }


        /******************************************************************/
        /// Status light #2 command exucution.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void StatusLight2CommandExecute(object arg)
        {
            // Same parsing as status light 1, but the result drives the Pressurizing LED; for
            // example, "False" switches it off.
            if (bool.TryParse(arg.ToString(), out bool result))
                _Instrument.LEDs.Pressurizing = result;
        }


        /******************************************************************/
        /// Controls the GCSgnal in 7200 CTS to output signal.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void StartGCACommandExecute(object arg)
        {
            // A true argument raises GCStartA and false clears it, while an argument that does not
            // parse writes nothing.
            if(bool.TryParse(arg.ToString(), out bool result))
                _Instrument.GCReady.GCStartA = result;
        }


        /******************************************************************/
        /// Controls the GCSgnal in 7200 CTS to output signal.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void StartGCBCommandExecute(object arg)
        {
            // Mirrors the A output, but for GCStartB.
            if(bool.TryParse(arg.ToString(), out bool result))
                _Instrument.GCReady.GCStartB = result;
        }


        /******************************************************************/
        /// Valve stream command execute.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void StreamCommandExecute(object arg)
        {
            // True selects the Stream position. False does not restore a previous position; it
            // sends the rotary valve to Off.
            if(bool.TryParse(arg.ToString(), out bool result))
            {
                if (result)
                    _Instrument.Instrument7200.RotaryValveController.SetValve(RotaryValveTypes.Stream);
                else
                    _Instrument.Instrument7200.RotaryValveController.SetValve(RotaryValveTypes.Off);
            }
        }


        /******************************************************************/
        /// Valve trap command execute.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void TrapCommandExecute(object arg)
        {
            // Follows the Stream pattern: true selects Trap, and false sends Off.
            if (bool.TryParse(arg.ToString(), out bool result))
            {
                if (result)
                    _Instrument.Instrument7200.RotaryValveController.SetValve(RotaryValveTypes.Trap);
                else
                    _Instrument.Instrument7200.RotaryValveController.SetValve(RotaryValveTypes.Off);
            }
        }


        /******************************************************************/
        /// Valve loop command execute.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void LoopCommandExecute(object arg)
        {
            // Unlike the other handlers, this one catches exceptions. A failing SetValve call, or
            // a NullReferenceException from a null arg, becomes a published error instead of
            // leaving the command.
            try
            {
                if (bool.TryParse(arg.ToString(), out bool result))
                {
                    if (result)
                        _Instrument.Instrument7200.RotaryValveController.SetValve(RotaryValveTypes.Loop);
                    else
                        _Instrument.Instrument7200.RotaryValveController.SetValve(RotaryValveTypes.Off);
                }
            }
            catch (Exception ex)
            {
                // Only the message text is published; the exception type and stack trace are not
                // passed on.
                ErrorPublisher.SetValue(ex.Message);
            }
        }


        /******************************************************************/
        /// Valve off command execute.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void OffCommandExecute(object arg)
        {
            // Off works in one direction only: true sends Off, while false or an argument that
            // does not parse does nothing.
            if (bool.TryParse(arg.ToString(), out bool result))
            {
                if (result)
                    _Instrument.Instrument7200.RotaryValveController.SetValve(RotaryValveTypes.Off);
            }
        }


        /******************************************************************/
        /// Controls PV_DAC to set 255 or 0.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void PVCommandExecute(object arg)
        {
            // The DAC is driven only to its two extremes. True writes 255 and false writes 0, with
            // no value in between.
            if(bool.TryParse(arg.ToString(), out bool result))
            {
                if(result)
                    _Instrument.Instrument7200.Valves.ProportionalValveDAC = 255;
                else
                    _Instrument.Instrument7200.Valves.ProportionalValveDAC = 0;
            }
        }

        /******************************************************************/
        /// Toggle WT to C2F 3 way valve.
        /// \param0 3 way state.
        /******************************************************************/
        private void WtToC2F3WayToggleCommandExecute(object arg)
        {
            // The parsed bool is written straight to the valve property. The argument therefore
            // sets an absolute state rather than flipping the current one, despite the Toggle
            // name.
            if (bool.TryParse(arg.ToString(), out bool result))
                _Instrument.Valves.WtToC2F3Way = result;
        }


        /******************************************************************/
        /// Toggle C2F Carrier valve.
        /// \param0 3 way state.
        /******************************************************************/
        private void C2FCarrierToggleCommandExecute(object arg)
        {
            // Same absolute write as the 3-way valve: true opens the C2FCarrier state and false
            // clears it.
            if (bool.TryParse(arg.ToString(), out bool result))
                _Instrument.Valves.C2FCarrier = result;
        }


        /******************************************************************/
        /// Toggle RT1 can evac valve.
        ///
        /// \param0 3 way state.
        /******************************************************************/
        private void RTCanEvac1ToggleCommandExecute(object arg)
        {
            // Sets RtCanEvac1 directly from the parsed argument, leaving RtCanEvac2 untouched.
            if (bool.TryParse(arg.ToString(), out bool result))
                _Instrument.Valves.RtCanEvac1 = result;
        }


        /******************************************************************/
        /// Toggle RT2 can evac valve.
        ///
        /// \param0 3 way state.
        /******************************************************************/
        private void RTCanEvac2ToggleCommandExecute(object arg)
        {
            // Sets RtCanEvac2 on its own, so the two can-evac valves can be in different states.
            if (bool.TryParse(arg.ToString(), out bool result))
                _Instrument.Valves.RtCanEvac2 = result;
        }


        /******************************************************************/
        /// Toggle C2 Res Evac valve.
        ///
        /// \param0 3 way state.
        /******************************************************************/
        private void C2ResEvacToggleCommandExecute(object arg)
        {
            // Sets C2ResEvac from the parsed argument, and an argument that does not parse leaves
            // the valve as it was.
            if (bool.TryParse(arg.ToString(), out bool result))
                _Instrument.Valves.C2ResEvac = result;
        }
    }
}
