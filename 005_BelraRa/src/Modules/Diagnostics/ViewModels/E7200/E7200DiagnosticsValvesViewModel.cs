/*
 * Gives a 7200 diagnostics screen fifteen commands that switch individual valves or start the GC,
 * each enabled only while the 7200 is communicating. Most commands parse the string form of the
 * command parameter as a bool and write it to one property on the instrument's Valves; if parsing
 * fails, nothing is written and the valve keeps its state. The An1/An2/An3/An6/C2 toggles go
 * through GetBoolParameter instead, so a null or unparsable parameter writes false.
 * CtsVacuumCommand drives two valves together, and GCStartCommand ignores its parameter.
 */
using System;
using Belrador.MVVM.Commands;
using BelraRa.Models.Instruments;
using BelraRa.Modules.Configuration.Models;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7200
{
    public class E7200DiagnosticsValvesViewModel
        : DiagnosticsViewModelBase
    {
        #region Fields
        /// <summary>
        /// Set only by the runtime constructor, which rejects null; every command and CanExecute
        /// read through it.
        /// </summary>
        private readonly Instrument _Instrument;

        #endregion

        #region Constructors

        /// <summary>
        /// Designer path: Initialize is not called, so every command property stays null.
        /// </summary>
        public E7200DiagnosticsValvesViewModel()
        {
            if (IsDesignTime)
            {
            }
        }

        internal E7200DiagnosticsValvesViewModel(IEventAggregator eventAggregator, Instrument instrument)
            : base(eventAggregator)
        {
            // In the designer, the instrument is not stored and no commands are built.
            if (IsDesignTime) return;
            _Instrument = instrument ?? throw new ArgumentNullException("Instrument is null");
            Initialize();
        }
        #endregion

        #region Public Properties

        public BelradorCommand GCSplitCommand
        {
            get;
            private set;
        }

        public BelradorCommand An1OutToggleCommand
        {
            get;
            private set;
        }

        public BelradorCommand An2OutToggleCommand
        {
            get;
            private set;
        }

        public BelradorCommand An3OutToggleCommand
        {
            get;
            private set;
        }

        public BelradorCommand An6OutToggleCommand
        {
            get;
            private set;
        }

        public BelradorCommand C2ColumnToggleCommand
        {
            get;
            private set;
        }

        public BelradorCommand GCStartCommand
        {
            get;
            private set;
        }

        public BelradorCommand CtsEvacCommand {
            get;
            private set;
        }

        public BelradorCommand CtsEvacResCommand {
            get;
            private set;
        }

        public BelradorCommand CtsResIsoCommand {
            get;
            private set;
        }

        public BelradorCommand CtsVacuumCommand {
            get;
            private set;
        }

        public BelradorCommand CtsPressurizeCommand {
            get;
            private set;
        }

        public BelradorCommand CtsPumpIsoCommand {
            get;
            private set;
        }

        public BelradorCommand UltraLightPurgeGasToggleCommand {
            get;
            private set;
        }

        public BelradorCommand DCCarrierBypassToggleCommand {
            get;
            private set;
        }


        #endregion

        #region Functions

        /// <summary>
        /// Each command pairs its execute method with the shared CanExecute, so all fifteen
        /// commands enable and disable together on the communication flag.
        /// </summary>
        private void Initialize()
        {
            GCSplitCommand = new BelradorCommand(GCSplitCommandExecute, CanExecute);
            An1OutToggleCommand = new BelradorCommand(An1OutToggleCommandExecute, CanExecute);
            An2OutToggleCommand = new BelradorCommand(An2OutToggleCommandExecute, CanExecute);
            An3OutToggleCommand = new BelradorCommand(An3OutToggleCommandExecute, CanExecute);
            An6OutToggleCommand = new BelradorCommand(An6OutToggleCommandExecute, CanExecute);
            C2ColumnToggleCommand = new BelradorCommand(C2ColumnToggleCommandExecute, CanExecute);
            GCStartCommand = new BelradorCommand(GCStartCommandExecute, CanExecute);
            CtsEvacCommand = new BelradorCommand(CtsEvacCommandExecute, CanExecute);
            CtsEvacResCommand = new BelradorCommand(CtsEvacResCommandExecute, CanExecute);
            CtsResIsoCommand = new BelradorCommand(CtsResIsoCommandExecute, CanExecute);
            CtsVacuumCommand = new BelradorCommand(CtsVacuumCommandExecute, CanExecute);
            CtsPressurizeCommand = new BelradorCommand(CtsPressurizeCommandExecute, CanExecute);
            CtsPumpIsoCommand = new BelradorCommand(CtsPumpIsoCommandExecute, CanExecute);
            UltraLightPurgeGasToggleCommand = new BelradorCommand(UltraLightPurgeGasToggleCommandExecute, CanExecute);
            DCCarrierBypassToggleCommand = new BelradorCommand(DCCarrierBypassToggleCommandExecute, CanExecute);
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Evaluated on each query against the live flag, with no cached state.
        /// </summary>
        private bool CanExecute(object arg)
        {
            return _Instrument.Communication.Is7200Communicating;
        }

        /// <summary>
        /// bool.TryParse ignores case and surrounding whitespace: "True" or " false " set the split
        /// valve, while "1" or "on" fail and leave it unchanged.
        /// </summary>
        private void GCSplitCommandExecute(object arg)
        {
            bool isValveOpen;
            if(bool.TryParse(arg.ToString(), out isValveOpen))
                _Instrument.Valves.GCSplitValve = isValveOpen;
        }

        /// <summary>
        /// The command name and the valve differ: the An1 toggle writes M1BakeOut, An2 writes
        /// M1DesorbIn, An3 writes M2DesorbIn, An6 writes CtsLoopFlush, and the C2 column toggle
        /// writes C2Divert.
        /// </summary>
        private void An1OutToggleCommandExecute(object arg)
        {
            var state = GetBoolParameter(arg);
            _Instrument.Valves.M1BakeOut = state;
        }

        private void An2OutToggleCommandExecute(object arg)
        {
            var state = GetBoolParameter(arg);
            _Instrument.Valves.M1DesorbIn = state;
        }

        private void An3OutToggleCommandExecute(object arg)
        {
            var state = GetBoolParameter(arg);
            _Instrument.Valves.M2DesorbIn = state;
        }

        private void An6OutToggleCommandExecute(object arg)
        {
            var state = GetBoolParameter(arg);
            _Instrument.Valves.CtsLoopFlush = state;
        }

        private void C2ColumnToggleCommandExecute(object arg)
        {
            var state = GetBoolParameter(arg);
            _Instrument.Valves.C2Divert = state;
        }

        private void GCStartCommandExecute(object arg)
        {
            // Takes no parameter; it only asks the GC-ready component to start the GC.
            _Instrument.Instrument7200.GCReady.StartGC();
        }

        private void CtsEvacCommandExecute(object arg)
        {
            bool isValveOpen;
            if (bool.TryParse(arg.ToString(), out isValveOpen))
                _Instrument.Valves.CtsEvacControlValve = isValveOpen;

        }

        private void CtsEvacResCommandExecute(object arg)
        {
            bool isValveOpen;
            if (bool.TryParse(arg.ToString(), out isValveOpen))
                _Instrument.Valves.CtsEvacReservoir = isValveOpen;
        }

        private void CtsResIsoCommandExecute(object arg)
        {
            bool isValveOpen;
            if (bool.TryParse(arg.ToString(), out isValveOpen))
                _Instrument.Valves.CtsResIsoValve = isValveOpen;
        }

        /// <summary>
        /// Opens or closes the evacuation control valve and then the pump isolation valve with the
        /// same parsed value; if parsing fails, neither valve changes.
        /// </summary>
        private void CtsVacuumCommandExecute(object arg)
        {
            bool isValveOpen;
            if (bool.TryParse(arg.ToString(), out isValveOpen))
            {
                _Instrument.Valves.CtsEvacControlValve = isValveOpen;
                _Instrument.Valves.CtsPumpIsoValve = isValveOpen;
            }
                
        }

        private void CtsPressurizeCommandExecute(object arg)
        {
            bool isValveOpen;
            if (bool.TryParse(arg.ToString(), out isValveOpen))
                _Instrument.Valves.CtsPressureFillGasValve = isValveOpen;
        }

        private void CtsPumpIsoCommandExecute(object arg)
        {
            bool isValveOpen;
            if (bool.TryParse(arg.ToString(), out isValveOpen))
                _Instrument.Valves.CtsPumpIsoValve = isValveOpen;
        }

        private void UltraLightPurgeGasToggleCommandExecute(object arg) {
            bool isValveOpen;
            if (bool.TryParse(arg.ToString(), out isValveOpen))
                _Instrument.Valves.UltraLightPurgeGas = isValveOpen;
        }

        private void DCCarrierBypassToggleCommandExecute(object arg) {
            bool isValveOpen;
            if (bool.TryParse(arg.ToString(), out isValveOpen))
                _Instrument.Valves.DCCarrierBypass = isValveOpen;
        }


        /// <summary>
        /// Turns a command parameter into a bool, defaulting to false. A null arg yields a null
        /// string, which TryParse rejects, so the result is false; "yes" also yields false, and
        /// "TRUE" yields true.
        /// </summary>
        private bool GetBoolParameter(object arg)
        {
            bool state;
            return bool.TryParse(arg?.ToString(), out state) ? state : false;
        }

        #endregion
    }
}
