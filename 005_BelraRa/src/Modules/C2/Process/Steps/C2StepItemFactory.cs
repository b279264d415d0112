/*
 * Builds fixed tables of step display items, one ordered list per channel, and a longer flat list
 * of numbered steps. Create fills one ObservableCollection for CHANNEL0 and one for CHANNEL1. It
 * keys them by channel in a dictionary and hands that back behind a ReadOnlyDictionary wrapper.
 * Three private helpers each build a parent StepItem with three sub-steps. Every parent
 * interleaves its sub-steps with the one shared SEPARATOR instance. CreateLongStepListForTesting
 * is independent of Create: it returns a single CHANNEL0 list with no sub-steps, whose step IDs
 * come from a running counter.
 */
using Belrador.Common.Modules.StepStatus.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BelraRa.Modules.C2.Process.Steps
{
    /// <summary>
    /// The only static state is SEPARATOR, so every call to Create or to the helpers builds new
    /// StepItem objects, apart from that separator.
    /// </summary>
    internal static class C2StepItemFactory
    {
        /// <summary>
        /// A single separator instance is created once, when the class is initialised, and reused.
        /// Each composite step adds it twice, and each call to Create reuses it again. Any change
        /// made to this object through one parent therefore shows up under every parent that holds
        /// it.
        /// </summary>
        private static readonly StepItem SEPARATOR = new StepItem("Sep1", "/", Generic.Const.Constants.Channels.CHANNEL0);

        /// <summary>
        /// The result always holds exactly two keys, CHANNEL0 and CHANNEL1. The two lists are built
        /// by position so that they line up index by index: where one channel has a real step, the
        /// other usually has a blank placeholder. Inserting or removing an entry in either list
        /// shifts that alignment for every later index.
        /// </summary>
        public static ReadOnlyDictionary<int, IEnumerable<StepItem>> Create()
        {
            // Dictionary.Add throws ArgumentException on a duplicate key. If CHANNEL0 and CHANNEL1
            // ever held the same value, the second Add would fail.
            Dictionary<int, IEnumerable<StepItem>> stepsByChannel = new Dictionary<int, IEnumerable<StepItem>>();
            // This one instance fills three slots in the CHANNEL0 list. ObservableCollection
            // accepts the same reference more than once, so all three positions share one object.
            // A change to it appears in all three places, and removing it by reference takes out
            // only the first occurrence.
            StepItem blankItem = new StepItem(string.Empty, string.Empty, Generic.Const.Constants.Channels.CHANNEL0);

            // Holds 25 entries: steps "0" to "11" at indices 0–11, the composite "12" at index 12
            // and "13" at index 13. The blank item follows at indices 14–16, then steps "14" to
            // "21" at indices 17–24. The three blanks sit at the same indices as the CHANNEL1
            // entries "A", "B" and "C".
            ObservableCollection<StepItem> stepsInner = new ObservableCollection<StepItem>()
            {
                new StepItem("0", "Idle", Generic.Const.Constants.Channels.CHANNEL0),
                new StepItem ("1", "Zone Equilibration", Generic.Const.Constants.Channels.CHANNEL0),
                new StepItem("2", "Wait GC Ready", Generic.Const.Constants.Channels.CHANNEL0),
                new StepItem("3", "Cool Traps", Generic.Const.Constants.Channels.CHANNEL0),
                
                new StepItem("4", "Select Int. Std. Position", Generic.Const.Constants.Channels.CHANNEL0),
                new StepItem("5", "Preconcentrate Int. Std.", Generic.Const.Constants.Channels.CHANNEL0),
                new StepItem("6", "Select Cal. Std. Position", Generic.Const.Constants.Channels.CHANNEL0),
                new StepItem("7", "Preconcentrate Cal. Std.", Generic.Const.Constants.Channels.CHANNEL0),
                new StepItem("8", "Select Sample Position", Generic.Const.Constants.Channels.CHANNEL0),
                new StepItem("9", "Preconcentrate Sample", Generic.Const.Constants.Channels.CHANNEL0),
                
                new StepItem("10", "Select Flush Position", Generic.Const.Constants.Channels.CHANNEL0),
                new StepItem("11", "Flush with Helium", Generic.Const.Constants.Channels.CHANNEL0),

                GetStep12(),
               
                new StepItem("13", "Transfer", Generic.Const.Constants.Channels.CHANNEL0),
                blankItem,
                blankItem,
                blankItem,
                new StepItem("14", "GC Ready", Generic.Const.Constants.Channels.CHANNEL0),
                new StepItem("15", "Preheat M2", Generic.Const.Constants.Channels.CHANNEL0),
                new StepItem("16", "M2 Preheat Hold", Generic.Const.Constants.Channels.CHANNEL0),
                new StepItem("17", "Injection", Generic.Const.Constants.Channels.CHANNEL0),
                new StepItem("18", "Sample Flush", Generic.Const.Constants.Channels.CHANNEL0),
                new StepItem("19", "M2 Pre Bake", Generic.Const.Constants.Channels.CHANNEL0),
                new StepItem("20", "System Bake", Generic.Const.Constants.Channels.CHANNEL0),
                new StepItem("21", "Post Injection Delay", Generic.Const.Constants.Channels.CHANNEL0)
            };
            // The collection is stored as IEnumerable, but the object underneath is still the
            // mutable ObservableCollection.
            stepsByChannel.Add(Generic.Const.Constants.Channels.CHANNEL0, stepsInner);

            // Holds 17 entries. Indices 0–13 are separate blank items that line up with CHANNEL0
            // steps "0" to "13". Indices 14–16 are "A" and the composites "B" and "C", which line
            // up with the three blank slots in CHANNEL0. Unlike blankItem, each blank here is its
            // own instance.
            ObservableCollection<StepItem> channel1Steps = new ObservableCollection<StepItem>
            {
                new StepItem(string.Empty, string.Empty, Generic.Const.Constants.Channels.CHANNEL1),   // Not used in C2
                new StepItem (string.Empty, string.Empty, Generic.Const.Constants.Channels.CHANNEL1),  //   Not Used in C2
                new StepItem (string.Empty, string.Empty, Generic.Const.Constants.Channels.CHANNEL1),  // Not used in C2
                new StepItem (string.Empty, string.Empty, Generic.Const.Constants.Channels.CHANNEL1),  //  Not used in C2
                
                new StepItem(string.Empty, string.Empty, Generic.Const.Constants.Channels.CHANNEL1),  // Not used in C2
                new StepItem(string.Empty, string.Empty, Generic.Const.Constants.Channels.CHANNEL1),  //  Not used in C2
                new StepItem(string.Empty, string.Empty, Generic.Const.Constants.Channels.CHANNEL1),  // Not used in C2
                new StepItem(string.Empty, string.Empty, Generic.Const.Constants.Channels.CHANNEL1),  //  Not used in C2
                new StepItem(string.Empty, string.Empty, Generic.Const.Constants.Channels.CHANNEL1),  // Not used in C2
                new StepItem(string.Empty, string.Empty, Generic.Const.Constants.Channels.CHANNEL1),  //  Not used in C2
                
                new StepItem (string.Empty, string.Empty, Generic.Const.Constants.Channels.CHANNEL1),  // Not used in C2
                new StepItem (string.Empty, string.Empty, Generic.Const.Constants.Channels.CHANNEL1),  //  Not used in C2
                new StepItem (string.Empty, string.Empty, Generic.Const.Constants.Channels.CHANNEL1),  //  Not used in C2
                new StepItem (string.Empty, string.Empty, Generic.Const.Constants.Channels.CHANNEL1),  //  Not used in C2
                
                new StepItem("A", "M1 -> M2 Transfer", Generic.Const.Constants.Channels.CHANNEL1),  //  Used in C2
                GetStep13B(),
                GetStep13C()
             };
            // This uses the same Add as for CHANNEL0, so a repeated key would throw here.
            stepsByChannel.Add(Generic.Const.Constants.Channels.CHANNEL1, channel1Steps);
            // ReadOnlyDictionary wraps stepsByChannel without copying it. Callers cannot add or
            // remove keys through the wrapper, but the collections stored as values are not made
            // read-only.
            return new ReadOnlyDictionary<int, IEnumerable<StepItem>>(stepsByChannel);
        }

        /// <summary>
        /// Builds parent "12" with five sub-items in the order 12A, separator, 12B, separator, 12C.
        /// </summary>
        private static StepItem GetStep12()
        {
            StepItem step12 = new StepItem("12", "M1-", Generic.Const.Constants.Channels.CHANNEL0);
            StepItem step12A = new StepItem("12A", " Preflush", Generic.Const.Constants.Channels.CHANNEL0);
            StepItem step12B = new StepItem("12B", "Cool Purge", Generic.Const.Constants.Channels.CHANNEL0);
            StepItem step12C = new StepItem("12C", "Preheat", Generic.Const.Constants.Channels.CHANNEL0);
            step12.AddSubStepItem(step12A);
            // Separators go only between sub-steps, never first or last. If a sub-step is removed,
            // its neighbouring separator must be removed too, or two separators end up adjacent or
            // the list ends with one.
            step12.AddSubStepItem(SEPARATOR);
            step12.AddSubStepItem(step12B);
            step12.AddSubStepItem(SEPARATOR);
            step12.AddSubStepItem(step12C);
            return step12;
        }

        /// <summary>
        /// The same pattern as GetStep12: parent "B" on CHANNEL1, holding three sub-steps with the
        /// shared separator between each pair. The sub-step IDs are "13B", "13C" and "13D", used as
        /// they stand.
        /// </summary>
        private static StepItem GetStep13B()
        {
            StepItem step13B = new StepItem("B", "C2 Trap-", Generic.Const.Constants.Channels.CHANNEL1);
            StepItem step13BA = new StepItem("13B", " Preheat", Generic.Const.Constants.Channels.CHANNEL1);
            StepItem step13BB = new StepItem("13C", "Transfer", Generic.Const.Constants.Channels.CHANNEL1);
            StepItem step13BC = new StepItem("13D", "Separation", Generic.Const.Constants.Channels.CHANNEL1);
            step13B.AddSubStepItem(step13BA);
            step13B.AddSubStepItem(SEPARATOR);
            step13B.AddSubStepItem(step13BB);
            step13B.AddSubStepItem(SEPARATOR);
            step13B.AddSubStepItem(step13BC);
            return step13B;
        }

        /// <summary>
        /// The same pattern again for parent "C": the sub-steps "13E", "13F" and "13G" are
        /// interleaved with the shared separator, giving five sub-items.
        /// </summary>
        private static StepItem GetStep13C()
        {
            StepItem step13C = new StepItem("C", "WT-", Generic.Const.Constants.Channels.CHANNEL0);
            StepItem step13CA = new StepItem("13E", " H2O Mgmt", Generic.Const.Constants.Channels.CHANNEL0);
            StepItem step13CB = new StepItem("13F", "Preheat", Generic.Const.Constants.Channels.CHANNEL0);
            StepItem step13CC = new StepItem("13G", "Transfer", Generic.Const.Constants.Channels.CHANNEL0);
            step13C.AddSubStepItem(step13CA);
            step13C.AddSubStepItem(SEPARATOR);
            step13C.AddSubStepItem(step13CB);
            step13C.AddSubStepItem(SEPARATOR);
            step13C.AddSubStepItem(step13CC);
            return step13C;
        }

        /// <summary>
        /// Returns 44 flat CHANNEL0 items. These are the same 22-step sequence twice, with no
        /// blanks, no composites and no separators, so index and step ID always match. Several
        /// labels differ from the ones used in Create, for example "M2 Hold" and "M1 M2 Bake".
        /// </summary>
        public static IEnumerable<StepItem> CreateLongStepListForTesting()
        {
            // The counter starts at 0 and is post-incremented in every Add, so the first item gets
            // ID "0" and the last gets "43".
            int stepCounter = 0;
            ObservableCollection<StepItem> stepsInner = new ObservableCollection<StepItem>();
            int stepNumber;
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Idle", Generic.Const.Constants.Channels.CHANNEL0));
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Zone Equilibration", Generic.Const.Constants.Channels.CHANNEL0));
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Wait GC Ready", Generic.Const.Constants.Channels.CHANNEL0));   // GC Ready
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Cool Traps", Generic.Const.Constants.Channels.CHANNEL0));   // Cool Traps
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Select Int. Std. Position", Generic.Const.Constants.Channels.CHANNEL0));   // Sig Sepnet
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Preconcentrate Int. Std.", Generic.Const.Constants.Channels.CHANNEL0));   // Preconcentrate
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Select Cal. Std. Position", Generic.Const.Constants.Channels.CHANNEL0));   // Sig Sepnet
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Preconcentrate Cal. Std.", Generic.Const.Constants.Channels.CHANNEL0));   // Preconcentrate
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Select Sample Position", Generic.Const.Constants.Channels.CHANNEL0));   // Sig Sepnet
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Preconcentrate Sample", Generic.Const.Constants.Channels.CHANNEL0));   // Preconcentrate
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Select Flush Position", Generic.Const.Constants.Channels.CHANNEL0));   // Sig Sepnet
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Flush with Helium", Generic.Const.Constants.Channels.CHANNEL0));
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Preflush M1/Cool Purge/Preheat M1", Generic.Const.Constants.Channels.CHANNEL0));
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "M1 -> M2 Transfer", Generic.Const.Constants.Channels.CHANNEL0));
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "GC Ready", Generic.Const.Constants.Channels.CHANNEL0));   // GC Ready
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Cool Purge", Generic.Const.Constants.Channels.CHANNEL0));   // Cool Purge
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Preheat M2", Generic.Const.Constants.Channels.CHANNEL0));   // Preheat M2
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "M2 Hold", Generic.Const.Constants.Channels.CHANNEL0));   // Hold
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Injection", Generic.Const.Constants.Channels.CHANNEL0));   // Inject
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Sample Flush", Generic.Const.Constants.Channels.CHANNEL0));   // Flush
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "M1 M2 Bake", Generic.Const.Constants.Channels.CHANNEL0));   // post bake 
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Post Injection Delay", Generic.Const.Constants.Channels.CHANNEL0));
            // The counter is not reset for the second pass, so this second "Idle" gets ID "22" and
            // the IDs keep rising through "43".
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Idle", Generic.Const.Constants.Channels.CHANNEL0));
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Zone Equilibration", Generic.Const.Constants.Channels.CHANNEL0));
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Wait GC Ready", Generic.Const.Constants.Channels.CHANNEL0));   // GC Ready
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Cool Traps", Generic.Const.Constants.Channels.CHANNEL0));   // Cool Traps
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Select Int. Std. Position", Generic.Const.Constants.Channels.CHANNEL0));   // Sig Sepnet
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Preconcentrate Int. Std.", Generic.Const.Constants.Channels.CHANNEL0));   // Preconcentrate
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Select Cal. Std. Position", Generic.Const.Constants.Channels.CHANNEL0));   // Sig Sepnet
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Preconcentrate Cal. Std.", Generic.Const.Constants.Channels.CHANNEL0));   // Preconcentrate
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Select Sample Position", Generic.Const.Constants.Channels.CHANNEL0));   // Sig Sepnet
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Preconcentrate Sample", Generic.Const.Constants.Channels.CHANNEL0));   // Preconcentrate
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Select Flush Position", Generic.Const.Constants.Channels.CHANNEL0));   // Sig Sepnet
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Flush with Helium", Generic.Const.Constants.Channels.CHANNEL0));
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Preflush M1/Cool Purge/Preheat M1", Generic.Const.Constants.Channels.CHANNEL0));
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "M1 -> M2 Transfer", Generic.Const.Constants.Channels.CHANNEL0));
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "GC Ready", Generic.Const.Constants.Channels.CHANNEL0));   // GC Ready
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Cool Purge", Generic.Const.Constants.Channels.CHANNEL0));   // Cool Purge
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Preheat M2", Generic.Const.Constants.Channels.CHANNEL0));   // Preheat M2
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "M2 Hold", Generic.Const.Constants.Channels.CHANNEL0));   // Hold
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Injection", Generic.Const.Constants.Channels.CHANNEL0));   // Inject
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Sample Flush", Generic.Const.Constants.Channels.CHANNEL0));   // Flush
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "M1 M2 Bake", Generic.Const.Constants.Channels.CHANNEL0));   // post bake 
            stepsInner.Add(new StepItem((stepNumber = stepCounter++).ToString(), "Post Injection Delay", Generic.Const.Constants.Channels.CHANNEL0));
            // A new collection is built on every call, so callers may change it without affecting
            // any other list.
            return stepsInner; 
        }
    }

}
