/*
 * Shared base for the valve-calibration steps: it holds the step's stage, a small queue of recent
 * voltage readings, and the flow, off and stall voltages a step measures before Finish copies them
 * to the view model. Derived steps drive Stage from Tick, read sensors into _Voltages, and switch
 * the pump isolation valve through the two helpers here. Each step instance keeps its own queue,
 * stage and voltages; only the view model reached through the parameters is shared between steps.
 */
using Belrador.Common.Collections;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.ValveCalibration.Process.Parameters;
using BelraRa.Modules.ValveCalibration.ViewModels;
using BelraRa.Models.Core.Base;
using BelraRa.Models.Instruments.E7200.Multi;
using System;
using Rotary = Belrador.IMS.Enums.EightPortValvePositions;

namespace BelraRa.Modules.ValveCalibration.Process.Steps.Base
{
    internal abstract class ValveStepBase : StepBase<ProcessParameters>
    {
        /// <summary>
        /// Stall steps take a slope from the last two entries, so the queue must hold at least two
        /// readings before any comparison; it is created with a size of 10.
        /// </summary>
        protected FixedConcurrentQueue<Double> _Voltages;

        private Double _Calibrate_FlowVoltage;
        private Double _Calibrate_OffVoltage;
        private Double _Calibrate_StallVoltage;

        /// <summary>
        /// Flow steps record this after evacuation and later compare system pressure against it
        /// plus 1.0.
        /// </summary>
        private Double _InitialSystemPressure;

        /// <summary>
        /// Defaults to Zero, so each new step starts at the first case of its own Tick switch.
        /// </summary>
        private Stages _Stage;

        protected enum Stages
        {
            Zero,
            One,
            Two,
            Three,
            Four,
            Five
        }

        internal ValveStepBase(CoreBase core, ProcessParameters parameters, String currentEvent)
            : base(core, parameters, currentEvent)
        {
            _Voltages = new FixedConcurrentQueue<double>(10);
            // Seeds the queue with a trap reading; the loop steps clear it.
            _Voltages.Enqueue(VoltageSensors.Trap.Value);
        }

        /// <summary>
        /// The three measured voltages are set through SetProperty, while Stage and
        /// InitialSystemPressure only read and write their backing fields.
        /// </summary>
        protected Double FlowVoltage
        {
            get { return _Calibrate_FlowVoltage; }
            set
            {
                SetProperty(ref _Calibrate_FlowVoltage, value, nameof(FlowVoltage));
            }
        }

        protected Double InitialSystemPressure
        {
            get { return _InitialSystemPressure; }
            set { _InitialSystemPressure = value; }
        }

        protected Double OffVoltage
        {
            get { return _Calibrate_OffVoltage; }
            set
            {
                SetProperty(ref _Calibrate_OffVoltage, value, nameof(OffVoltage));
            }
        }

        protected RVController RotaryValveController
        {
            get { return Instrument.Instrument7200.RotaryValveController; }
        }

        protected Stages Stage
        {
            get { return _Stage; }
            set { _Stage = value; }
        }

        protected Double StallVoltage
        {
            get { return _Calibrate_StallVoltage; }
            set
            {
                SetProperty(ref _Calibrate_StallVoltage, value, nameof(StallVoltage));
            }
        }

        protected ValvesCalibrationViewModel ValvesCalibrationViewModel
        {
            get { return Parameters.ValvesCalibrationViewModel; }
        }              
        
        protected void StartPumpIsoValve()
        {
            Valves.CtsPumpIsoValve = true;
        } // StartPumpIsoValve

        protected void StopPumpIsoValve()
        {
            Valves.CtsPumpIsoValve = false;
        } // StopPumpIsoValve                
    } // class
} // namespace
