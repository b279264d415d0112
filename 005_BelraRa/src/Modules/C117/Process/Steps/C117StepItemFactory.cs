/*
 * Builds a fixed, hard-coded step layout as a read-only dictionary with two keys, 0 and 1, each
 * mapping to an ordered list of StepItem entries. Create assembles both lists, mixing plain items
 * with composite items from the GetStep helpers, each of which adds sub-steps with the shared
 * SEPARATOR item between them. The key 1 list is padded with blank items so its three entries sit
 * at indices 14–16, the same indices as the three SPACER entries in the key 0 list. A separate
 * flat list of repeated steps is offered for testing.
 */
using Belrador.Common.Modules.StepStatus.Models;

using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BelraRa.Modules.C117.Process.Steps
{


    #region C117StepItemFactory

    internal static class C117StepItemFactory
    {
        /// <summary>
        /// A single instance is added as the divider between sub-steps in every composite step, so
        /// all of them hold the same object and any change to it shows up everywhere it is used.
        /// </summary>
        private static readonly StepItem SEPARATOR = new StepItem("Separator1", "/", 0);
        /// <summary>
        /// Empty id and text; the same instance fills indices 14, 15 and 16 of the main list.
        /// </summary>
        private static readonly StepItem SPACER = new StepItem("", "", 0);

        #region Create

        /// <summary>
        /// Each call builds new dictionaries, lists and step items, except SEPARATOR and SPACER,
        /// which are shared across calls; the wrapper blocks adding or removing keys, but the lists
        /// are passed through as IEnumerable.
        /// </summary>
        public static ReadOnlyDictionary<int, IEnumerable<StepItem>> Create()
        {
            var readOnlyResult = new Dictionary<int, IEnumerable<StepItem>>();

            // Holds 25 entries, and past index 13 the ids no longer match positions: after the
            // three spacers, "14" is at index 17 and "21" at index 24.
            var mainStepList = new ObservableCollection<StepItem>
            {
                new StepItem("0", "Idle", 0),
                new StepItem("1", "Zone Equilibration", 0),
                new StepItem("2", "Wait GC Ready", 0),
                new StepItem("3", "Cool Traps", 0),
                new StepItem("4", "Select Int. Std. Position", 0),
                new StepItem("5", "Preconcentrate Int. Std.", 0),
                new StepItem("6", "Select Cal. Std. Position", 0),
                new StepItem("7", "Preconcentrate Cal. Std.", 0),
                new StepItem("8", "Select Sample Position", 0),
                new StepItem("9", "Preconcentrate Sample", 0),
                new StepItem("10", "Select Flush Position", 0),
                GetStep11(),
                GetStep12(),
                new StepItem("13", "Transfer", 0),
                SPACER,
                SPACER,
                SPACER,
                new StepItem("14", "GC Ready", 0),
                new StepItem("15", "Prepurge C2S/M2 Traps", 0),
                GetStep16(),
                new StepItem("17", "Injection", 0),
                new StepItem("18", "Sample Flush", 0),
                new StepItem("19", "M2 Forward Bake", 0),
                new StepItem("20", "System Forward Bake", 0),
                new StepItem("21", "Post Injection Delay", 0)
            };

            // Key 0 holds the main sequence; key 1 holds the extra row built below.
            readOnlyResult.Add(0, mainStepList);


            // The 14 blank items fill indices 0–13, so "A", "B" and "C" land at 14, 15 and 16,
            // opposite the three SPACERs in the main list. Each blank is a new item, not SPACER,
            // because these pass 1 as the third constructor argument.
            var channel1Steps = new ObservableCollection<StepItem>
            {
                new StepItem("", "", 1),
                new StepItem("", "", 1),
                new StepItem("", "", 1),
                new StepItem("", "", 1),
                new StepItem("", "", 1),
                new StepItem("", "", 1),
                new StepItem("", "", 1),
                new StepItem("", "", 1),
                new StepItem("", "", 1),
                new StepItem("", "", 1),
                new StepItem("", "", 1),
                new StepItem("", "", 1),
                new StepItem("", "", 1),
                new StepItem("", "", 1),
                new StepItem("A", "M1 -> M2 Transfer", 1),
                GetStep13B(),
                GetStep13C()
            };

            readOnlyResult.Add(1, channel1Steps);

            return new ReadOnlyDictionary<int, IEnumerable<StepItem>>(readOnlyResult);
        }

        #endregion


        #region GetStep11

        /// <summary>
        /// The parent item "11" has empty text, so its content lies in its sub-steps, added in the
        /// order 11A, separator, 11B.
        /// </summary>
        private static StepItem GetStep11()
        {
            var result = new StepItem("11", "", 0);

            var step11A = new StepItem("11A", "Flush with Helium", 0);
            var step11B = new StepItem("11B", "C2 Dry Purge", 0);

            result.AddSubStepItem(step11A);
            result.AddSubStepItem(SEPARATOR);
            result.AddSubStepItem(step11B);

            return result;
        }

        #endregion


        #region GetStep12

        /// <summary>
        /// The parent text "M1-" ends in a dash and the first sub-step text starts with a space;
        /// 13B, 13C and 16 use the same pattern. Two separators go between the three sub-steps,
        /// giving five sub-items in all.
        /// </summary>
        private static StepItem GetStep12()
        {
            var result = new StepItem("12", "M1-", 0);

            var step12A = new StepItem("12A", " Preflush", 0);
            var step12B = new StepItem("12B", "Cool Purge", 0);
            var step12C = new StepItem("12C", "Preheat", 0);

            result.AddSubStepItem(step12A);
            result.AddSubStepItem(SEPARATOR);
            result.AddSubStepItem(step12B);
            result.AddSubStepItem(SEPARATOR);
            result.AddSubStepItem(step12C);

            return result;
        }

        #endregion


        #region GetStep13B

        /// <summary>
        /// Builds the "B" entry of the key 1 list from sub-steps 13B and 13C, with a separator
        /// between them.
        /// </summary>
        private static StepItem GetStep13B()
        {
            var result = new StepItem("B", "C2 Trap-", 1);

            var step13B = new StepItem("13B", " Preheat", 1);
            var step13C = new StepItem("13C", "Transfer", 1);

            result.AddSubStepItem(step13B);
            result.AddSubStepItem(SEPARATOR);
            result.AddSubStepItem(step13C);

            return result;
        }

        #endregion


        #region GetStep13C

        /// <summary>
        /// Builds the "C" entry of the key 1 list; its sub-steps have the ids 13E and 13F, not 13C
        /// and 13D.
        /// </summary>
        private static StepItem GetStep13C()
        {
            var result = new StepItem("C", "C2F-", 0);

            var step13E = new StepItem("13E", " Preheat", 0);
            var step13F = new StepItem("13F", "Transfer", 0);

            result.AddSubStepItem(step13E);
            result.AddSubStepItem(SEPARATOR);
            result.AddSubStepItem(step13F);

            return result;
        }

        #endregion


        #region GetStep16

        /// <summary>
        /// Builds step 16 of the main list from sub-steps 16A and 16B in the same prefix,
        /// separator, second-part layout.
        /// </summary>
        private static StepItem GetStep16()
        {
            var result = new StepItem("16", "C2S to M2-", 0);

            var step16A = new StepItem("16A", " Preheat", 0);
            var step16B = new StepItem("16B", "Transfer", 0);

            result.AddSubStepItem(step16A);
            result.AddSubStepItem(SEPARATOR);
            result.AddSubStepItem(step16B);

            return result;
        }

        #endregion


        #region CreateLongStepListForTesting

        /// <summary>
        /// Returns 44 flat items with ids 0–43, all with 0 as the third argument and none with
        /// sub-steps. Items 22–43 repeat the texts of items 0–21 in order, so each name appears
        /// twice. The step names here differ from those Create builds, and Create does not use this
        /// list.
        /// </summary>
        public static IEnumerable<StepItem> CreateLongStepListForTesting() => new ObservableCollection<StepItem>
        {
            new StepItem("0", "Idle", 0),
            new StepItem("1", "Zone Equilibration", 0),
            new StepItem("2", "Wait GC Ready", 0),
            new StepItem("3", "Cool Traps", 0),
            new StepItem("4", "Select Int. Std. Position", 0),
            new StepItem("5", "Preconcentrate Int. Std.", 0),
            new StepItem("6", "Select Cal. Std. Position", 0),
            new StepItem("7", "Preconcentrate Cal. Std.", 0),
            new StepItem("8", "Select Sample Position", 0),
            new StepItem("9", "Preconcentrate Sample", 0),
            new StepItem("10", "Select Flush Position", 0),
            new StepItem("11", "Flush with Helium", 0),
            new StepItem("12", "Preflush M1/Cool Purge/Preheat M1", 0),
            new StepItem("13", "M1 -> M2 Transfer", 0),
            new StepItem("14", "GC Ready", 0),
            new StepItem("15", "Cool Purge", 0),
            new StepItem("16", "Preheat M2", 0),
            new StepItem("17", "M2 Hold", 0),
            new StepItem("18", "Injection", 0),
            new StepItem("19", "Sample Flush", 0),
            new StepItem("20", "M1 M2 Bake", 0),
            new StepItem("21", "Post Injection Delay", 0),
            new StepItem("22", "Idle", 0),
            new StepItem("23", "Zone Equilibration", 0),
            new StepItem("24", "Wait GC Ready", 0),
            new StepItem("25", "Cool Traps", 0),
            new StepItem("26", "Select Int. Std. Position", 0),
            new StepItem("27", "Preconcentrate Int. Std.", 0),
            new StepItem("28", "Select Cal. Std. Position", 0),
            new StepItem("29", "Preconcentrate Cal. Std.", 0),
            new StepItem("30", "Select Sample Position", 0),
            new StepItem("31", "Preconcentrate Sample", 0),
            new StepItem("32", "Select Flush Position", 0),
            new StepItem("33", "Flush with Helium", 0),
            new StepItem("34", "Preflush M1/Cool Purge/Preheat M1", 0),
            new StepItem("35", "M1 -> M2 Transfer", 0),
            new StepItem("36", "GC Ready", 0),
            new StepItem("37", "Cool Purge", 0),
            new StepItem("38", "Preheat M2", 0),
            new StepItem("39", "M2 Hold", 0),
            new StepItem("40", "Injection", 0),
            new StepItem("41", "Sample Flush", 0),
            new StepItem("42", "M1 M2 Bake", 0),
            new StepItem("43", "Post Injection Delay", 0)
        };

        #endregion
    }

    #endregion
}
