/*
 * Provides one shared, read-only list of the schedule interval choices, built once when the class
 * is first used.
 */
using System.Collections.ObjectModel;

namespace BelraRa.Modules.RealTimeSampling
{
    public static class RealTimeScheduleIntervalOptionCollection
    {
        #region Properties

        public static ReadOnlyObservableCollection<RealTimeScheduleIntervalOption> RealTimeScheduleIntervalOptions { get; } = GetRealTimeScheduleIntervalOptions();

        #endregion Properties

        #region Methods
        private static ReadOnlyObservableCollection<RealTimeScheduleIntervalOption> GetRealTimeScheduleIntervalOptions()
        {
            // Values are in hours, matching the labels: "6 mins" is 0.1 because 6 of 60 minutes is
            // a tenth of an hour.
            var realTimeScheduleIntervalOptions = new ObservableCollection<RealTimeScheduleIntervalOption>()
            {
                new RealTimeScheduleIntervalOption("6 mins", 0.1),
                new RealTimeScheduleIntervalOption("15 mins", 0.25),
                new RealTimeScheduleIntervalOption("30 mins", 0.5),
                new RealTimeScheduleIntervalOption("Hour", 1),
                new RealTimeScheduleIntervalOption("2 Hours", 2),
                new RealTimeScheduleIntervalOption("3 Hours", 3),
                new RealTimeScheduleIntervalOption("4 Hours", 4),
                new RealTimeScheduleIntervalOption("6 Hours", 6)
            };
            // Only the read-only wrapper is exposed, so the list cannot gain or lose entries after
            // construction.
            return new ReadOnlyObservableCollection<RealTimeScheduleIntervalOption>(realTimeScheduleIntervalOptions);
        }
        #endregion Methods
    }
}
