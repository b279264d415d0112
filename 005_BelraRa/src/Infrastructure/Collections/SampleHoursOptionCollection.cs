/*
 * Holds one shared list of SampleHoursOption entries, one for each SampleHours value from None
 * through TwentyFour, built by GetDefaultOptions when the class is first used.
 */
using BelraRa.Infrastructure.Enums;
using System.Collections.ObjectModel;

namespace BelraRa.Infrastructure.Collections;

public static class SampleHoursOptionCollection
{
    private static ObservableCollection<SampleHoursOption> GetDefaultOptions()
    {
        // There are twenty-five entries in ascending order, so index 0 holds None and index 24
        // holds TwentyFour, with each index matching the number in the member name.
        return new ObservableCollection<SampleHoursOption>()
        {
            new SampleHoursOption(SampleHours.None),
            new SampleHoursOption(SampleHours.One),
            new SampleHoursOption(SampleHours.Two),
            new SampleHoursOption(SampleHours.Three),
            new SampleHoursOption(SampleHours.Four),
            new SampleHoursOption(SampleHours.Five),
            new SampleHoursOption(SampleHours.Six),
            new SampleHoursOption(SampleHours.Seven),
            new SampleHoursOption(SampleHours.Eight),
            new SampleHoursOption(SampleHours.Nine),
            new SampleHoursOption(SampleHours.Ten),
            new SampleHoursOption(SampleHours.Eleven),
            new SampleHoursOption(SampleHours.Twelve),
            new SampleHoursOption(SampleHours.Thirteen),
            new SampleHoursOption(SampleHours.Fourteen),
            new SampleHoursOption(SampleHours.Fifteen),
            new SampleHoursOption(SampleHours.Sixteen),
            new SampleHoursOption(SampleHours.Seventeen),
            new SampleHoursOption(SampleHours.Eighteen),
            new SampleHoursOption(SampleHours.Nineteen),
            new SampleHoursOption(SampleHours.Twenty),
            new SampleHoursOption(SampleHours.TwentyOne),
            new SampleHoursOption(SampleHours.TwentyTwo),
            new SampleHoursOption(SampleHours.TwentyThree),
            new SampleHoursOption(SampleHours.TwentyFour)
        };
    }

    /// <summary>
    /// This is a public static field, so callers share one ObservableCollection and edits to it
    /// reach every binding that uses it. Reassigning the field replaces the list for all later
    /// readers.
    /// </summary>
    public static ObservableCollection<SampleHoursOption> SampleHoursOptions = GetDefaultOptions();
}
