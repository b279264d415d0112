/*
 * Sets the eight-port, trap and loop valves to the positions used for drawing the sample, retrying
 * on each tick until the valve change reports success.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Mil.Process.Parameters;

namespace BelraRa.Modules.Mil.Process.Steps
{
    internal sealed class S05 : MilStepBase
    {
        #region Fields

        /// <summary>
        /// Loop valve target, chosen once in Start from the method and reused on every tick.
        /// </summary>
        private LoopValvePositions _lv;

        #endregion Fields

        #region Constructors

        public S05(CoreBase core, MilParameters parameters)
            : base(core, parameters, "5")
        {

        }

        #endregion Constructors

        #region Methods
        protected override bool Start()
        {
            _lv = LoopValvePositions.Inline;
            // Inline by default, Flush when the method enables the internal standard.
            if (Method.IsIntStdEnabled) _lv = LoopValvePositions.Flush;

            return base.Start();
        }

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Position5, TrapValvePositions.M1M2, _lv)) return;

            StopTimer();
        }
        #endregion Methods
    }
}
