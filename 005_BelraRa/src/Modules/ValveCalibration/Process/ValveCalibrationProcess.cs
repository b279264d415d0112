/*
 * Runs the full valve calibration as a fixed sequence of steps, each executed through PerformWork,
 * and stops at the first step that fails. The trap valve is calibrated with one of two step sets
 * chosen by the configured E7200 type, and the loop valve is calibrated afterwards only when the
 * configuration has one. Before each stall or flow measurement, an S00MoveValve step sets the
 * measured valve to the other position. Calibration values are gathered in the
 * ValvesCalibrationViewModel held here, and idle setpoints are applied after the steps whether or
 * not one failed.
 */
using System;
using Belrador.Common.Modules.Process;
using BelraRa.Infrastructure.Events;
using Prism.Events;
using BelraRa.Models.Core.Base;
using BelraRa.Infrastructure.Enums;
using Belrador.Logging;
using BelraRa.Models.Core;
using Belrador.Common.Modules.Timers;
using BelraRa.Modules.ValveCalibration.Process.Parameters;
using BelraRa.Modules.ValveCalibration.Process.Steps;
using Belrador.Common.Data;
using BelraRa.Modules.ValveCalibration.ViewModels;
using BelraRa.Modules.ValveCalibration.Process.Steps.TrapValve;
using BelraRa.Modules.ValveCalibration.Process.Steps.MoveValve;
using BelraRa.Modules.ValveCalibration.Process.Steps.LoopValve;
using BelraRa.Modules.ValveCalibration.Process.Steps.TenTwoTrapValve;

namespace BelraRa.Modules.ValveCalibration.Process
{
    internal sealed class ValveCalibrationProcess : ProcessBase
    {
        /// <summary>
        /// Creates the view model once and loads its default file, so calibration values start from
        /// that file's contents.
        /// </summary>
        internal ValveCalibrationProcess(IEventAggregator eventAggregator, BelraRa.Models.Core.Core core)
            : base(eventAggregator)
        {
            _Core = core;
            ValvesCalibrationViewModel = new ValvesCalibrationViewModel(eventAggregator);
            ValvesCalibrationViewModel.LoadDefaultFile();
        }

        #region Properties
        public ValvesCalibrationViewModel ValvesCalibrationViewModel { get; }
        #endregion

        private readonly BelraRa.Models.Core.Core _Core;

        #region Overrides
        /// <summary>
        /// Clears the status text only on success, leaving the last message visible after a
        /// cancellation or failure, then runs the parameterless CleanUp.
        /// </summary>
        private void CleanUp(bool isCancelled)
        {

            if (!isCancelled)
            {
                SetStatus(String.Empty);
            }

            CleanUp();
        }
        #endregion

        /// <summary>
        /// Increments each listed calibration value and the movement-attempt count by one; e.g. a
        /// TrapTargetOff of 10 becomes 11.
        /// </summary>
        private void TestValvesCalibration()
        {
            ValvesCalibrationViewModel.LoopLowerFlowVoltage++;
            ValvesCalibrationViewModel.LoopLowerOffVoltage++;
            ValvesCalibrationViewModel.LoopLowerStallVoltage++;
            ValvesCalibrationViewModel.LoopTargetFlush++;
            ValvesCalibrationViewModel.LoopTargetInline++;
            ValvesCalibrationViewModel.LoopTargetOff++;
            ValvesCalibrationViewModel.LoopUpperFlowVoltage++;
            ValvesCalibrationViewModel.LoopUpperOffVoltage++;
            ValvesCalibrationViewModel.LoopUpperStallVoltage++;
            ValvesCalibrationViewModel.TrapLowerFlowVoltage++;
            ValvesCalibrationViewModel.TrapLowerOffVoltage++;
            ValvesCalibrationViewModel.TrapLowerStallVoltage++;
            ValvesCalibrationViewModel.TrapTargetM1M2++;
            ValvesCalibrationViewModel.TrapTargetM2M3++;
            ValvesCalibrationViewModel.TrapTargetOff++;
            ValvesCalibrationViewModel.TrapUpperFlowVoltage++;
            ValvesCalibrationViewModel.TrapUpperOffVoltage++;
            ValvesCalibrationViewModel.TrapUpperStallVoltage++;
            ValvesCalibrationViewModel.ValveMovementAttempts++;
        }


