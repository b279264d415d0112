/*
 * Runs the M1 forward bake-out of the morning sequence for four minutes. Start opens the GC split
 * valve. Each tick first retries the eight-port, trap and loop valve positions and does nothing
 * else until they are set. It then holds trap 1 at its bake-out temperature and trap 2 at 30,
 * drives the bulkheads and rotaries to their bake-out setpoints, and applies the bake-out valve
 * pattern. After four minutes it closes that pattern and stops, and Finish turns off all valves.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.MorningSystem.Process.Parameters;
using BelraRa.Modules.MorningSystem.Process.Steps.Base;

namespace BelraRa.Modules.MorningSystem.Process.Steps
{
    internal sealed class S03 : MorningSystemStepBase
    {
        #region Fields-Constants

        /// <summary>
        /// Length of the bake-out in minutes, compared with Elapsed.TotalMinutes on each tick.
        /// </summary>
        private const double S3_DURATION_MINUTES = 4;

        #endregion Fields-Constants

        #region Constructors

        public S03(CoreBase core, MorningSystemParameters parameters)
            : base(core, parameters, "S03")
        {
        }
        #endregion Constructors

        #region Methods
        protected override bool Finish()
        {
            Valves.TurnOffAllValves();
            return base.Finish();
        }
        protected override bool Start()
        {

            Valves.GCSplitValve = true;

            return base.Start();
        }

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Position10, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;

            // Both traps are held within 3 either side of their target, with a heater limit of 127
            // when heating. Trap 2's target is fixed at 30 instead of being taken from
            // Temperatures.
            ControlHeater1(Parameters.Temperatures.BakeOutTrap1, 127, 3, 3);
            ControlHeater2(30 , 127, 3, 3);

            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Parameters.Temperatures.BakeOutM1BulkHead);

            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Parameters.Temperatures.BakeOutM2BulkHead);

            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Parameters.Temperatures.BakeOutFrontRotary);

            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Parameters.Temperatures.BakeOutBackRotary);

            if (Elapsed.TotalMinutes < S3_DURATION_MINUTES)
            {
                StartM1BakeOut();
                SetStatusByMinutes("M1 Forward Bake Out", Elapsed.TotalMinutes, S3_DURATION_MINUTES);
            }
            else
            {
                StopM1BakeOut();
                StopTimer();
            }
        }

        /// <summary>
        /// Opens M2DesorbIn and CtsEvacControlValve while keeping M1BakeOut and M1DesorbIn closed.
        /// The pattern is set again on every tick of the four minutes.
        /// </summary>
        private void StartM1BakeOut()
        {
            Valves.M1BakeOut = false;
            Valves.M1DesorbIn = false;
            Valves.M2DesorbIn = true;
            Valves.CtsEvacControlValve = true;
        }

        /// <summary>
        /// Closes the four valves that StartM1BakeOut sets, before the timer stops; Finish then
        /// turns off every valve.
        /// </summary>
        private void StopM1BakeOut()
        {
            Valves.M1BakeOut = false;
            Valves.M1DesorbIn = false;
            Valves.M2DesorbIn = false;
            Valves.CtsEvacControlValve = false;
        }

        #endregion Methods
    }
}
