/*
 * Step 13G transfers from the water trap to C2F, with the water trap and C2 trap held at their
 * desorb settings. Start and Finish handle the C2 trap setpoint alias the same way as step 13F.
 * The step length depends on C2FExtraPurgeDuration. When it is zero, the three-way valve is opened
 * and the step runs for WaterTrapToC2FTransferDuration. Otherwise the three-way valve is closed,
 * C2FCarrier is opened, and the extra-purge duration sets the length. The loop valve is Inline
 * here, unlike the Off position used in 13F and 13H.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S13G_WT2C2FTransfer : C2StepBase
    {
        public S13G_WT2C2FTransfer(CoreBase core, C2Parameters parameters) : base(core, parameters, "13G")
        {
            this.Description = "WT to C2F Transfer";
        }
        protected override void UpdateCSVStepValues()
        {
            this.UpdateCSVItem("Duration", "WaterTrapToC2FTransferDuration");
            this.UpdateCSVItem("WtToC2F3Way", this.ConvertTrueFalseToOnOff(true));
        }
        protected override bool Finish()
        {
            this.RecordEndOfStepData();
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.DisableSetpointAlias();
            // Finish uses Valves.TurnOffAllValves rather than the TurnOffAllValves(false, false)
            // call used in 13F and 13H.
            this.Valves.TurnOffAllValves();
            return base.Finish();
        }
        protected override bool Start()
        {
            // control these temps with inverted setpoint
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.EnableSetpointAlias();
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpointAlias(this.Method.C2DesorbTemperature);

            return base.Start();
        }
        /// <summary>
        /// The valve choice is made before SetValvesAndGetSuccess, so it is applied on every tick,
        /// including ticks where the valve move has not yet succeeded.
        /// </summary>
        protected override void Tick()
        {
            // A zero value selects the direct transfer path. Any other value, including a negative
            // one, selects the carrier purge path.
            if (this.Method.C2FExtraPurgeDuration == 0)
            {
                this.Valves.WtToC2F3Way = true;
            }
            else
            {
                this.Valves.WtToC2F3Way = false;
                this.Valves.C2FCarrier = true;
            }
            if (!this.SetValvesAndGetSuccess(EightPortValvePositions.Position10, TrapValvePositions.M2M3, LoopValvePositions.Inline))
                return;
            this.ControlAllTraps();
            if (this.Method.C2FExtraPurgeDuration == 0)
            {
                // For example, with a transfer duration of 2, status is shown until 2 elapsed
                // minutes, and the next tick falls through to StopTimer.
                if (this.Elapsed.TotalMinutes < this.Method.WaterTrapToC2FTransferDuration)
                {
                    this.SetStatusByMinutes("WT to C2F Transfer", this.Elapsed.TotalMinutes, this.Method.WaterTrapToC2FTransferDuration);
                    return;
                }
            }
            else
            {
                // The extra-purge value is compared against Elapsed.TotalMinutes, the same unit
                // used for the transfer duration above.
                var c2fExtraSeconds = this.Method.C2FExtraPurgeDuration;
                if (this.Elapsed.TotalMinutes < c2fExtraSeconds)
                {
                    this.SetStatusByMinutes("C2F Extra Purge", this.Elapsed.TotalMinutes, c2fExtraSeconds);
                    return;
                }
            }
            // Reached only after whichever duration applies has run out.
            this.StopTimer();
        }
        protected override void ControlC2FTrap()
        {
            this.ControlC2F(this.Method.C2FTrappingTemperature, 25, 3);
        }
        protected override void ControlWaterTrap()
        {
            this.Instrument.Instrument7200.Fans.WaterTrapFan = false;
            this.Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint(this.Method.WaterTrapDesorbTemperature);
        }
        protected override void ControlC2Trap()
        {
            this.Fans.C2TrapFan = false;
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(200);
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(this.Method.C2DesorbTemperature + 2);
        }

        protected override void ControlTrap1()
        {
            this.Fans.Fan1 = false;
            this.Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(this.Method.Trap1DesorbTemperature);
        }

        protected override void ControlTrap2()
        {
            this.ControlHeater2(this.Method.Trap2M1M2Temperature - 10, 25, -3);
        }


    }
}
