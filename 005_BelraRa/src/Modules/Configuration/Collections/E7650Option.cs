/*
 * Option item pairing a display name with a 7650 value for selection lists.
 */
using Belrador.Common.Collections.OptionModels;

using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Configuration.Collections
{
	public class E7650Option : OptionModelBase<E7650Types>
	{
		public E7650Option()
		{
		}

		public E7650Option(string displayName, E7650Types value) : base(displayName, value)
		{
		}
	}
}
