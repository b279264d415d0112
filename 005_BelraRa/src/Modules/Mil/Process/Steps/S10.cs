/*
 * Injects the loop and runs the GC for InjectDuration minutes, then stops the GC. When the focuser
 * is enabled, S08 did not start the GC. In that case the first tick records InjectTime and calls
 * StartGC, and the null check keeps this from repeating.
 */
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Mil.Process.Parameters;
using System;

namespace BelraRa.Modules.Mil.Process.Steps
{
    internal sealed class S10 : MilStepBase
    {
        #region Constructors

        public S10(CoreBase core, MilParameters parameters)
            : base(core, parameters, "10")
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// StopGC runs here as well as at the end of Tick.
        /// </summary>
        protected override bool Finish()
        {
            CleanUp();
            return base.Finish();
        }

        protected override void Tick()
        {
            if (Method.IsFocuserEnabled)
            {
                if (Parameters.SequenceItem.InjectTime == null)
                {
                    Parameters.SequenceItem.InjectTime = DateTime.Now;
                    StartGC();
                }
            }

            if (Elapsed.TotalMinutes < Method.InjectDuration)
            {
                // 0.1 minutes is six seconds. The internal standard and sample valves are held
                // open for the first six seconds, then stay closed for the rest of the injection.
                if (Elapsed.TotalMinutes < 0.1)
                {
                    Instrument.Instrument7650.Valves.IntStd = true; ;
                    Instrument.Instrument7650.Valves.Sample = true;
                }
                else
                {
                    Instrument.Instrument7650.Valves.IntStd = false; ;
                    Instrument.Instrument7650.Valves.Sample = false;
                }
                SetStatusByMinutes("Injecting Loop", Elapsed.TotalMinutes, Method.InjectDuration);
            }
            else
            {
                CleanUp();
                StopTimer();
            }
        }

        private void CleanUp()
        {
            StopGC();
        }
        #endregion Methods
    }
}
