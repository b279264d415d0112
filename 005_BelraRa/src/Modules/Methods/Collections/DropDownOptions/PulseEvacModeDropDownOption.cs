/*
 * Lists the pulse evacuation modes Off, Mode1 and Mode2 as drop-down options, each labelled with
 * its value's display name. GetPulseEvacModeOptions returns a fresh collection per call.
 * PulseEvacModeOptions is one shared collection created during type initialisation.
 */
using Belrador.Common.Collections.OptionModels;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using System.Collections.ObjectModel;


namespace BelraRa.Modules.Methods.Collections.DropDownOptions
{
    public sealed class PulseEvacModeOption : OptionModelBase<PulseEvacMode>
    {
        public PulseEvacModeOption() { }
        public PulseEvacModeOption(PulseEvacMode value) : base(value.GetDisplayName(), value) { }
    }

    public static class PulseEvacModeOptionCollection
    {
        public static ObservableCollection<PulseEvacModeOption> GetPulseEvacModeOptions() => new ObservableCollection<PulseEvacModeOption>()
        {
            new PulseEvacModeOption(PulseEvacMode.Off),
            new PulseEvacModeOption(PulseEvacMode.Mode1),
            new PulseEvacModeOption(PulseEvacMode.Mode2),
        };

        public static ObservableCollection<PulseEvacModeOption> PulseEvacModeOptions = GetPulseEvacModeOptions();
    }
}
