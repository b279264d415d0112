using BelraRa.Modules.Sequence.Models;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelraRa.Modules.Sequence.Validation
{
    /// <summary>
    /// Keeps at most one real-time sampling time per hour of the day and enforces a gap of at least
    /// 60 minutes between neighbouring hours.
    /// </summary>
    internal sealed class SequenceRealTimeValidator : BindableBase
    {
        /*
         * 0 - null
         * 1 - null
         * 2 - null
         * 3 - null
         * 4 - null
         * 5 - null
         * 6 - null
         * 7 - null
         * 8 - null
         * 9 - null
         * 10 - null
         * 11 - null
         * 12 - null
         * 13 - null
         * 14 - null
         * 15 - null
         * 16 - null
         * 17 - null
         * 18 - null
         * 19 - null
         * 20 - null
         * 21 - null
         * 22 - null
         * 23 - null
         **/
        private Dictionary<int, TimeSpan?> _TimesUsedByHour = new Dictionary<int, TimeSpan?>() { { 0, null }, { 1, null }, { 2, null }, { 3, null }, { 4, null }, { 5, null }, { 6, null }, { 7, null }, { 8, null }, { 9, null }, { 10, null }, { 11, null }, { 12, null }, { 13, null }, { 14, null }, { 15, null }, { 16, null }, { 17, null }, { 18, null }, { 19, null }, { 20, null }, { 21, null }, { 22, null }, { 23, null } };
        /// <summary>
        /// Serialises validation so the hour table is never read and rewritten by two edits at
        /// once.
        /// </summary>
        private readonly object _Lock = new object();

        internal void ValidateRealTime(SequenceItem itemChanged, IEnumerable<SequenceItem> allItems)
        {
            lock (_Lock)
            {
                if (itemChanged.RealTime == null)
                    UpdateTimeRemoved(allItems);
                else
                {
                    // The fallback time must be read before UpdateTimeRemoved runs, because that
                    // call nulls out the very time it is looking for.
                    TimeSpan? lastUnusedTime = GetLastUnusedTime(allItems);

                    UpdateTimeRemoved(allItems);
                    UpdateTimeAdded(itemChanged, lastUnusedTime);
                }
            }
        }

        /// <summary>
        /// Returns a time only when exactly one stored time is no longer used by any item, which is
        /// the time the edited item just gave up; with none or several it returns null.
        /// </summary>
        private TimeSpan? GetLastUnusedTime(IEnumerable<SequenceItem> allItems)
        {
            //Initiatlize the list with all times used by hour skeleton which is comprised of 24 hours.
            //This will be reduced down to used times by hour and then dumped into unusedTimeSpanList.
            var unusedTimeSpanList = _TimesUsedByHour.Values.Where(q => q != null).Select(q => q.Value).ToList();

            //If the list is not null and not empty, proceed
            if (unusedTimeSpanList != null && unusedTimeSpanList.Any())
            {
                //First get all used timespans off the _Sequence property
                try
                {
                    //Create a list that contains all times that have been used
                    var listUsedTimes = allItems.Where(q => q.RealTime != null).Select(q => q.RealTime.Value.TimeOfDay).ToList();

                    // When no item has a real time, null is returned even though stored times
                    // exist.
                    if (listUsedTimes.Any())
                    {
                        //Except does a Linq difference between lists. Example of difference of list: [1,2,3,4,4,1].Except([1,2,2,1,3]) equals [4]
                        var listRemainingUnusedTimes = unusedTimeSpanList.Except(listUsedTimes);

                        //If the difference in our example above is [4], then [4].Count = 1
                        if (listRemainingUnusedTimes.Count() == 1)
                            return listRemainingUnusedTimes.First();
                    }
                }
                catch { } //No need to dump error as we just need to try and retrieve a time that is unused
            }

            //If any of the above conditions fails, or we get an exception, just return null
            return null;
        }

        /// <summary>
        /// If the requested time clashes, the item falls back to its previous time; if there is
        /// none, its real time is cleared.
        /// </summary>
        private void UpdateTimeAdded(SequenceItem itemChanged, TimeSpan? lastTimeUsed)
        {
            //If this time isn't used, then stop right here as it should be funjctional
            if (GetIsTimeAvailable(itemChanged.RealTime.Value.TimeOfDay))
            {
                //Confirms the requirement is met that the time isn't used
                AddTime(itemChanged.RealTime.Value.TimeOfDay);
            }
            //If a last unused time exists, fall back to it
            else if (lastTimeUsed != null)
            {
                //Sets the new real time
                DateTime now = DateTime.Now;
                // The fallback keeps today's date and drops milliseconds; the fallback hour is not
                // re-added to the table here.
                itemChanged.RealTime = new DateTime(now.Year, now.Month, now.Day, lastTimeUsed.Value.Hours, lastTimeUsed.Value.Minutes, lastTimeUsed.Value.Seconds);
            }
            //Invalid time cause all hours are exhausted. We will allow the real time to be passed, except it will be without a date value. 2/24/2018
            else
                itemChanged.RealTime = null;
        }

        /// <summary>
        /// Hours wrap around midnight, so hour 0 is checked against hours 23 and 1; for example,
        /// 23:30 next to a stored 00:10 gives 1290 minutes by plain subtraction and so passes.
        /// </summary>
        internal bool GetIsTimeAvailable(TimeSpan time)
        {
            int currentTimeKey = time.Hours;

            //Determines if this time has been used
            if (_TimesUsedByHour[currentTimeKey] == null)
            {
                //Determines if this time is at least an hour apart from the neighbouring hours
                //First get the hour before
                int nextTimeKey = currentTimeKey - 1;
                // Hour 0 wraps to 23, so the lookup key always stays in 0-23.
                if (nextTimeKey < 0) nextTimeKey = 23;

                //Get the hour after
                int prevTimeKey = currentTimeKey + 1;
                if (prevTimeKey > 23) prevTimeKey = 0;

                // The names are swapped: tsNextTime holds the hour before and tsPreviousTime holds
                // the hour after.
                TimeSpan? tsNextTime = _TimesUsedByHour[nextTimeKey];
                TimeSpan? tsPreviousTime = _TimesUsedByHour[prevTimeKey];

                double? diff = null;

                //Check if the time to the north is used
                if (tsNextTime != null)
                {
                    if (time > tsNextTime.Value)
                        diff = (time - tsNextTime.Value).TotalMinutes;
                    else
                        diff = (tsNextTime.Value - time).TotalMinutes;
                }

                // For example, 10:30 next to a stored 09:45 is 45 minutes apart and is rejected.
                if (diff != null && diff < 60) return false;

                diff = null;

                //If last time is north
                if (tsPreviousTime != null)
                {
                    //Determines which time is bigger
                    if (time > tsPreviousTime.Value)
                        diff = (time - tsPreviousTime.Value).TotalMinutes;
                    else
                        diff = (tsPreviousTime.Value - time).TotalMinutes;
                }

                if (diff != null && diff < 60) return false;

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Clears the whole hour slot no matter which minute was stored in it.
        /// </summary>
        private void RemoveTime(TimeSpan time)
        {
            int currentTimeKey = time.Hours;
            if (_TimesUsedByHour.ContainsKey(currentTimeKey))
                _TimesUsedByHour[currentTimeKey] = null;
        }

        /// <summary>
        /// Overwrites the hour slot, so only one time per hour is ever kept.
        /// </summary>
        private void AddTime(TimeSpan time)
        {
            int currentTimeKey = time.Hours;
            if (_TimesUsedByHour.ContainsKey(currentTimeKey))
                _TimesUsedByHour[currentTimeKey] = time;
        }

        /// <summary>
        /// Frees the hour slots whose stored times no longer match any item; if no item has a real
        /// time, nothing is freed.
        /// </summary>
        private void UpdateTimeRemoved(IEnumerable<SequenceItem> allItems)
        {
            //Set _TimeusedByHour values to null
            //First get all used timespans off the _Sequence property

            //Create skeleton list to work with
            var lstOfAllTimes = _TimesUsedByHour.Values.Where(q => q != null).Select(q => q.Value).ToList();

            if (lstOfAllTimes == null || !lstOfAllTimes.Any()) return;

            try
            {
                //Create a list that contains all times that have been used
                var listUsedTimes = allItems.Where(q => q.RealTime != null).Select(q => q.RealTime.Value.TimeOfDay).ToList();

                //Determine if any times have been used, if they have, clear the ones that aren't used
                if (listUsedTimes.Any())
                {
                    // Matching compares full TimeOfDay values, so a time that differs only in
                    // seconds counts as unused.
                    var unusedTimes = lstOfAllTimes.Except(listUsedTimes);

                    foreach (TimeSpan unusedItem in unusedTimes)
                        RemoveTime(unusedItem);
                }
            }
            catch { }
        }
    }
}
