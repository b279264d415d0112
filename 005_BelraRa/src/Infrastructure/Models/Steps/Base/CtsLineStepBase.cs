/*
 * Shared helpers for the CTS line steps, which drive valves, fans and the two trap heaters through
 * the Valves, Fans, PressureSensors, Configuration and Instrument members inherited from
 * MainStepBase. Derived steps call these from their own step logic. IsEvacuatingReservoir switches
 * the reservoir evacuation valve from the current pressure. StartFlow and StopFlow set the two
 * isolation valves. ControlHeater1 and ControlHeater2 set a trap's heater limit and fan from one
 * temperature reading. Each helper acts on the values read at the moment of the call, so any
 * control loop comes from calling them again.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Methods.Interfaces;
using BelraRa.Models.Core.Base;
using Belrador.MVVM.Events;

namespace BelraRa.Infrastructure.Models.Steps.Base
{
    /// <summary>
    /// TofParameters must derive from CtsLineParameters&lt;TofMethod&gt;, tying the parameter type
    /// to the same method type the base step uses.
    /// </summary>
    internal abstract class CtsLineStepBase<TofParameters, TofMethod> : MainStepBase<TofParameters, TofMethod>
        where TofParameters : CtsLineParameters<TofMethod>
    {
        internal CtsLineStepBase(CoreBase core, TofParameters parameters, string id) : base(core, parameters, id) { }

        /// <summary>
        /// Returns true and opens CtsEvacReservoir while reservoir pressure is strictly above
        /// ReservoirCutoff. Otherwise it closes the valve and returns false, so a reading equal to
        /// the cutoff counts as done. suppressStatus only skips the status text; the valve is
        /// switched either way.
        /// </summary>
        protected bool IsEvacuatingReservoir(bool suppressStatus = false)
        {
            if (PressureSensors.Reservoir.Value > Configuration.ReservoirCutoff)
            {
                if (!suppressStatus) SetStatus($"Evacuating Reservoir {PressureSensors.Reservoir.Value.ToString("N2")} ({Configuration.ReservoirCutoff.ToString("N2")})");

                Valves.CtsEvacReservoir = true;
                return true;
            }
            else
            {
                Valves.CtsEvacReservoir = false;
                return false;
            }
        }

        /// <summary>
        /// The pump isolation valve is closed in both StartFlow and StopFlow; only the reservoir
        /// isolation valve differs between them.
        /// </summary>
        protected void StartFlow()
        {
            Valves.CtsResIsoValve = true;
            Valves.CtsPumpIsoValve = false;
        }

        protected void StopFlow()
        {
            Valves.CtsResIsoValve = false;
            Valves.CtsPumpIsoValve = false;
        }

        protected void TurnOffAllFans()
        {
            Fans.Fan1 = false;
            Fans.Fan2 = false;
            Fans.C2TrapFan = false;
            Fans.C2FFan = false;
            Fans.WaterTrapFan = false;
        }

        /// <summary>
        /// Only reads the stream select valve position and is true at Position10; nothing is moved.
        /// </summary>
        protected bool KeepStreamSelectAt2Dot5 => Instrument.Instrument7200.RotaryValveController.StreamSelectValvePosition == EightPortValvePositions.Position10;

        /// <summary>
        /// The target window is setpoint minus min_offset to setpoint plus max_offset, and with the
        /// defaults it lies below the setpoint. For example, setpoint 100 gives min 97 and max 99.
        /// A reading of 101 drops the heater max to 0 and turns Fan1 on. A reading of 96 restores
        /// heater max 25 with the fan off.
        /// </summary>
        protected void ControlHeater1(double setpoint, byte heatermax = 25, int min_offset = 3, int max_offset = -1)
        {
            // The setpoint is written on every call, so it is current even in the in-range branch,
            // which only touches the fan.
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(setpoint);

            double min = setpoint - min_offset;
            double max = setpoint + max_offset;

            // inside desired range
            if (min <= Instrument.Instrument7200.TemperatureZones.Trap1.Value &&
                Instrument.Instrument7200.TemperatureZones.Trap1.Value <= max)
            {
                Fans.Fan1 = false;
            }
            // temp above setpoint
            else if (max < Instrument.Instrument7200.TemperatureZones.Trap1.Value)
            {
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(setpoint);

                // With max 99, a reading of 99.5 gives 0.5 and leaves the fan off. A reading of
                // 100 gives exactly 1 and turns it on.
                double degreesAboveSetpoint = Instrument.Instrument7200.TemperatureZones.Trap1.Value - max;
                if (degreesAboveSetpoint >= 1)
                    Fans.Fan1 = true;
                else
                    Fans.Fan1 = false;

            }
            // temp below setpoint
            else if (min > Instrument.Instrument7200.TemperatureZones.Trap1.Value)
            {
                Fans.Fan1 = false;
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(heatermax);
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(setpoint);
            }
            else
            {
                // Reached only when the reading is NaN, because every comparison with NaN is
                // false.
                System.Diagnostics.Debug.WriteLine("Unhandled");
            }
        }

        /// <summary>
        /// Same logic as ControlHeater1, applied to Trap2 and Fan2.
        /// </summary>
        protected void ControlHeater2(double setpoint, byte heatermax = 25, int min_offset = 3, int max_offset = -1)
        {
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(setpoint);

            double min = setpoint - min_offset;
            double max = setpoint + max_offset;

            // inside desired range
            if (min <= Instrument.Instrument7200.TemperatureZones.Trap2.Value &&
                Instrument.Instrument7200.TemperatureZones.Trap2.Value <= max)
            {
                Fans.Fan2 = false;
            }
            // temp above setpoint
            else if (max < Instrument.Instrument7200.TemperatureZones.Trap2.Value)
            {
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(setpoint);

                double degreesAboveSetpoint = Instrument.Instrument7200.TemperatureZones.Trap2.Value - max;
                // Here the fan needs more than 1 degree above max, so exactly 1 degree leaves Fan2
                // off.
                if (degreesAboveSetpoint > 1)
                    Fans.Fan2 = true;
                else
                    Fans.Fan2 = false;

            }
            // temp below setpoint
            else if (min > Instrument.Instrument7200.TemperatureZones.Trap2.Value)
            {
                Fans.Fan2 = false;
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(heatermax);
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(setpoint);
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("Unhandled");
            }
        }
    }
}
