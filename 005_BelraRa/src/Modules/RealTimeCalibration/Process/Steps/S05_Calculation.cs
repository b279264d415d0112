/*
 * Turns the two pressure readings and the fill duration into a flow rate and a time to fill, then
 * stores them under the calibrated sampler. One tick runs the three updates in order, because time
 * to fill is derived from the flow rate just computed. It then reports completion and stops the
 * timer; any exception goes to SetError instead.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.RealTimeCalibration.Process.Parameters;
using System;

namespace BelraRa.Modules.RealTimeCalibration.Process.Steps
{
    internal sealed class S05_Calculation
        : RealTimeCalibrationStepBase
    {
        private const double FULL_VACUUM_INHG = 29.92;
        private const double CANISTER_VOLUME = 1400;
        private const double HOUR_IN_MINUTES = 60;

        public S05_Calculation(CoreBase core, RealTimeCalibrationParameters parameters)
            : base(core, parameters, "S06")
        {
        }

        protected override void Tick()
        {
            try
            {
                UpdateFlowRate();
                UpdateTimeToFill();
                UpdateSamplerData();

                SetStatus("Calibration complete.");
                StopTimer();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }            
        }

        private void UpdateSamplerData()
        {
            // Only sampler One or Two has slots; for other types the results stay only in FlowRate
            // and TimeToFill.
            if (Parameters.Method.SamplerType == SamplerTypes.One)
            {
                Parameters.Method.Sampler1FlowRate = Parameters.Method.FlowRate;
                Parameters.Method.Sampler1LastUpdated = DateTime.Now;
                Parameters.Method.Sampler1TimeToFill = Parameters.Method.TimeToFill;
            }
            else if (Parameters.Method.SamplerType == SamplerTypes.Two)
            {
                Parameters.Method.Sampler2FlowRate = Parameters.Method.FlowRate;
                Parameters.Method.Sampler2LastUpdated = DateTime.Now;
                Parameters.Method.Sampler2TimeToFill = Parameters.Method.TimeToFill;
            }
        }

        private void UpdateFlowRate()
        {
            //canister volume * pressureDiff / full vacuum (29.92 inHg) / (EndTime-StartTime)
            var pressureDiff = Math.Abs(Parameters.Method.FinalPressure - Parameters.Method.InitialPressure);
            // Example: initial 25 and final 5 give a difference of 20 (Math.Abs makes the order
            // irrelevant) and a ratio of 20 / 29.92 = 0.668 after rounding to three places.
            var pressureRatio = Math.Round(pressureDiff / FULL_VACUUM_INHG, 3);
            // Throws InvalidOperationException if either time is null, which the catch in Tick
            // turns into an error.
            var duration = Math.Round((Parameters.EndTime - Parameters.StartTime).Value.TotalMinutes, 2);

            // Continuing the example over 10.00 minutes gives 1400 × 0.668 / 10 = 93.52; a
            // duration that rounds to 0 yields Infinity, or NaN when the ratio is also 0.
            Parameters.Method.FlowRate = Math.Round(CANISTER_VOLUME * pressureRatio / duration, 2);
        }

        /// <summary>
        /// With a flow rate of 93.52 this gives 1400 / 93.52 = 14.97, so it must run after
        /// UpdateFlowRate in the same tick.
        /// </summary>
        private void UpdateTimeToFill()
        {
            // canister volume / flow rate
            Parameters.Method.TimeToFill = Math.Round(CANISTER_VOLUME / Parameters.Method.FlowRate, 2);
        }
    }
}
