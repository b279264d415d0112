/*
 * Option model for a SamplerTypes value, labelled by GetDisplayName; the copy constructor rebuilds
 * an option from another option's DisplayName and Value.
 */
using Belrador.Common.Collections.OptionModels;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Infrastructure.Collections;

public class SamplerOption : OptionModelBase<SamplerTypes>
{
    public SamplerOption()
    { }

    public SamplerOption(SamplerOption SamplerTypeOption) : base(SamplerTypeOption.DisplayName, SamplerTypeOption.Value)
    { }

    public SamplerOption(SamplerTypes value) : base(value.GetDisplayName(), value)
    { }
}
