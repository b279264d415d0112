/*
 * Leak checks for the CTS flow path, built as timed steps. Each step sets the same valve
 * arrangement, evacuates briefly, lets pressure settle, records the system pressure once, and then
 * compares it with the reading at the end of an evaluation window. The base class only fixes the
 * parameter type and passes the step id through. S01 fails on a pressure rise and has two severity
 * levels; S02 fails on drift in either direction and uses a much tighter limit. Failures are
 * raised as exceptions from Tick.
 */
using System;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.Cts.Process.LeakCheck
{
    #region CTS Leak Check Step 1 (System/M1/M2)

    internal abstract class CtsLeakCheckStepBase : StepBase<CtsParameters>
    {
        public CtsLeakCheckStepBase(CoreBase core, CtsParameters parameters, string id)
            : base(core, parameters, id)
        {

        }
    }


    internal sealed class S01 : CtsLeakCheckStepBase
    {
        #region Non-Read-Only Fields

        /// <summary>
        /// Captured on the first tick after equilibration and kept for the rest of the step, so
        /// every later comparison uses that single baseline.
        /// </summary>
        private double? _EquilibratedSystemPressure;

        #endregion

        #region Read-Only Fields

        private readonly double _EvacDuration;
        private readonly double _EquilibrationDuration;
        private readonly double _EvalDuration;

        #endregion

        #region Constructors

        /// <summary>
        /// Durations are in minutes: 0.05 evacuating (3 s), then 0.3 settling, then 0.5 evaluating,
        /// so the check ends about 0.85 min (51 s) after the timer starts.
        /// </summary>
        public S01(CoreBase core, CtsParameters parameters)
            : base(core, parameters, "1")
        {
            _EvacDuration = 0.05;
            _EquilibrationDuration = 0.3;
            _EvalDuration = 0.5;

        }

        #endregion

        #region Overriden Methods

        protected override bool Start()
        {
            return base.Start();
        }

        protected override void Tick()
        {
            // While valve setting does not succeed, the tick returns before touching the evac
            // valve or reading the pressure.
            if (!SetValvesAndGetSuccess(Belrador.IMS.Enums.EightPortValvePositions.SampleAndM1, TrapValvePositions.M1M2,
                LoopValvePositions.Inline))
                return;

            if (Elapsed.TotalMinutes < _EvacDuration)
            {
                Valves.CtsEvacControlValve = true;
                SetStatus("Evacuating");
            }
            else
            {
                Valves.CtsEvacControlValve = false;

                if (Elapsed.TotalMinutes < _EvacDuration + _EquilibrationDuration)
                {
                    SetStatus("Equilibrating System Pressure");
                }
                else
                {
                    if (!_EquilibratedSystemPressure.HasValue)
                        _EquilibratedSystemPressure = PressureSensors.System.Value;

                    var evalEndTime = _EvacDuration + _EquilibrationDuration + _EvalDuration;

                    if (Elapsed.TotalMinutes < evalEndTime)
                    {
                        SetStatus($"Evaluating System Pressure {Elapsed.TotalMinutes.ToString("N2")} ({evalEndTime.ToString("N2")}) min");
                    }
                    else
                    {
                        // Only a rise counts, because delta is signed. For example, a baseline of
                        // 1.00 and a final reading of 1.30 give 0.30, which is above 0.2 but not
                        // 0.4, so the marginal leak is reported; 1.45 would give the full leak
                        // message.
                        var delta = (PressureSensors.System.Value - _EquilibratedSystemPressure.Value);

                        if (delta > 0.4)
                            throw new Exception("Leak Detected. May be in a pressurizing valve");
                        if (delta > 0.2)
                            throw new Exception("Marginal Leak Detected. May be in a pressurizing valve");

                        SetStatus("Leak Check Passed.");
                        // Stopping the timer ends the step once the pass message is set.
                        StopTimer();
                    }
                }
            }
        }

        #endregion
    }

    #endregion

    #region CTS Leak Check Step 2 (System/M1)

    internal sealed class S02 : CtsLeakCheckStepBase
    {
        #region Non-Read-Only Fields

        private double? _EquilibratedSystemPressure;

        #endregion

        #region Read-Only Fields

        private readonly double _EvacDuration;
        private readonly double _EquilibrationDuration;
        private readonly double _EvalDuration;

        #endregion


        #region Constructors

        public S02(CoreBase core, CtsParameters parameters)
            : base(core, parameters, "2")
        {
            _EvacDuration = 0.05;
            _EquilibrationDuration = 0.3;
            _EvalDuration = 0.5;
        }

        #endregion

        #region Overriden Methods

        protected override bool Start()
        {
            return base.Start();
        }

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(Belrador.IMS.Enums.EightPortValvePositions.SampleAndM1, TrapValvePositions.M1M2,
                LoopValvePositions.Inline))
                return;


            if (Elapsed.TotalMinutes < _EvacDuration)
            {
                Valves.CtsEvacControlValve = true;
                SetStatus("Evacuating");
            }
            else
            {
                Valves.CtsEvacControlValve = false;

                if (Elapsed.TotalMinutes < _EvacDuration + _EquilibrationDuration)
                {
                    SetStatus("Equilibrating System Pressure");
                }
                else
                {
                    if (!_EquilibratedSystemPressure.HasValue)
                        _EquilibratedSystemPressure = PressureSensors.System.Value;

                    var evalEndTime = _EvacDuration + _EquilibrationDuration + _EvalDuration;

                    if (Elapsed.TotalMinutes < evalEndTime)
                    {
                        SetStatus(
                            $"Evaluating System Pressure {Elapsed.TotalMinutes.ToString("N2")} ({evalEndTime.ToString("N2")}) min");
                    }
                    else
                    {
                        // Unlike S01, the absolute difference is tested, so a drop also fails, and
                        // the limit is 0.05: a baseline of 1.00 with a final reading of 0.94
                        // throws. No pass message is set before the timer stops.
                        if (Math.Abs(PressureSensors.System.Value - _EquilibratedSystemPressure.Value) > .05)
                            throw new Exception($"Leak Detected. System: {PressureSensors.System.Value.ToString("N2")}");

                        StopTimer();
                    }
                }
            }
        }

        #endregion
    }
    #endregion
}
