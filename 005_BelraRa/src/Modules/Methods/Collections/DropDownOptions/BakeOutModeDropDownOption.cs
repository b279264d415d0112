/*
 * Provides the bake-out mode choices for a drop-down, each option pairing a BakeOutModeTypes value
 * with its display name, listed as Mode1, Mode2, Mode3. GetBakeOutModeOptions builds a new
 * collection on every call. BakeOutModeOptions holds one collection, built at type initialisation,
 * that every user of the field shares.
 */
using Belrador.Common.Collections.OptionModels;
using BelraRa.Infrastructure.Enums;
using System.Collections.ObjectModel;


namespace BelraRa.Modules.Methods.Collections.DropDownOptions
{
    public sealed class BakeOutModeDropDownOption : OptionModelBase<BakeOutModeTypes>
    {
        public BakeOutModeDropDownOption() { }
        public BakeOutModeDropDownOption(BakeOutModeTypes value) : base(value.GetDisplayName(), value) { }
    }

    public static class BakeOutModeOptionCollection
    {
        public static ObservableCollection<BakeOutModeDropDownOption> GetBakeOutModeOptions() => new ObservableCollection<BakeOutModeDropDownOption>()
        {
            new BakeOutModeDropDownOption(BakeOutModeTypes.Mode1),
            new BakeOutModeDropDownOption(BakeOutModeTypes.Mode2),
            new BakeOutModeDropDownOption(BakeOutModeTypes.Mode3),
        };

        public static ObservableCollection<BakeOutModeDropDownOption> BakeOutModeOptions = GetBakeOutModeOptions();
    }
}
