/*
 * Starts a pre bake-out. Start closes the loop valve that S08 opened. For the first minute, each
 * tick opens the sample and pressurize valves and shows progress against one minute; after that
 * the timer stops.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Mil.Process.Parameters;

namespace BelraRa.Modules.Mil.Process.Steps
{
    internal sealed class S11 : MilStepBase
    {
        #region Constructors

        public S11(CoreBase core, MilParameters parameters)
            : base(core, parameters, "11")
        {
        }

        #endregion Constructors

        #region Methods
        protected override bool Start()
        {
            Instrument.Instrument7650.Valves.LoopValve = false;
            return base.Start();
        }

        protected override void Tick()
        {
            if (Elapsed.TotalMinutes < 1)
            {
                Instrument.Instrument7650.Valves.Sample = true;
                Instrument.Instrument7650.Valves.Pressurize = true;
                SetStatusByMinutes("Pre Bake Out ", Elapsed.TotalMinutes, 1);
            }
            else
                StopTimer();
        }
        #endregion Methods
    }
}
