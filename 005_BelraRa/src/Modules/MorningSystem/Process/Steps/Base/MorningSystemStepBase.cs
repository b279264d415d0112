/*
 * Gives the MorningSystem steps shared fan and trap-heater control. ControlHeater1 runs a band
 * controller on trap 1 with Fan1, and ControlHeater2 runs the same controller on trap 2 with Fan2.
 * Each call sends the setpoint and leaves things alone inside a band around it. Above the band it
 * cuts the heater limit to 0 and cools with the fan; below the band it turns the fan off and
 * restores the heater limit. S03 calls both on each tick, so each trap keeps tracking its
 * setpoint.
 */
using System;
using System.Diagnostics;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.MorningSystem.Process.Parameters;

namespace BelraRa.Modules.MorningSystem.Process.Steps.Base
{
    internal abstract class MorningSystemStepBase : StepBase<MorningSystemParameters>
    {
        #region Constructors

        internal MorningSystemStepBase(CoreBase core, MorningSystemParameters parameters, String name)
            : base(core, parameters, name)
        {
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Switches off the five named fans.
        /// </summary>
        protected void TurnOffAllFans()
        {
            Fans.Fan1 = false;
            Fans.Fan2 = false;
            Fans.C2TrapFan = false;
            Fans.C2FFan = false;
            Fans.WaterTrapFan = false;
        }

        /// <summary>
        /// The band runs from setpoint - min_offset to setpoint + max_offset, inclusive. Example
        /// with setpoint 100 and both offsets 3: a reading of 97 to 103 only turns Fan1 off and
        /// leaves the heater limit as it is. A reading of 105 sets the limit to 0 and turns Fan1
        /// on, because it is 2 over. A reading of 103.5 sets the limit to 0 but leaves Fan1 off,
        /// because it is only 0.5 over. A reading of 95 turns Fan1 off and sets the limit to
        /// heatermax.
        /// </summary>
        protected void ControlHeater1(double setpoint, Byte heatermax, int min_offset, int max_offset)
        {

            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(setpoint);

            Double minSpOffset = setpoint - min_offset;
            Double maxSpOffset = setpoint + max_offset;

            // The final Debug branch is reached only when all three comparisons fail, as with a
            // NaN reading.
            if (Instrument.Instrument7200.TemperatureZones.Trap1.Value >= minSpOffset && Instrument.Instrument7200.TemperatureZones.Trap1.Value <= maxSpOffset)
            {
                Fans.Fan1 = false;
            }
            else if (maxSpOffset < Instrument.Instrument7200.TemperatureZones.Trap1.Value)
            {
                //-- if we're too high turn off the heater and turn on the fan

                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(setpoint);

                var value = Instrument.Instrument7200.TemperatureZones.Trap1.Value - maxSpOffset;

                // Fan1 turns on at 1 or more above the band; ControlHeater2 needs more than 1.
                if (value >= 1)
                    Fans.Fan1 = true;
                else
                    Fans.Fan1 = false;

            }
            else if (minSpOffset > Instrument.Instrument7200.TemperatureZones.Trap1.Value)
            {
                //-- if we're too low turn off the fan and turn on the heater

                // trigger heater
                Fans.Fan1 = false;
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(heatermax);
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(setpoint);
            }
            else Debug.WriteLine("Unhandled");
        }

        /// <summary>
        /// Same controller as ControlHeater1, applied to trap 2 and Fan2. The one difference is
        /// that Fan2 turns on only when the reading is more than 1 above the band, so exactly 1
        /// over leaves it off.
        /// </summary>
        protected void ControlHeater2(double setpoint, Byte heatermax, int min_offset, int max_offset)
        {

            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(setpoint);

            Double minSpOffset = setpoint - min_offset;
            Double maxSpOffset = setpoint + max_offset;

            if (Instrument.Instrument7200.TemperatureZones.Trap2.Value >= minSpOffset && Instrument.Instrument7200.TemperatureZones.Trap2.Value <= maxSpOffset)
            {
                Fans.Fan2 = false;
            }
            else if (maxSpOffset < Instrument.Instrument7200.TemperatureZones.Trap2.Value)
            {
                //-- if we're too high turn off the heater and turn on the fan
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(setpoint);

                var value = Instrument.Instrument7200.TemperatureZones.Trap2.Value - maxSpOffset;

                if (value > 1)
                    Fans.Fan2 = true;
                else
                    Fans.Fan2 = false;

            }
            else if (minSpOffset > Instrument.Instrument7200.TemperatureZones.Trap2.Value)
            {
                //-- if we're too low turn off the fan and turn on the heater

                // trigger heater
                Fans.Fan2 = false;
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(heatermax);
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(setpoint);
            }
            else Debug.WriteLine("Unhandled");
        }
        #endregion Methods
    }
}
