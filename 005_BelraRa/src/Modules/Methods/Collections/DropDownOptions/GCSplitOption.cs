/*
 * Supplies the GC split choices for drop-down lists; each option pairs a GCSplitOption value with
 * its display name from GCSplitTypesExtensions.
 */
using Belrador.Common.Collections.OptionModels;
using BelraRa.Infrastructure.Enums;
using System.Collections.ObjectModel;

namespace BelraRa.Modules.Methods.Collections.DropDownOptions
{
    public sealed class GCSplitDropDownOption : OptionModelBase<GCSplitOption>
    {
        public GCSplitDropDownOption()
        {
        }

        public GCSplitDropDownOption(GCSplitOption value)
            : base
            (
                GCSplitTypesExtensions.GetDisplayName(value),
                value
            )
        {
        }
    }

    public static class GCSplitOptionCollection
    {
        /// <summary>
        /// Returns a new collection on every call, with Split first and Splitless second.
        /// </summary>
        public static ObservableCollection<GCSplitDropDownOption> GetGCSplitOptions()
        {
            return new ObservableCollection<GCSplitDropDownOption>
            {
                new GCSplitDropDownOption(GCSplitOption.Split),
                new GCSplitDropDownOption(GCSplitOption.Splitless)
            };
        }
        /// <summary>
        /// Built once from GetGCSplitOptions when the class initializes and shared by every caller,
        /// unlike the method, which builds a fresh collection each time.
        /// </summary>
        public static ObservableCollection<GCSplitDropDownOption> GCSplitOptions = GetGCSplitOptions();
    }
}
