/*
 * Holds two sets of drop-down choices, each option wrapping an enum value with its display name:
 * GC start options (Step17, then Step13E1) and rotary trap valve positions. In each set, the Get
 * method returns a new collection per call, while the static field keeps one instance made at type
 * initialisation and shared by every user.
 */
using Belrador.Common.Collections.OptionModels;
using BelraRa.Infrastructure.Enums;
using System.Collections.ObjectModel;


namespace BelraRa.Modules.Methods.Collections.DropDownOptions
{
    public sealed class GCStartDropDownOption : OptionModelBase<GCStartOption>
    {
        public GCStartDropDownOption() { }
        public GCStartDropDownOption(GCStartOption value) : base(value.GetDisplayName(), value) { }
    }

    public static class GCStartOptionCollection
    {
        public static ObservableCollection<GCStartDropDownOption> GetGCStartOptions() => new ObservableCollection<GCStartDropDownOption>()
        {
            new GCStartDropDownOption(GCStartOption.Step17),
            new GCStartDropDownOption(GCStartOption.Step13E1),
        };

        public static ObservableCollection<GCStartDropDownOption> GCStartOptions = GetGCStartOptions();
    }

    public sealed class RotaryTrapDropDownOption : OptionModelBase<TrapValvePositions>
    {
        public RotaryTrapDropDownOption() { }
        public RotaryTrapDropDownOption(TrapValvePositions value) : base(value.GetDisplayName(), value) { }
    }

    public static class RotaryTrapOptionCollection
    {
        /// <summary>
        /// This list backs RotaryTrapOptions, with Off placed second, between M1M2 and M2M3.
        /// </summary>
        public static ObservableCollection<RotaryTrapDropDownOption> GetM2PreheatRotaryTrapOptions() => new ObservableCollection<RotaryTrapDropDownOption>()
        {
            new RotaryTrapDropDownOption(TrapValvePositions.M1M2),
            new RotaryTrapDropDownOption(TrapValvePositions.Off),
            new RotaryTrapDropDownOption(TrapValvePositions.M2M3),
        };

        public static ObservableCollection<RotaryTrapDropDownOption> RotaryTrapOptions = GetM2PreheatRotaryTrapOptions();
    }
}
