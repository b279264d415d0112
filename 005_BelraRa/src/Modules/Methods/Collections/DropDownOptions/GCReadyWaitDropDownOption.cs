/*
 * Supplies the GC-ready wait choices NoWait, Step2 and Step14, in that order, each wrapping the
 * enum value with its display name. Calling GetGCReadyWaitOptions yields a separate collection
 * every time. The static GCReadyWaitOptions field instead keeps a single instance, created when
 * the class is initialised, so changes to it are seen by all readers.
 */
using Belrador.Common.Collections.OptionModels;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using System.Collections.ObjectModel;

namespace BelraRa.Modules.Methods.Collections.DropDownOptions
{
    public sealed class GCReadyWaitDropDownOption : OptionModelBase<GCReadyWaitOption>
    {
        public GCReadyWaitDropDownOption() { }
        public GCReadyWaitDropDownOption(GCReadyWaitOption value) : base(value.GetDisplayName(), value) { }
    }

    public static class GCReadyWaitOptionCollection
    {
        public static ObservableCollection<GCReadyWaitDropDownOption> GetGCReadyWaitOptions() => new ObservableCollection<GCReadyWaitDropDownOption>()
        {
            new GCReadyWaitDropDownOption(GCReadyWaitOption.NoWait),
            new GCReadyWaitDropDownOption(GCReadyWaitOption.Step2),
            new GCReadyWaitDropDownOption(GCReadyWaitOption.Step14),
        };

        public static ObservableCollection<GCReadyWaitDropDownOption> GCReadyWaitOptions = GetGCReadyWaitOptions();
    }
}
