/*
 * Pairs a menu label with the numeric value used for a real-time schedule interval.
 */
using Belrador.Common.Collections.OptionModels;

namespace BelraRa.Modules.RealTimeSampling
{
    public sealed class RealTimeScheduleIntervalOption : OptionModelBase<double>
    {
        public RealTimeScheduleIntervalOption(string menuItemName, double value) : base(menuItemName, value)
        { }
    }
}
