/*
 * Runs either a leak check or a flush over every leak-check item the user has selected, and
 * imports those selections from the sequence table. PerformProcess picks the mode from its
 * argument and builds one ProcessParameters for the run. It then runs step objects one after
 * another through PerformWork, and the first step that fails sets a cancel flag that stops every
 * later step. The steps read the current item and model through the shared ProcessParameters, so
 * both are assigned just before that item's steps run. LeakCheckViewModel is created here and is
 * the same collection the parameters view shows.
 */
#region Includes

using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using Belrador.MVVM.Commands;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Timers;
using BelraRa.Models.Core;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.Sequence.ViewModels;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Modules.LeakCheck.Models;
using BelraRa.Modules.LeakCheck.Process.Parameters;
using BelraRa.Modules.LeakCheck.Process.Steps;
using BelraRa.ViewModels.LeakCheck;

#endregion Includes

namespace BelraRa.Modules.LeakCheck.Process
{
    internal sealed class LeakCheckProcess : ProcessBase
    {
        #region Fields

        /// <summary>
        /// Supplies the configuration, sequence table and instrument handles; it is also passed to
        /// every step and used to return to idle setpoints.
        /// </summary>
        private readonly Core _Core;

        #endregion Fields

        #region Constructors

        internal LeakCheckProcess(IEventAggregator eventAggregator, Core core) :
            base(eventAggregator)
        {
            _Core = core;
            // The view model must exist before any process run or import, since both walk its
            // Collection.
            InitializeLeakCheckViewModel(eventAggregator);

            SequenceTableImportCommand = new BelradorCommand(SequenceTableImportExecute);
        }

        #endregion Constructors

        #region Properties

        public LeakCheckViewModel LeakCheckViewModel { get; private set; }

        public BelradorCommand SequenceTableImportCommand { get; private set; }

        #endregion Properties

        #region Methods

        #region PerformProcess

        /// <summary>
        /// Returns true when the run was cancelled or refused and false when it completed. The
        /// argument must be "leakcheck" or "flush", compared case-insensitively after ToString. Any
        /// other value returns true before any hardware step, cleanup or idle call.
        /// </summary>
        protected override bool PerformProcess(object obj)
        {
            bool isCancelled = false;

            // IsValid returns true unconditionally, so this branch is not taken.
            if (!IsValid())
            {
                isCancelled = true;
                return isCancelled;
            }

            var isLeakCheck = false;
            var isFlush = false;

            if (obj.ToString().ToLower() == "leakcheck")
            {
                isLeakCheck = true;
                SetStatus("Leak Checking");
            }
            else if (obj.ToString().ToLower() == "flush")
            {
                isFlush = true;
                SetStatus("Flushing");
            }
            else
            {
                isCancelled = true;
                return isCancelled;
            }

            // One parameter object is shared by every step of this run, and its configuration is
            // obtained once here for the whole run.
            var processParameters = new ProcessParameters(_Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(), ProcessStatusPublisher);

            if (isLeakCheck)
            {
                // S00 runs once before any item; if it fails, no item step runs.
                if (!isCancelled && !PerformWork(new S00_LeakCheck(_Core, processParameters)))
                {
                    isCancelled = true;
                }
            }

            if (!isCancelled)
            {
                // Items are handled in collection order and unselected items are passed over. Once
                // isCancelled is set the loop keeps iterating, but every PerformWork call is
                // guarded, so no further steps run.
                foreach (var item in LeakCheckViewModel.Collection)
                {
                    if (item.IsSelected)
                    {
                        // The leak-check model is obtained again for each selected item, so each
                        // item's steps read the model values as they were when that item began.
                        processParameters.LeakCheckModel = LeakCheckViewModel.ShallowCloneOfUnderLyingModel();
                        processParameters.LeakCheckItem = item;

                        if (isLeakCheck)
                        {
                            if (!isCancelled && !PerformWork(new S01_LeakCheck(_Core, processParameters)))
                                isCancelled = true;
                        }
                        else if (isFlush)
                        {
                            if (!isCancelled && !PerformWork(new S01_FlushMoveValve(_Core, processParameters)))
                                isCancelled = true;

                            // Runs evacuate then pressurize FlushCycles times, with CurrentCycle
                            // counting from 1. For example, FlushCycles = 3 runs S02 and S03 for
                            // cycles 1, 2 and 3, then S04. A count of zero or less goes straight
                            // to S04.
                            for (int count = 1; count <= processParameters.LeakCheckModel.FlushCycles; count++)
                            {
                                processParameters.CurrentCycle = count;

                                if (!isCancelled && !PerformWork(new S02_FlushEvac(_Core, processParameters)))
                                    isCancelled = true;

                                if (!isCancelled && !PerformWork(new S03_FlushPressurize(_Core, processParameters)))
                                    isCancelled = true;
                            }

                            if (!isCancelled && !PerformWork(new S04_FlushEnd(_Core, processParameters)))
                                isCancelled = true;
                        }
                    }
                }

                if (!isCancelled && isLeakCheck)
                    SetStatus("Leak Check Complete.");
                else if (!isCancelled && isFlush)
                    SetStatus("Flush Complete.");
            }

            // Reached only after a mode was chosen, so cleanup and IdleSetpoints both run whether
            // the run completed or was cancelled.
            CleanUp(isCancelled);

            _Core.IdleSetpoints();

            return isCancelled;
        }

