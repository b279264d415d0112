/*
 * Second CTS step: it keeps both traps at their trapping temperatures. When the method picks Step2
 * for the GC-ready wait, it holds until the GC reports ready and records how long that took;
 * otherwise it ends on its first tick.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.Methods.Models.Cts;
using BelraRa.Models.Core.Base;
using System;
namespace BelraRa.Modules.Cts.Process.Steps {
    /// <summary>
    /// 2) Wait GC Ready
    /// </summary>
    internal sealed class S02_WaitGCReady : CtsStepBase {
        public S02_WaitGCReady(CoreBase core, CtsParameters parameters) : base(core, parameters,"2") {
            // The time-out limit is taken from the configuration's GC wait setting.
            TimeOutMinutes = Configuration.GCWaitTimeOut;
           
        }

        #region Overrides of StepBaseAbst<CtsParameters,CtsMethodModel>

        protected override bool Finish() {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override void Tick() {
            //setpoint, heaterMax, dead, on
            ControlHeater1(Method.Trap1TrappingTemperature, 0x19, 3, -1);
            ControlHeater2(Method.Trap2TrappingTemperature, 0x19, 3, -1);

            if(Method.GCReadyWaitOption==GCReadyWaitOption.Step2) {
                if(!IsGCReady()) {
                    SetStatus("Waiting for GC Ready");
                    return;
                }
                // Elapsed minutes are rounded to two places before being stored on the sequence
                // item; for example, 3.14159 becomes 3.14.
                SequenceItem.GCWaitDurationInTotalMinutes= Math.Round(Elapsed.TotalMinutes,2);
            }
            StopTimer();
        }
        #endregion
    }
}
