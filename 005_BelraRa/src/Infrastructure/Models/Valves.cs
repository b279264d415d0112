using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Interfaces;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;

namespace BelraRa.Infrastructure.Models
{
    /// <summary>
    /// Describes all the strobe and AnalogOut valves on the system (SOL1, SOL2, SOL3, AN2)
    /// </summary>
    internal class Valves : IValves, IValves4, IAnalogOuts4, IValves5, IAnalogOuts5, IValves6, IAnalogOuts6
    {
        /// <summary>
        /// Shares the controller with this class so the DAC setter below writes the same analog
        /// output ProportionalValve exposes.
        /// </summary>
        private readonly ProportionalValve _ProportionalValve;
        private readonly IUnicardComponents _UnicardController;

        internal Valves(IUnicardComponents controller)
        {
            _UnicardController = controller;

            _ProportionalValve = new ProportionalValve(controller);
        }

        #region Public Properties

        #region Loop Focuser

        /// <summary>
        /// Gets/sets the value of state of the valve.  This valve is a new valve located at the bottom of the system.
        /// </summary>
        public bool WtToC2F3Way
        {
            // The boolean overload of GetAnalogOut drives this analog output as an on/off valve
            // rather than as a byte level.
            get { return _UnicardController.GetAnalogOut(true, "WtToC2F3Way").Value; }
            set { _UnicardController.GetAnalogOut(true, "WtToC2F3Way").SetValue(value); }
        }

        /// <summary>
        /// Gets/sets the value of state of the valve.  This valve is a new valve located at the bottom of the system.
        /// </summary>
        public bool C2FCarrier
        {
            get { return _UnicardController.GetAnalogOut(true, "C2FCarrier").Value; }
            set { _UnicardController.GetAnalogOut(true, "C2FCarrier").SetValue(value); }
        }

        public bool M1BakeOut
        {
            get { return _UnicardController.GetAnalogOut(true, "M1BakeOut").Value; }
            set { _UnicardController.GetAnalogOut(true, "M1BakeOut").SetValue(value); }
        }

        public bool M1DesorbIn
        {
            get { return _UnicardController.GetAnalogOut(true, "M1DesorbIn").Value; }
            set { _UnicardController.GetAnalogOut(true, "M1DesorbIn").SetValue(value); }
        }

        public bool M2DesorbIn
        {
            get { return _UnicardController.GetAnalogOut(true, "M2DesorbIn").Value; }
            set { _UnicardController.GetAnalogOut(true, "M2DesorbIn").SetValue(value); }
        }
        #endregion Loop Focuser


        /// <summary>
        /// Gets/sets the value of state of the relay.
        /// </summary>
        public bool An4Out
        {
            get { return _UnicardController.GetAnalogOut(true, "An4Out").Value; }
            set { _UnicardController.GetAnalogOut(true, "An4Out").SetValue(value); }
        }

        /// <summary>
        /// Gets/sets the value of state of the relay.
        /// </summary>
        public bool An5Out
        {
            get { return _UnicardController.GetAnalogOut(true, "An5Out").Value; }
            set { _UnicardController.GetAnalogOut(true, "An5Out").SetValue(value); }
        }


        /// <summary>
        /// Gets/sets the value of state of the relay.
        /// </summary>
        public bool HIdOut
        {
            get { return _UnicardController.GetAnalogOut(true, "HIdOut").Value; }
            set { _UnicardController.GetAnalogOut(true, "HIdOut").SetValue(value); }
        }


        /// <summary>
        /// Gets/sets the value of state of the valve.  Evacuate 1 Loop Valve
        /// </summary>
        public bool RtCanEvac1
        {
            // Solenoid outputs use GetSolenoid, while the Loop Focuser and Cts valves use the
            // boolean analog outputs; moving a valve between groups means changing the call here.
            get { return _UnicardController.GetSolenoid("RtCanEvac1").Value; }
            set { _UnicardController.GetSolenoid("RtCanEvac1").SetValue(value); }
        }


        /// <summary>
        /// Gets/sets the value of state of the valve.  GC Split Valve.  
        /// </summary>
        public bool GCSplitValve
        {
            get { return _UnicardController.GetSolenoid("GCSplitValve").Value; }
            set { _UnicardController.GetSolenoid("GCSplitValve").SetValue(value); }
        }

        /// <summary>
        /// Gets/sets the value of state of the valve.  Not Used
        /// </summary>
        public bool Unused6v3
        {
            get { return _UnicardController.GetSolenoid("Unused6v3").Value; }
            set { _UnicardController.GetSolenoid("Unused6v3").SetValue(value); }
        }

        /// <summary>
        /// Gets/sets the value of state of the valve.  Divert PWR to C2 Divert Valve
        /// </summary>
        public bool C2Divert
        {
            get { return _UnicardController.GetSolenoid("C2Divert").Value; }
            set { _UnicardController.GetSolenoid("C2Divert").SetValue(value); }
        }
        /// <summary>
        /// Gets/sets the value of state of the valve.  Evacuate RT Can 2 Valve
        /// </summary>
        public bool RtCanEvac2
        {
            get { return _UnicardController.GetSolenoid("RtCanEvac2").Value; }
            set { _UnicardController.GetSolenoid("RtCanEvac2").SetValue(value); }
        }

