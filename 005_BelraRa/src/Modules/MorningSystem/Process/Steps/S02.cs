/*
 * Morning system step that keeps heaters 1 and 2 controlled on every tick while it waits for the
 * trap 2 reading to fall below 80.0. While waiting, it reports the cooling status against trap 2's
 * setpoint. Once the reading is below 80.0 it stops the timer, and Finish turns every valve off.
 */
using Belrador.Common.Utils;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.MorningSystem.Process.Parameters;
using BelraRa.Modules.MorningSystem.Process.Steps.Base;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.MorningSystem.Process.Steps
{
   internal sealed class S02 : MorningSystemStepBase
   {
      //Morning System constants

      private BelradorStopwatch _S2Timer = new BelradorStopwatch();

      private const double S2_DURATION_MINUTES = 10.0;
      private const double S2_TRAP_SETPOINT = 200.0;

      public S02(CoreBase core, MorningSystemParameters parameters) :
         base(core, parameters, "S02")
      {
      }

      protected override bool Finish()
      {
         // All valves are closed before base.Finish runs.
         Valves.TurnOffAllValves();
         return base.Finish();
      }

      protected override void Tick()
      {
         //Heaters 1 and 2 remain baking out while trap 2 cools below 80C
         ControlHeater1(30.0, 127, 3, 3);
         ControlHeater2(30.0, 127, 3, 3);


         // The threshold is checked against the live trap 2 reading on every tick. A reading of
         // 85.0 keeps waiting, while 79.9 goes on to StopTimer.
         if (Instrument.Instrument7200.TemperatureZones.Trap2.Value >= 80.0)
         {
            SetStatusByTemperature("Cooling Trap 2", Instrument.Instrument7200.TemperatureZones.Trap2.Value, Instrument.Instrument7200.TemperatureZones.Trap2.Setpoint);
            return;
         }
         else
         {
            StopTimer();
         }
      }
   } // end class S02
} // end namespace
