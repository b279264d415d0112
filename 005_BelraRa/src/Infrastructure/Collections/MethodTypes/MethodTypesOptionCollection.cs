/*
 * Builds a shared list of method type options, shown by their file extension, once when the class
 * is first used. A "--Select--" entry mapped to MethodTypes.ERROR comes first.
 */
using System.Collections.ObjectModel;

namespace BelraRa.Infrastructure.Collections.MethodTypes;

public static class MethodTypesOptionCollection
{
    private static ObservableCollection<MethodTypesOption> GetDefaultExtensionOptions()
    {
        // The order here is the display order: the ERROR placeholder, then MIL, CTS, CTSC2 and
        // CTSC117.
        return new ObservableCollection<MethodTypesOption>()
        {
            GetErrorExtensionOption(),
            GetMILExtensionOption(),
            GetCTSExtensionOption(),
            GetCTSC2ExtensionOption(),
            GetCTSC117ExtensionOption()
        };
    }

    private static MethodTypesOption GetCTSC2ExtensionOption()
    {
        return new MethodTypesOption(".CTSC2",
            Data.Enums.MethodTypes.CTSC2
        );
    }

    private static MethodTypesOption GetCTSC117ExtensionOption()
    {
        return new MethodTypesOption(".CTSC117",
            Data.Enums.MethodTypes.CTSC117
        );
    }

    private static MethodTypesOption GetCTSExtensionOption()
    {
        return new MethodTypesOption(".CTS",
            Data.Enums.MethodTypes.CTS
        );
    }

    private static MethodTypesOption GetErrorExtensionOption()
    {
        return new MethodTypesOption("--Select--",
            Data.Enums.MethodTypes.ERROR
        );
    }

    private static MethodTypesOption GetMILExtensionOption()
    {
        return new MethodTypesOption(".MIL",
            Data.Enums.MethodTypes.MIL
        );
    }

    /// <summary>
    /// This is a public static field, so every caller gets the same ObservableCollection instance
    /// and any change to it is seen everywhere.
    /// </summary>
    public static ObservableCollection<MethodTypesOption> DefaultExtensionOptions = GetDefaultExtensionOptions();
}
