namespace Nomad.Plugin.VirusTotalPlugin.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static CultureInfo resourceCulture;
        private static ResourceManager resourceMan;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("Nomad.Plugin.VirusTotalPlugin.Properties.Resources", typeof(Nomad.Plugin.VirusTotalPlugin.Properties.Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        internal static string sAnalyseSuspiciousFile
        {
            get
            {
                return ResourceManager.GetString("sAnalyseSuspiciousFile", resourceCulture);
            }
        }

        internal static string sCaptionError
        {
            get
            {
                return ResourceManager.GetString("sCaptionError", resourceCulture);
            }
        }
    }
}
