/*
 * Reads and sets the Status of a SequenceItem, where SequenceStatus.Next counts as queued, and
 * AutoSetStatus chooses the next status. Every Get predicate returns false for a null item and
 * otherwise checks Status, MethodName or RealTime. The private rule methods combine these
 * predicates, and AutoSetStatus hands the item to the real-time or the non-real-time rule set.
 * Each rule set applies the first transition that matches and otherwise leaves Status unchanged.
 * The setters do nothing on null.
 */
using Belrador.MVVM.Models.Base;
using BelraRa.Modules.Sequence.Models;

namespace BelraRa.Infrastructure.Extensions
{
    public static class SequenceItemExtensions
    {
        /// <summary>
        /// A name that is null, empty or only whitespace counts as missing, and most transitions
        /// below depend on this test.
        /// </summary>
        public static bool GetHasValidMethodName(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return false;
            else if (string.IsNullOrWhiteSpace(sequenceItem.MethodName)) return false;
            else return true;
        }

        public static bool GetIsBlank(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return false;
            else return sequenceItem.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Blank;
        }

        public static bool GetIsRepeat(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return false;
            else return sequenceItem.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Repeat;
        }

        public static bool GetIsBlankOrQueued(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return false;
            else if (sequenceItem.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Next) return true;
            else if (sequenceItem.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Blank) return true;
            else return false;
        }

        /// <summary>
        /// True for Blank, Next or Repeat, and any other status gives false.
        /// </summary>
        public static bool GetIsBlankQueuedOrRepeat(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return false;
            else if (sequenceItem.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Blank
                || sequenceItem.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Next
            ) return true;
            else if (sequenceItem.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Repeat) return true;
            else return false;
        }

        public static bool GetIsQueued(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return false;
            else return sequenceItem.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Next;
        }

        public static bool GetIsQueuedOrRepeat(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return false;
            else if (sequenceItem.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Next) return true;
            else if (sequenceItem.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Repeat) return true;
            else return false;
        }

        public static bool GetIsBlankOrRepeat(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return false;
            else if (sequenceItem.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Blank) return true;
            else if (sequenceItem.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Repeat) return true;
            else return false;
        }

        public static bool GetHasRealTime(this SequenceItem sequenceItem)
        {
            // RealTime is nullable, and an item counts as real-time whenever it holds any value.
            if (sequenceItem == null) return false;
            else return sequenceItem.RealTime.HasValue;
        }

        /// <summary>
        /// The flag only selects the rule set. A null item passes through, and both rule sets
        /// return without changing anything.
        /// </summary>
        public static void AutoSetStatus(this SequenceItem sequenceItem, bool isRealTimeEnabled)
        {
            if (isRealTimeEnabled) SetStatusForRealTime(sequenceItem);
            else SetStatusIfNotRealTime(sequenceItem);
        }

        /// <summary>
        /// The setters write Status directly and apply no transition rules, and a null item is
        /// ignored.
        /// </summary>
        public static void SetStatusToBlank(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return;
            sequenceItem.Status = Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Blank;
        }

        public static void SetStatusToQueue(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return;
            sequenceItem.Status = Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Next;
        }

        public static void SetStatusToRepeat(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return;
            sequenceItem.Status = Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Repeat;
        }

        /// <summary>
        /// Moving from Blank to queued needs a valid method name and IsBlank() to report true.
        /// </summary>
        private static bool GetCanBlankItemBeSetToQueued(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return false;
            else if (GetHasValidMethodName(sequenceItem) && sequenceItem.IsBlank()) return true;
            else return false;
        }

        private static bool GetCanBlankOrRepeatItemBeSetToQueued(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return false;
            else if (GetHasValidMethodName(sequenceItem) && GetIsBlankOrQueued(sequenceItem)) return true;
            else return false;
        }

        /// <summary>
        /// Demotes to Blank an item whose method name is missing while it is Next or Repeat.
        /// </summary>
        private static bool GetCanQueuedOrRepeatItemBeSetToBlank(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return false;
            else if (!GetHasValidMethodName(sequenceItem) && GetIsQueuedOrRepeat(sequenceItem)) return true;
            else return false;
        }

        /// <summary>
        /// Order matters because the Repeat check runs first. A named Blank or Next item with a
        /// RealTime value becomes Repeat, a named Repeat item that lost its RealTime goes back to
        /// Next, and an unnamed Next or Repeat item falls back to Blank. For example, name "A",
        /// status Next and RealTime set gives Repeat. Clearing RealTime on the next call gives
        /// Next, and then clearing the name gives Blank.
        /// </summary>
        private static void SetStatusForRealTime(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return;

            if (GetHasRealTimeAndCanBeSetToRepeat(sequenceItem)) SetStatusToRepeat(sequenceItem);
            else if (GetCanRealTimeBeSetToQueuedFromRepeat(sequenceItem)) SetStatusToQueue(sequenceItem);
            else if (GetCanQueuedOrRepeatItemBeSetToBlank(sequenceItem)) SetStatusToBlank(sequenceItem);
        }

        /// <summary>
        /// All three conditions are needed. A Repeat item never matches, so a named Repeat item
        /// that still has RealTime stays Repeat.
        /// </summary>
        private static bool GetHasRealTimeAndCanBeSetToRepeat(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return false;
            else if (GetHasValidMethodName(sequenceItem) && GetIsBlankOrQueued(sequenceItem) && GetHasRealTime(sequenceItem)) return true;
            else return false;
        }

        private static bool GetCanRealTimeBeSetToQueuedFromRepeat(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return false;
            else if (GetHasValidMethodName(sequenceItem) && GetIsRepeat(sequenceItem) && !GetHasRealTime(sequenceItem)) return true;
            else return false;
        }

        /// <summary>
        /// Without real time, a named Blank item is queued and an unnamed Next or Repeat item is
        /// blanked, while a named Repeat item keeps Repeat.
        /// </summary>
        private static void SetStatusIfNotRealTime(this SequenceItem sequenceItem)
        {
            if (sequenceItem == null) return;

            if (GetCanBlankItemBeSetToQueued(sequenceItem)) SetStatusToQueue(sequenceItem);
            else if (GetCanQueuedOrRepeatItemBeSetToBlank(sequenceItem)) SetStatusToBlank(sequenceItem);
        }
    }
}
