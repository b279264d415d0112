using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace BelraRa.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.7.0.0")]
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool IsTestMode
        {
            get { return (bool)this["IsTestMode"]; }
            set { this["IsTestMode"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("True")]
        public bool ShowRTDiagnostics
        {
            get { return (bool)this["ShowRTDiagnostics"]; }
            set { this["ShowRTDiagnostics"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool EnableVerboseSafetyOutput
        {
            get { return (bool)this["EnableVerboseSafetyOutput"]; }
            set { this["EnableVerboseSafetyOutput"] = value; }
        }
    }
}