        /// <summary>
        /// A completed run clears the status text; a cancelled run leaves the last status or error
        /// in place before the base cleanup runs.
        /// </summary>
        private void CleanUp(bool isCancelled)
        {
            if (!isCancelled)
                SetStatus(string.Empty);

            CleanUp();
        }

        #endregion PerformProcess

        private void InitializeLeakCheckViewModel(IEventAggregator eventAggregator)
        {
            LeakCheckViewModel = new LeakCheckViewModel(eventAggregator);
        }

        private bool IsValid()
        {
            return true;
        }

        #region LoadLeakCheckItemsWithTestData

        /// <summary>
        /// Fills inlet 7200 items at positive odd positions with fixed pressures, a start time of
        /// now and an end time 5 minutes 25 seconds later.
        /// </summary>
        private void LoadLeakCheckItemsWithTestData()
        {
            foreach (LeakCheckItem item in LeakCheckViewModel.Collection)
            {
                if (item.Inlet != 7200)
                    continue;

                if ((item.Position % 2) <= 0)
                    continue;

                item.StartPressure = 12.45;
                item.EvacuationPressure = 0.21;
                item.EquilibrationPressure = 0.25;
                item.EndPressure = 1.02;
                item.StartTime = DateTime.Now;
                item.EndTime = item.StartTime.GetValueOrDefault(DateTime.Now).Add(new TimeSpan(0, 5, 25));
            }
        }

        #endregion LoadLeakCheckItemsWithTestData

        #region SequenceTableImportExecute

        /// <summary>
        /// Marks leak-check items as selected to match the sequence table. It only sets IsSelected
        /// to true and never clears a selection that was already made.
        /// </summary>
        private void SequenceTableImportExecute(object obj)
        {
            var sequenceViewModel = _Core.SequenceViewModel;

            List<SequenceItem> items = new List<SequenceItem>();

            // let's remove all the single-can sequence item objects first.
            foreach (SequenceItem item in sequenceViewModel.Collection)
            {
                // Single-can rows select their inlet 7200 positions directly and are not added to
                // the match list.
                if (item.InletType == InletTypes.SingleCan)
                {
                    Hijack7200SingleCanInlets(item);
                }
                else
                {
                    // Rows without a position cannot match any item, so they are dropped.
                    if (string.IsNullOrWhiteSpace(item.Position))
                        continue;

                    items.Add(item);
                }
            }

            // let's match up the data that comes in connecting with 
            // the leaktest collection (stream) before returning the 
            // values to the view model.
            foreach (LeakCheckItem item in LeakCheckViewModel.Collection)
            {
                int inlet = item.Inlet;
                // Sequence rows hold the position as text, so the item's integer position is
                // compared in its string form. For example, an item at inlet 1, position 3 matches
                // a row whose Inlet converts to 1 and whose Position is "3".
                string position = item.Position.ToString();

                if (items.Any(x => x.Inlet.ToIntWithDefaultAs7200() == inlet && x.Position == position))
                    item.IsSelected = true;
            }
        }

        /// <summary>
        /// Maps a single-can row's inlet to a fixed inlet 7200 position: One to 5, Two to 6, Three
        /// to 7 and Four to 8. Any other inlet value selects nothing.
        /// </summary>
        private void Hijack7200SingleCanInlets(SequenceItem sequenceItem)
        {
            // Repeats the caller's check so the method stays correct when called on its own.
            if (sequenceItem.InletType != InletTypes.SingleCan)
                return;

            foreach (LeakCheckItem item in LeakCheckViewModel.Collection)
            {
                if (item.Inlet != 7200)
                    continue;

                if (sequenceItem.Inlet == InletPositionTypes.One && item.Position == 5)
                    item.IsSelected = true;
                else if (sequenceItem.Inlet == InletPositionTypes.Two && item.Position == 6)
                    item.IsSelected = true;
                else if (sequenceItem.Inlet == InletPositionTypes.Three && item.Position == 7)
                    item.IsSelected = true;
                else if (sequenceItem.Inlet == InletPositionTypes.Four && item.Position == 8)
                    item.IsSelected = true;
            }
        }

        #endregion SequenceTableImportExecute

        #endregion Methods
    }
}
