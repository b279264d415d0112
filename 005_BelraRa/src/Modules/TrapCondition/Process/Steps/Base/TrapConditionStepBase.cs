using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.TrapCondition.Process.Parameters;
using Instrument = BelraRa.Models.Instruments.Instrument;

namespace BelraRa.Modules.TrapCondition.Process.Steps.Base
{
    /// <summary>
    /// Base class for various TrapCondition Types.
    /// </summary>
    internal abstract class TrapConditionStepBase :
                     StepBase<Parameters.TrapConditionParameters>
    {
        internal TrapConditionStepBase(CoreBase core,
                                       TrapConditionParameters parameters, string id)
                                        : base(core, parameters, id)
        { }

        /// <summary>
        /// All three valves are switched on each time, so every stage shares the same bake flow
        /// path.
        /// </summary>
        internal void TurnOnValves()
        {
            Valves.M1DesorbIn = true;
            Valves.M2DesorbIn = true;
            Valves.M1BakeOut = true;
        }

        /// <summary>
        /// Fan 1 is turned off before the heater runs at its maximum power of 255, so the fan does
        /// not cool the trap while it bakes.
        /// </summary>
        internal void ControlTrap1(double temperature)
        {
            // Turn off Fan 1
            Fans.Fan1 = false;

            // Set max power level for Heater 1
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(255);

            // Set point for Heater 1
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(temperature);
        }

        /// <summary>
        /// Trap 2 is handled the same way as trap 1: fan off, heater maximum 255, then the
        /// setpoint.
        /// </summary>
        internal void ControlTrap2(double temperature)
        {
            // Turn off Fan 2
            Fans.Fan2 = false;

            // Set max power level for Heater 2
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);

            // Set point for Heater 2
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(temperature);
        }
    }
}
