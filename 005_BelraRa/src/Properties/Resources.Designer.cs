using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace BelraRa.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("BelraRa.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Default
        {
            get { return ResourceManager.GetString("Default", resourceCulture); }
        }

        internal static string Unicard16
        {
            get { return ResourceManager.GetString("Unicard16", resourceCulture); }
        }

        internal static string Unicard17
        {
            get { return ResourceManager.GetString("Unicard17", resourceCulture); }
        }

        internal static string Unicard4
        {
            get { return ResourceManager.GetString("Unicard4", resourceCulture); }
        }

        internal static string Unicard5
        {
            get { return ResourceManager.GetString("Unicard5", resourceCulture); }
        }

        internal static string Unicard6
        {
            get { return ResourceManager.GetString("Unicard6", resourceCulture); }
        }

        internal static string Unicard7
        {
            get { return ResourceManager.GetString("Unicard7", resourceCulture); }
        }

        internal static string Unicard8
        {
            get { return ResourceManager.GetString("Unicard8", resourceCulture); }
        }

        internal static string Unicard9
        {
            get { return ResourceManager.GetString("Unicard9", resourceCulture); }
        }
    }
}
