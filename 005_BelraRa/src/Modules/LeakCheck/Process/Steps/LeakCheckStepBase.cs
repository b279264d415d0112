/*
 * Shared base for the leak-check and flush steps. It exposes the item and model currently assigned
 * in ProcessParameters and resolves which stream-select valve position and rotary sampler position
 * an item needs. It also opens and closes the evacuation path. Subclasses call SetTowerPosition
 * from Start and the vacuum helpers from Tick.
 */
#region Includes

using System;

using Belrador.Instruments.AutoSamplers.Rotary.Enums;
using Belrador.IMS.Enums;
using BelraRa.Models.Core.Base;

using BelraRa.Modules.LeakCheck.Models;
using BelraRa.Modules.LeakCheck.Process.Parameters;

using BelraRa.Infrastructure.Extensions;
using BelraRa.Infrastructure.Converters;

using BelraRa.Infrastructure.Models.Steps.Base;

#endregion Includes

namespace BelraRa.Modules.LeakCheck.Process.Steps
{
    internal abstract class LeakCheckStepBase : StepBase<ProcessParameters>
    {
        #region Constructors

        public LeakCheckStepBase(CoreBase core, ProcessParameters parameters, string currentEvent)
            : base(core, parameters, currentEvent)
        { }

        #endregion Constructors

        #region Properties

        #region CurrentOperation

        /// <summary>
        /// States for the steps' state machines; subclasses reset CurrentOperation in Start and
        /// advance it in Tick.
        /// </summary>
        protected enum Operations
        {
            Zero = 0,
            One = 1,
            Two = 2,
            Three = 3,
            Four = 4,
            Five = 5
        }

        protected Operations CurrentOperation { get; set; }

        #endregion CurrentOperation

        /// <summary>
        /// Read through Parameters on every access, so it reflects whichever item the process
        /// assigned last.
        /// </summary>
        protected LeakCheckItem LeakCheckItem { get => Parameters.LeakCheckItem; }

        protected LeakCheckModel LeakCheckModel { get => Parameters.LeakCheckModel; }

        #endregion Properties

        #region Methods

        #region GetNinePortValvePosition

        /// <summary>
        /// For inlet 7200 the item's numeric Position is cast straight to the valve enum; other
        /// inlets are resolved from the configuration.
        /// </summary>
        protected EightPortValvePositions GetNinePortValvePosition(int inlet)
        {
            if (inlet == 7200)
                return (EightPortValvePositions)LeakCheckItem.Position;

            return InternalGetNinePortValvePosition(inlet);
        }

        /// <summary>
        /// Inlets 1 and 2 get a position only when configured as a tower or any 7032, and inlet 3
        /// only when configured as a tower. Every other case returns None.
        /// </summary>
        protected EightPortValvePositions InternalGetNinePortValvePosition(int inlet)
        {
            EightPortValvePositions position = EightPortValvePositions.None;

            if (inlet == 1 && Configuration.InletOneValue.IsATowerOrAny7032())
                position = EightPortValveConvertors.ConvertInletToPosition(inlet);
            else if (inlet == 2 && Configuration.InletTwoValue.IsATowerOrAny7032())
                position = EightPortValveConvertors.ConvertInletToPosition(inlet);

            if (inlet == 3 && Configuration.InletThreeValue.IsTower())
                position = EightPortValveConvertors.ConvertInletToPosition(inlet);

            return position;
        }

        #endregion GetNinePortValvePosition

        #region SetTowerPosition

        /// <summary>
        /// Returns true without moving anything for inlet 7200. Otherwise it indexes
        /// RotaryAutoSamplers by inlet number and moves that sampler to the item's position,
        /// turning any exception into an error and a false result.
        /// </summary>
        protected bool SetTowerPosition()
        {
            if (LeakCheckItem.Inlet == 7200)
                return true;

            try
            {
                return Instrument
                    .RotaryAutoSamplers[LeakCheckItem.Inlet]
                    .GotoPosition(E7016PositionsConverter.GetE7016PositionFromString(LeakCheckItem.Position.ToString()));
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
                return false;
            }
        }

        #endregion SetTowerPosition

        #region Start/Stop Vacuum

        /// <summary>
        /// Both valves are switched together, and StopVacuum reverses the same pair.
        /// </summary>
        protected void StartVacuum()
        {
            Valves.CtsEvacControlValve = true;
            Valves.CtsPumpIsoValve = true;
        }

        protected void StopVacuum()
        {
            Valves.CtsEvacControlValve = false;
            Valves.CtsPumpIsoValve = false;
        }

        #endregion Start/Stop Vacuum

        #endregion Methods
    }
}
