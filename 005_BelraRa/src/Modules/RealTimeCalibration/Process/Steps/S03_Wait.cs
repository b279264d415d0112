/*
 * Measures a flow rate from the rise in system pressure over 1.5 minutes. Start records the
 * starting pressure, each tick recomputes the rate from the pressure difference and the elapsed
 * seconds, and Finish copies the last rate into both the parameters and the method, together with
 * the end pressure.
 */
using Belrador.Common.Core;
using Belrador.Common.Modules.StepStatus.Events;
using BelraRa.Infrastructure.Process;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.RealTimeCalibration.Process.Parameters;
using System;

namespace BelraRa.Modules.RealTimeCalibration.Process.Steps
{
    internal sealed class S03_Wait : RealTimeCalibrationStepBase
    {
        private const double S3_DURATION_MINUTES = 1.5;
        /// <summary>
        /// Set in Start; Tick reads .Value, so Start must run before the first tick.
        /// </summary>
        private double? _StartingPsia;
        private double _Flowrate;
        private double _StartingFlowRate;

        public S03_Wait(CoreBase core, RealTimeCalibrationParameters parameters)
            : base(core, parameters, TestStepIds.TS03)
        {
        }

        protected override bool Start()
        {
            _StartingPsia = PressureSensors.System.Value;
            double psid = PressureSensors.System.Value - _StartingPsia.Value;
            // The pressure difference here is zero, because it is taken right after recording the
            // same reading.
            _StartingFlowRate = Math.Round(CalculateFlowRatePerMinute(Elapsed.TotalSeconds, psid, 1400, 14.7), 2);
            return base.Start();
        }

        protected override bool Finish()
        {
            Parameters.CanisterEndPsia = PressureSensors.System.Value;
            Parameters.ActualFlowRate = _Flowrate;
            Parameters.Method.ActualFlowRate = _Flowrate;
            return base.Finish();
        }

        protected override void Tick()
        {
            try
            {
                double psid = PressureSensors.System.Value - _StartingPsia.Value;
                // Rounded to two places; the value from the last tick before StopTimer is the one
                // Finish stores.
                _Flowrate = Math.Round(CalculateFlowRatePerMinute(Elapsed.TotalSeconds, psid, 1400, 14.7), 2);

                if (Elapsed.TotalMinutes < S3_DURATION_MINUTES)
                {
                    SetStatus($"Waiting {Elapsed.TotalMinutes.ToString("N1")} ({S3_DURATION_MINUTES}) min FR: {_Flowrate}");
                    return;
                }
                StopTimer();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }

        /// <summary>
        /// Converts the pressure change to a volume at atmospheric pressure, then scales it to a
        /// per-minute rate. For example, 0.5 psi over 60 s with 1400 and 14.7 gives 0.5 / 14.7 ×
        /// 1400 ≈ 47.62; dividing by 60 and multiplying by 60 leaves about 47.62.
        /// </summary>
        private double CalculateFlowRatePerMinute(double durationInSeconds, double psid, double totalVolume, double atmosphericPsia)
        {
            double ratioOfPressure = psid / atmosphericPsia;
            double volumeDifference = ratioOfPressure * totalVolume;
            return (volumeDifference / durationInSeconds) * 60;
        }
    }
}