        public byte ProportionalValveDAC
        {
            get { return _ProportionalValve.ProportionalValveDAC; }
            set { _ProportionalValve.ProportionalValveDAC = value; }
        }
        /// <summary>
        /// Gets/sets the value of state of the valve.  Not Used
        /// </summary>
        public bool Unused4v4
        {
            get { return _UnicardController.GetSolenoid("Unused4v4").Value; }
            set { _UnicardController.GetSolenoid("Unused4v4").SetValue(value); }
        }
        public bool C2ResEvac
        {
            get { return _UnicardController.GetSolenoid("C2ResEvac").Value; }
            set { _UnicardController.GetSolenoid("C2ResEvac").SetValue(value); }
        }
        #endregion Public Properties

        #region Methods

        /// <summary>
        /// Focuser bake is driven only through the GC split valve.
        /// </summary>
        internal void SetFocuserBake(bool value)
        {
            GCSplitValve = value;
        }



        /// <summary>
        /// Turns off all of the Valves on the system
        /// </summary>
        internal void TurnOffAllValves()
        {
            TurnOffAllValves(false);
        }

        /// <summary>
        /// The two RT can evacuation valves are the only ones that can be kept open; every other
        /// valve listed is always closed.
        /// </summary>
        private void TurnOffAllValves(bool ignoreRTEvacValves)
        {
            Unused6v3 = false;
            Unused4v4 = false;
            if (!ignoreRTEvacValves)
            {
                RtCanEvac1 = false;
                RtCanEvac2 = false;
            }
            C2Divert = false;
            GCSplitValve = false;
            C2ResEvac = false;
            M1BakeOut = false;
            M1DesorbIn = false;
            M2DesorbIn = false;
            WtToC2F3Way = false;
            CtsEvacControlValve = false;
            CtsEvacReservoir = false;
            CtsLoopFlush = false;
            CtsPressureFillGasValve = false;
            CtsPumpIsoValve = false;
            CtsResIsoValve = false;
            C2FCarrier = false;
            UltraLightPurgeGas = false;
            DCCarrierBypass = false;
        }

        /// <summary>
        /// Lets a reservoir or can evacuation continue while everything else is closed.
        /// </summary>
        internal void TurnOffAllValvesExceptRTEvac()
        {
            TurnOffAllValves(true);
        }

        /// <summary>
        /// Closes only the valves grouped under the given card type; an unlisted card type closes
        /// nothing.
        /// </summary>
        internal void TurnOffValves(UnicardTypes unicardTypes, bool ignoreRTEvacValves = false)
        {
            switch (unicardTypes )
            {
                case UnicardTypes.Four:
                    C2ResEvac = false;
                    Unused4v4 = false;
                    break;
                case UnicardTypes.Five:
                    if (!ignoreRTEvacValves)
                    {
                        RtCanEvac1 = false;
                        RtCanEvac2 = false;
                    }
                    C2Divert = false;
                    C2FCarrier = false;
                    UltraLightPurgeGas = false;
                    DCCarrierBypass = false;
                    break;
                // An4Out and An5Out are closed here but not by TurnOffAllValves, so the two
                // shutdown paths leave different outputs set.
                case UnicardTypes.Six:
                    GCSplitValve = false;
                    Unused6v3 = false;
                    M1BakeOut = false;
                    M1DesorbIn = false;
                    M2DesorbIn = false;
                    An4Out = false;
                    An5Out = false;
                    break;
            }
        }

        #endregion Methods



        public bool CtsEvacControlValve
        {
            get { return _UnicardController.GetAnalogOut(true, "CtsEvacControlValve").Value; }
            set { _UnicardController.GetAnalogOut(true, "CtsEvacControlValve").SetValue(value); }
        }

        public bool CtsPressureFillGasValve
        {
            get { return _UnicardController.GetAnalogOut(true, "CtsPressureFillGasValve").Value; }
            set { _UnicardController.GetAnalogOut(true, "CtsPressureFillGasValve").SetValue(value); }
        }

        public bool CtsPumpIsoValve
        {
            get { return _UnicardController.GetAnalogOut(true, "CtsPumpIsoValve").Value; }
            set { _UnicardController.GetAnalogOut(true, "CtsPumpIsoValve").SetValue(value); }
        }

        public bool CtsResIsoValve
        {
            get { return _UnicardController.GetAnalogOut(true, "CtsResIsoValve").Value; }
            set { _UnicardController.GetAnalogOut(true, "CtsResIsoValve").SetValue(value); }
        }

        public bool CtsEvacReservoir
        {
            get { return _UnicardController.GetAnalogOut(true, "CtsEvacReservoir").Value; }
            set { _UnicardController.GetAnalogOut(true, "CtsEvacReservoir").SetValue(value); }
        }

        public bool CtsLoopFlush
        {
            get { return _UnicardController.GetAnalogOut(true, "CtsLoopFlush").Value; }
            set { _UnicardController.GetAnalogOut(true, "CtsLoopFlush").SetValue(value); }
        }

        public bool UltraLightPurgeGas
        {
            get { return _UnicardController.GetAnalogOut(true, "UltraLightPurgeGas").Value; }
            set { _UnicardController.GetAnalogOut(true, "UltraLightPurgeGas").SetValue(value); }
        }

        public bool DCCarrierBypass
        {
            get { return _UnicardController.GetAnalogOut(true, "DCCarrierBypass").Value; }
            set { _UnicardController.GetAnalogOut(true, "DCCarrierBypass").SetValue(value); }
        }
    }
}
