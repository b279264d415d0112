/*
 * Option model for a SampleHours value whose display name comes from GetDisplayName; the copy
 * constructor duplicates another option's DisplayName and Value.
 */
using Belrador.Common.Collections.OptionModels;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Infrastructure.Collections;

public class SampleHoursOption : OptionModelBase<SampleHours>
{
    public SampleHoursOption()
    { }

    public SampleHoursOption(SampleHoursOption SampleHoursOption) : base(SampleHoursOption.DisplayName, SampleHoursOption.Value)
    { }

    public SampleHoursOption(SampleHours value) : base(value.GetDisplayName(), value)
    { }
}
