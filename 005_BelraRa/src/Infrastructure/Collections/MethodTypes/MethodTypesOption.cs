/*
 * Pairs a display name with a Data.Enums.MethodTypes value on OptionModelBase; the copy
 * constructor builds a new option from another option's DisplayName and Value.
 */
using Belrador.Common.Collections.OptionModels;

namespace BelraRa.Infrastructure.Collections.MethodTypes;

public class MethodTypesOption : OptionModelBase<Data.Enums.MethodTypes>
{
    public MethodTypesOption()
    { }

    public MethodTypesOption(MethodTypesOption methodTypesOption) 
        : base(methodTypesOption.DisplayName, methodTypesOption.Value)
    { }

    public MethodTypesOption(string displayName, Data.Enums.MethodTypes value)
        : base(displayName, value)
    { }
}
