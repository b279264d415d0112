/*
 * Evacuates the selected sampler's canister for the configured pre-flush time. Each tick before
 * RTEvacPreFlushDuration minutes have elapsed opens the RtCanEvac valve for sampler One or Two and
 * shows progress; the first tick past that time stops the timer. The valve is left open here and
 * closed by S02's Finish.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.RealTimeCalibration.Process.Parameters;
using System;

namespace BelraRa.Modules.RealTimeCalibration.Process.Steps
{
    internal sealed class S01_Vacuum
        : RealTimeCalibrationStepBase
    {
        public S01_Vacuum(CoreBase core, RealTimeCalibrationParameters parameters)
            : base(core, parameters, "S01")
        {
            // Continue is enabled from construction, not only after the vacuum time has run out.
            SetIsContinueEnabled(true);
            CanContinue = true;
        }

        protected override bool Start()
        {
            return base.Start();
        }

        protected override void Tick()
        {
            try
            {
                if (Elapsed.TotalMinutes < Parameters.Configuration.RTEvacPreFlushDuration)
                {
                    if (Parameters.Method.SamplerType == SamplerTypes.One)
                        Valves.RtCanEvac1 = true;
                    else if (Parameters.Method.SamplerType == SamplerTypes.Two)
                        Valves.RtCanEvac2 = true;

                    // With 2.34 min elapsed and a setting of 5, the status reads "Vacuum 2.3 (5)
                    // min".
                    SetStatus($"Vacuum {Elapsed.TotalMinutes.ToString("N1")} " +
                        $"({Parameters.Configuration.RTEvacPreFlushDuration}) min");

                    return;
                }

                StopTimer();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }
    }
}
