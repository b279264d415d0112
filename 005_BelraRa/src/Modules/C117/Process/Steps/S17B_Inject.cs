/*
 * Desorbs Trap2 into the GC. It waits until Trap2 reads at least 50, then stamps the sequence
 * item's InjectTime, starts the GC and times the injection from that stamp. Once InjectionDuration
 * minutes have passed since InjectTime, it stops the GC and the timer. The timeout is
 * InjectionDuration plus five minutes, with a floor of five, and a timeout raises an error. Finish
 * stops the GC and switches off all valves.
 */
namespace BelraRa.Modules.C117.Process.Steps
{
    using Belrador.Common.Data;
    using System;
    using BelraRa.Infrastructure.Enums;
    using BelraRa.Modules.C117.Process.Parameters;
    using BelraRa.Models.Core.Base;
    using Belrador.IMS.Enums;

    internal sealed class S17B_Inject : C117StepBase
    {
        public S17B_Inject(CoreBase core, C117Parameters parameters) : base(core, parameters, stepId: "17B")
        {
            GroupId = "17";
            Description = "M2 & Ultra Lights Injection";
            // Example: an InjectionDuration of 2.5 gives a timeout of 7.5 minutes.
            TimeOutMinutes = Math.Round(Method.InjectionDuration + 5, 2);
            // A zero or negative duration would give less than five minutes. For example, -1 gives
            // 4, which is raised to 5.
            if (TimeOutMinutes < 5) TimeOutMinutes = 5;
        }

        protected override void UpdateCSVStepValues()
        {
            //Valve maniform position	Time Out Duration	GC Start	Trap2	C2F	C2Divert	
            UpdateCSV_IMSValvePositions((EightPortValvePositions)10, TrapValvePositions.M2M3, LoopValvePositions.Inline);
            UpdateCSVItem("Time Out Duration", "InjectionDuration");
            UpdateCSVItem("Time Out Duration", "duration + 5");
            UpdateCSVItem("GC Start", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("Trap2", $"{SharedControllerStates.Desorb}");
            
            UpdateCSVItem("C2Divert", ConvertTrueFalseToOnOff(false));
        }

        protected override bool Finish()
        {
            StopGC();
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            base.OnTimeOut();
            // The base timeout handling runs first; then an error is set with the flag true.
            SetError("Injection Time Out", true);
        }

        protected override void Tick()
        {
            Valves.C2FCarrier = Method.IsC2CC2FBakeEnabled;//on after transfer
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Position10, TrapValvePositions.M2M3, LoopValvePositions.Inline))
                return;

            ControlAllTraps();
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2M2InjectTemperature);

            //wait until trap 2 is hot then start GC cycle
            if (!Parameters.SequenceItem.InjectTime.HasValue && Instrument.Instrument7200.TemperatureZones.Trap2.Value < 50)
            {
                // Shown only while InjectTime has not been set and Trap2 is still below 50.
                SetStatus("Waiting on M2 > 50 C");
            }
            else
            {
                // InjectTime is set once and kept on the sequence item. Later ticks, or an
                // InjectTime that already has a value, skip the temperature wait and keep
                // measuring from the first stamp.
                if (!Parameters.SequenceItem.InjectTime.HasValue) Parameters.SequenceItem.InjectTime = DateTime.Now;

                //Start GC cycle
                StartGC();

                // The injection time is measured in wall-clock minutes from InjectTime, not from
                // the step's Elapsed. For example, a stamp 1.2 minutes ago with a duration of 2
                // shows 1.2 of 2.
                double injectionTime = DateTime.Now.Subtract(Parameters.SequenceItem.InjectTime.Value).TotalMinutes;

                // StartGC is called on every tick in this branch, until the duration check ends
                // the step.
                if (injectionTime < Method.InjectionDuration)
                    SetStatusByMinutes("Desorbing - Starting GC", injectionTime, Method.InjectionDuration);
                else
                {
                    // The GC is stopped here and again in Finish.
                    StopGC();
                    StopTimer();
                }
            }
        }

        protected override void ControlC2FTrap()
        {
            Fans.C2FFan = false;
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(200);
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(Method.C2FInjectionTemperature);
        }

        protected override void ControlC2Trap()
        {
            Fans.C2TrapFan = false;
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(25);
        }

        protected override void ControlTrap1()
        {
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(25);
        }

        protected override void ControlTrap2()
        {
            Fans.Fan2 = false;
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
            // This step heats Trap2 to its desorb temperature, the value that the step after
            // preheat moves to.
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Method.Trap2DesorbTemperature);
        }
        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, (byte)PreReachTemperature, (int)EnableAndDisable.On, (int)ControlState.Other);
        }
    }
}
