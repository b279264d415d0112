/*
 * One morning system step that bakes out M2 in the forward direction. On every tick it must first
 * set the eight-port, trap and loop valves, and it does nothing further until that succeeds. It
 * then starts its stopwatch once and turns the fans off. It drives the M1 and M2 bulkheads and
 * trap 2 toward the bake-out setpoints from the shared parameters, and opens the desorb and pump
 * valves. After 4.0 minutes it closes those valves and stops the timer, and Finish turns every
 * valve off.
 */
using Belrador.Common.Utils;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.MorningSystem.Process.Parameters;
using BelraRa.Modules.MorningSystem.Process.Steps.Base;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.MorningSystem.Process.Steps
{
   internal sealed class S01 : MorningSystemStepBase
   {
      //Morning System constants
      private const double S1_DURATION_MINUTES = 4.0;

      /// <summary>
      /// Started on the first tick whose valve write succeeds, so ticks that fail the valve write
      /// do not count toward the duration.
      /// </summary>
      private readonly BelradorStopwatch _S1Timer = new BelradorStopwatch();

      public S01(CoreBase core, MorningSystemParameters parameters) : 
         base(core, parameters, "S01")
      {
      }

      protected override bool Start()
      {
         return base.Start();
      }

      protected override bool Finish()
      {
         // Every valve is closed before base.Finish, whether or not the bake-out ran its full
         // time.
         Valves.TurnOffAllValves();
         return base.Finish();
      }

      protected override void Tick()
      {
         //Valve positions need to be sent EVERY tick...jut the way this was coded.
         //If this cannot be achieved, we cannot continue.
         if (!SetValvesAndGetSuccess(EightPortValvePositions.M1M2, TrapValvePositions.M1M2, LoopValvePositions.Flush)) return;

         //Start the S1 timer
         if (!_S1Timer.IsRunning)
            _S1Timer.Restart();

         TurnOffAllFans();

         //M1 bulk head and M2 bulk head are set to bake out temperature
         Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
         // Setpoints and heater limits are sent again on every tick, not once at the start.
         Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Parameters.Temperatures.BakeOutM1BulkHead);
         Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(255);
         Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Parameters.Temperatures.BakeOutM2BulkHead);
         ControlHeater1(30.0, 127, 3, 3);

         //Trap 2 is set to bake out temperature
         Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
         Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Parameters.Temperatures.BakeOutTrap2);
         // The bake-out valves are reopened on every tick until the duration is reached.
         StartBakeOut();

         // Progress is reported as elapsed minutes against 4.0, for example 1.0 of 4.0 minutes.
         SetStatusByMinutes("M2 Forward Bake Out", _S1Timer.Elapsed.TotalMinutes, S1_DURATION_MINUTES);

         // Until 4.0 minutes have passed the tick ends here with the valves still open. For
         // example, at 3.9 minutes it returns, and at 4.0 it falls through.
         if (_S1Timer.Elapsed.TotalMinutes < S1_DURATION_MINUTES) return;

         StopBakeOut();
         // The bake-out valves are closed before the timer is stopped.
         StopTimer();
      }

      private void StartBakeOut()
      {
         // Opens the M1 desorb inlet and both pump valves. StopBakeOut clears exactly these three.
         Valves.M1DesorbIn = true;
         Valves.CtsPumpIsoValve = true;
         Valves.CtsEvacControlValve = true;
      }

      private void StopBakeOut()
      {
         Valves.M1DesorbIn = false;
         Valves.CtsPumpIsoValve = false;
         Valves.CtsEvacControlValve = false;
      }
   }
}
