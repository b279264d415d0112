using System;

namespace Belrador.Common.Functions.Mathematics
{
    /// <summary>
    /// A span from Min to Max. ContainsValue leaves out both ends unless asked to include them.
    /// </summary>
    public class Range<T> where T : IComparable<T>
    {
        public Range(T min, T max)
        {
            Min = min;
            Max = max;
        }

        public T Min { get; }

        public T Max { get; }

        public bool ContainsValue(T value, bool isInclusive = false)
        {
            if (isInclusive)
                return value.CompareTo(Min) >= 0 && value.CompareTo(Max) <= 0;

            return value.CompareTo(Min) > 0 && value.CompareTo(Max) < 0;
        }
    }

    /// <summary>
    /// A range of doubles.
    /// </summary>
    public class Range : Range<double>
    {
        public Range(double min, double max) : base(min, max)
        {
        }
    }
}