        /// <summary>
        /// Returns true when the sequence was cancelled or a step failed, and false when every step
        /// ran to completion.
        /// </summary>
        protected override bool PerformProcess(object obj)
        {
            bool isCancelled = false;

            // IsValid as shown always returns true; if it ever returned false, this early return
            // would skip CleanUp and IdleSetpoints below.
            if (!IsValid())
            {
                isCancelled = true;
                return isCancelled;
            }

            // Steps receive a shallow clone of the configuration model, the status publisher and
            // this process's view model.
            var Parameters = new ProcessParameters
                (
                    _Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(),
                    ProcessStatusPublisher,
                    ValvesCalibrationViewModel
                );

            SetStatus("Starting Valve Calibration");

            // The E7200 type picks the trap step classes; both branches run the same order of
            // moves and measurements.
            if (Parameters.Configuration.E7200Value.Equals(E7200Types.Is7200CtsC117))
            {
                // Each call is gated on isCancelled, so after the first PerformWork that returns
                // false, every later step is skipped, including the loop valve steps.
                if(!isCancelled)
                    if (!PerformWork(new S00MoveValve(_Core, Parameters, TrapValvePositions.M2M3, LoopValvePositions.Inline)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S01TenTwoM1M2Stall(_Core, Parameters)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S00MoveValve(_Core, Parameters, TrapValvePositions.M2M3, LoopValvePositions.Inline)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S02TenTwoM1M2Flow(_Core, Parameters)))
                        isCancelled = true;

                // The M2M3 measurements start from M1M2, the reverse of the M1M2 measurements
                // above.
                if (!isCancelled)
                    if (!PerformWork(new S00MoveValve(_Core, Parameters, TrapValvePositions.M1M2, LoopValvePositions.Inline)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S03TenTwoM2M3Stall(_Core, Parameters)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S00MoveValve(_Core, Parameters, TrapValvePositions.M1M2, LoopValvePositions.Inline)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S04TenTwoM2M3Flow(_Core, Parameters)))
                        isCancelled = true;
            }
            else
            {
                if (!isCancelled)
                    if (!PerformWork(new S00MoveValve(_Core, Parameters, TrapValvePositions.M2M3, LoopValvePositions.Inline)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S01M1M2Stall(_Core, Parameters)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S00MoveValve(_Core, Parameters, TrapValvePositions.M2M3, LoopValvePositions.Inline)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S02M1M2Flow(_Core, Parameters)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S00MoveValve(_Core, Parameters, TrapValvePositions.M1M2, LoopValvePositions.Inline)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S03M2M3Stall(_Core, Parameters)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S00MoveValve(_Core, Parameters, TrapValvePositions.M1M2, LoopValvePositions.Inline)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S04M2M3Flow(_Core, Parameters)))
                        isCancelled = true;
            }

            // This check reads the live ConfigurationViewModel rather than the clone in
            // Parameters.
            if (_Core.ConfigurationViewModel.HasLoopValve)
            {
                // The loop steps keep the trap at M1M2; the loop is set to Flush before the Inline
                // measurements and to Inline before the Flush measurements.
                if (!isCancelled)
                    if (!PerformWork(new S00MoveValve(_Core, Parameters, TrapValvePositions.M1M2, LoopValvePositions.Flush)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S01InlineStall(_Core, Parameters)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S00MoveValve(_Core, Parameters, TrapValvePositions.M1M2, LoopValvePositions.Flush)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S02InlineFlow(_Core, Parameters)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S00MoveValve(_Core, Parameters, TrapValvePositions.M1M2, LoopValvePositions.Inline)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S03FlushStall(_Core, Parameters)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S00MoveValve(_Core, Parameters, TrapValvePositions.M1M2, LoopValvePositions.Inline)))
                        isCancelled = true;

                if (!isCancelled)
                    if (!PerformWork(new S04FlushFlow(_Core, Parameters)))
                        isCancelled = true;
            }

            // Clean-up and idle setpoints run on success and on failure alike.
            CleanUp(isCancelled);
            _Core.IdleSetpoints();
            return isCancelled;
        }

        #region Helpers

        /// <summary>
        /// Has no checks as written and always allows the run.
        /// </summary>
        private bool IsValid()
        {
            return true;
        }

        #endregion
    }
}
