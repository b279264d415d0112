/*
 * First step of a leak check, run once before any item: it holds the valves at closed, M1M2 and
 * inline and pumps the system down, ending the step once pressure is at or below 4.0 psia.
 */
#region Includes

using System;
using BelraRa.Models.Core.Base;

using BelraRa.Modules.LeakCheck.Process.Parameters;
using BelraRa.Infrastructure.Enums;

#endregion Includes

namespace BelraRa.Modules.LeakCheck.Process.Steps
{
    internal sealed class S00_LeakCheck : LeakCheckStepBase
    {
        #region Constructors

        public S00_LeakCheck(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, "1")
        { }

        #endregion Constructors

        #region Methods

        #region Tick

        protected override void Tick()
        {
            try
            {
                // If the valves are not yet in place, the tick returns and the same check repeats
                // on the next tick.
                if (!SetValvesAndGetSuccess(
                    Belrador.IMS.Enums.EightPortValvePositions.Closed,
                    TrapValvePositions.M1M2,
                    LoopValvePositions.Inline))
                    return;

                if (IsVacuuming(4.0))
                    return;

                StopTimer();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }

        #endregion Tick

        #region IsVacuuming

        /// <summary>
        /// Returns true while pressure is above psia, keeping the vacuum on. For example, 5.30
        /// against 4.0 keeps pumping, while 3.90 closes the vacuum valves and lets Tick stop the
        /// timer.
        /// </summary>
        private bool IsVacuuming(double psia)
        {
            if (PressureSensors.System.Value > psia)
            {
                SetStatus("Initial Vacuum " +
                          $"{PressureSensors.System.Value.ToString("N2")} ({psia.ToString("N2")}) Psia");

                StartVacuum();
                return true;
            }

            StopVacuum();
            return false;
        }

        #endregion IsVacuuming

        #endregion Methods
    }
}
