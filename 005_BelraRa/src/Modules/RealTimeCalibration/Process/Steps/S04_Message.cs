/*
 * Compares the measured flow rate with the method's calculated rate and tells the operator how to
 * adjust. If the method validates the rate, the timer stops. Otherwise each tick shows a status
 * asking to turn right to lower a high rate or left to raise a low one, with a turn count from
 * CalculateNumberOfTurns. Apart from validation, the step waits for Skip, which stops the timer.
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
    internal sealed class S04_Message : RealTimeCalibrationStepBase
    {
        public S04_Message(CoreBase core, RealTimeCalibrationParameters parameters) : base(core, parameters, TestStepIds.TS03)
        {
        }

        protected override bool Start()
        {
            return base.Start();
        }

        protected override bool Skip()
        {
            StopTimer();
            return base.Skip();
        }

        protected override void Tick()
        {
            try
            {
                // Validation is left to the method; when it accepts the rate, no adjustment
                // message is shown.
                if (Parameters.Method.ValidateProcessFlowRate(Parameters.ActualFlowRate))
                {
                    StopTimer(); // Success!
                    return;
                }

                // A rate equal to the calculated one that validation still rejects falls through
                // to the LEFT message.
                if (Parameters.ActualFlowRate > Parameters.Method.CalculatedFlowRate)
                {
                    SetStatus($"{Parameters.ActualFlowRate}({Parameters.Method.CalculatedFlowRate}). " +
                        $"Turn RIGHT by {CalculateNumberOfTurns()} to decrease flow rate . " +
                        "When finished, press next to continue.");
                    return;
                }

                SetStatus($"{Parameters.ActualFlowRate}({Parameters.Method.CalculatedFlowRate}). " +
                    $"Turn LEFT by {CalculateNumberOfTurns()} to increase flow rate . " +
                    "When finished, press next to continue.");
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }
        /// <summary>
        /// A difference under 2 returns a fixed sixth-turn message. Otherwise it gives one turn per
        /// 7 (only above 10), a half turn per 4 (only above 4) and a quarter turn per 2 (only above
        /// 2). For example, 17 gives 2 full turns leaving 3, then 0.25, for 2.25 turns; 9 gives two
        /// half turns, 1 turn, leaving 1.
        /// </summary>
        private string CalculateNumberOfTurns()
        {
            double difference = Math.Abs(Parameters.ActualFlowRate - Parameters.Method.CalculatedFlowRate);

            if (difference < 2)
            {
                return "sixth turn (one hexagonal side)";
            }

            double numberOfTurns = 0;
            if (difference > 10)
            {
                var fullTurns = (int)(difference / 7);
                numberOfTurns += fullTurns;
                difference = difference - (fullTurns * 7);
            }
            if (difference > 4)
            {
                double m_1DTurn = (int)(difference / 4);
                m_1DTurn = m_1DTurn * 0.5;
                numberOfTurns += m_1DTurn;
                difference = difference - (m_1DTurn * 4);
            }
            if (difference > 2)
            {
                double m_2DTurn = (int)(difference / 2);
                m_2DTurn = m_2DTurn * 0.25;
                // Any remainder below 2 after this part is dropped from the count.
                numberOfTurns += m_2DTurn;
            }
            return $"{numberOfTurns} turns";
        }
    }
}
