/*
 * Defines a file-extension option, plus helpers that add or remove one extension type's option in
 * a caller's collection and a shared default list. Each helper builds a fresh option from the type
 * and relies on the collection's Contains and Remove, so matches depend on how the base option
 * type compares instances. Failures, including a type with no option such as NONE, are logged and
 * traced instead of reaching the caller.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;

using Belrador.Common.Collections.OptionModels;
using Belrador.Logging;

using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Configuration.Collections
{
	public class ExtensionOption : OptionModelBase<ExtensionTypes>
	{
		public ExtensionOption()
		{
		}

		/// <summary>
		/// Copies the display name and value of another option into a new instance.
		/// </summary>
		public ExtensionOption(ExtensionOption extensionOption) : base(extensionOption.DisplayName, extensionOption.Value)
		{
		}

		public ExtensionOption(string displayName, ExtensionTypes value) : base(displayName, value)
		{
		}
	}

	public static class ExtensionOptionCollection
	{
		/// <summary>
		/// Adds the option only when an equal one is absent, so repeating a call for the same type
		/// leaves a single entry.
		/// </summary>
		public static void AddExtensionOptionToCollection(ExtensionTypes extensionType, ObservableCollection<ExtensionOption> extensionOptionCollection)
		{
			try
			{
				var extensionOption = new ExtensionOption();
				extensionOption = GetExtensionOption(extensionType);
				var itemExists = CheckIsExtensionOptionInCollection(extensionOption, extensionOptionCollection);

				if (itemExists == true) { return; }
				else { extensionOptionCollection.Add(extensionOption); }
			}
			catch (System.Exception ex)
			{
				DebugLog.WriteToLog(Paths.Current.Logs, ex, "");
				System.Diagnostics.Trace.WriteLine("ExtensionOptionCollection");
				System.Diagnostics.Trace.WriteLine(ex.Message);
				System.Diagnostics.Trace.WriteLine(ex.StackTrace);
			}
		}

		/// <summary>
		/// Removing a type that isn't present changes nothing.
		/// </summary>
		public static void RemoveExtensionOptionFromCollection(ExtensionTypes extensionType, ObservableCollection<ExtensionOption> extensionOptionCollection)
		{
			try
			{
				var extensionOption = new ExtensionOption();
				extensionOption = GetExtensionOption(extensionType);
				var itemExists = CheckIsExtensionOptionInCollection(extensionOption, extensionOptionCollection);

				if (itemExists == true)
				{
					extensionOptionCollection.Remove(extensionOption);
					return;
				}
				else 
				{
					return;
				}
			}
			catch (System.Exception ex)
			{
				DebugLog.WriteToLog(Paths.Current.Logs, ex, "");
				System.Diagnostics.Trace.WriteLine("ExtensionOptionCollection");
				System.Diagnostics.Trace.WriteLine(ex.Message);
				System.Diagnostics.Trace.WriteLine(ex.StackTrace);
			}
		}

		/// <summary>
		/// The catch only rethrows, so any exception reaches the handlers in Add and Remove.
		/// </summary>
		private static bool CheckIsExtensionOptionInCollection(ExtensionOption extensionOption, ObservableCollection<ExtensionOption> extensionOptionCollection)
		{
			var itemExists = false;

			try
			{
				itemExists = extensionOptionCollection.Contains(extensionOption);
			}
			catch
			{
				throw;
			}

			return itemExists;
		}

		#region Get Default Options

		private static ObservableCollection<ExtensionOption> GetDefaultExtensionOptions()
		{
			return new ObservableCollection<ExtensionOption>()
			{
				GetErrorExtensionOption(),
				GetMILExtensionOption(),
				GetCTSExtensionOption(),
				GetCTSC2ExtensionOption(),
				GetCTSC117ExtensionOption()
			};
		}

		#endregion

		#region Get Specific Options

		private static ExtensionOption GetErrorExtensionOption()
		{
			return new ExtensionOption("--Select--", ExtensionTypes.NONE);
		}

		/// <summary>
		/// Example: CTSC2 gives an option labelled .CTSC2, while NONE and any unlisted type throw
		/// ArgumentException. Add and Remove log that exception, so the placeholder can't be added
		/// or removed through them.
		/// </summary>
		private static ExtensionOption GetExtensionOption(ExtensionTypes extensionType)
		{
			try
			{
				switch (extensionType)
				{
					case ExtensionTypes.MIL:
						return GetMILExtensionOption();
					case ExtensionTypes.CTS:
						return GetCTSExtensionOption();
                    case ExtensionTypes.CTSC2:
                        return GetCTSC2ExtensionOption();
                    case ExtensionTypes.CTSC117:
                        return GetCTSC117ExtensionOption();
                    default:
						throw new System.ArgumentException("Invalid extension type requested, cannot return ExtensionOption");
				}
			}
			catch
			{
				throw;
			}
		}

		private static ExtensionOption GetCTSExtensionOption()
		{
			return new ExtensionOption($".{"CTS"}", ExtensionTypes.CTS);
		}

		private static ExtensionOption GetCTSC117ExtensionOption()
		{
			return new ExtensionOption($".{"CTSC117"}", ExtensionTypes.CTSC117);
		}
        private static ExtensionOption GetCTSC2ExtensionOption()
        {
            return new ExtensionOption($".{"CTSC2"}", ExtensionTypes.CTSC2);
        }

        private static ExtensionOption GetMILExtensionOption()
		{
			return new ExtensionOption($".{"MIL"}", ExtensionTypes.MIL);
		}

		#endregion

		/// <summary>
		/// Built once on first use of the class, with the NONE placeholder first; each getter makes
		/// new instances, none shared with this list.
		/// </summary>
		public static ObservableCollection<ExtensionOption> DefaultExtensionOptions = GetDefaultExtensionOptions();
	}
}
