/*
 * Option item for an inlet type, with its display name taken from the type's GetDisplayName
 * extension.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;


namespace BelraRa.Modules.Configuration.Collections
{
    public class InletOption : Belrador.Common.Collections.OptionModels.OptionModelBase<InletTypes>
	{
		public InletOption()
		{
		}

		public InletOption(InletTypes inletValue) : base(inletValue.GetDisplayName(), inletValue)
		{
		}

	}
}
