/*
 * Builds, on first use of the class, the shared list of 7200 choices: a --Select-- entry mapped to
 * Error first, then the three CTS variants in fixed order. The public static field holds one
 * mutable instance, so a change made through it is seen by every reader.
 */
using System.Collections.ObjectModel;

using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Configuration.Collections
{
	public static class E7200OptionCollection
	{
		#region Get Default Options

		private static ObservableCollection<E7200Option> Get7200Options()
		{
			return new ObservableCollection<E7200Option>()
			{
				GetError7200Option(),
				GetIs7200CtsOption(),
				GetIs7200CtsC117Option(),
				GetIs7200CtsC2Option()
			};
		}

		#endregion

		#region Get Specific Options

		private static E7200Option GetError7200Option()
		{
			return new E7200Option("--Select--", E7200Types.Error);
		}

		private static E7200Option GetIs7200CtsOption()
		{
			return new E7200Option("7200 CTS", E7200Types.Is7200Cts);
		}

		private static E7200Option GetIs7200CtsC117Option()
		{
			return new E7200Option("7200 CTS C117", E7200Types.Is7200CtsC117);
		}

		private static E7200Option GetIs7200CtsC2Option()
		{
			return new E7200Option("7200 CTS C2", E7200Types.Is7200CtsC2);
		}

		#endregion

		public static ObservableCollection<E7200Option> E7200Options = Get7200Options();
	}
}
