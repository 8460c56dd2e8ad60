using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        internal static Bitmap als_covered
        {
            get
            {
                var obj = ResourceManager.GetObject("als_covered", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap als_uncovered
        {
            get
            {
                var obj = ResourceManager.GetObject("als_uncovered", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static string AlsTestInstruction
        {
            get { return ResourceManager.GetString("AlsTestInstruction", resourceCulture); }
        }

        internal static string ClearResultText
        {
            get { return ResourceManager.GetString("ClearResultText", resourceCulture); }
        }

        internal static string ConnectionCouldNotOpen
        {
            get { return ResourceManager.GetString("ConnectionCouldNotOpen", resourceCulture); }
        }

        internal static string DeviceDoesNotResponse
        {
            get { return ResourceManager.GetString("DeviceDoesNotResponse", resourceCulture); }
        }

        internal static string Feature_DisplayName
        {
            get { return ResourceManager.GetString("Feature_DisplayName", resourceCulture); }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if(Equals(resourceMan, null))
                {
                    var temp0 = new ResourceManager(
                        "Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest.Properties.Resources",
                        typeof (Resources).Assembly);
                    resourceMan = temp0;
                }
                return resourceMan;
            }
        }

        internal static Bitmap braretix_als_instruction
        {
            get
            {
                var obj = ResourceManager.GetObject("braretix_als_instruction", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Icon BraretixAmbientLightSensorTestIcon
        {
            get
            {
                var obj = ResourceManager.GetObject("BraretixAmbientLightSensorTestIcon", resourceCulture);
                return (Icon) obj;
            }
        }

        internal static string OverviewHeaderText
        {
            get { return ResourceManager.GetString("OverviewHeaderText", resourceCulture); }
        }

        internal static string OverviewText
        {
            get { return ResourceManager.GetString("OverviewText", resourceCulture); }
        }

        internal static string ProductDisconnectedMessage
        {
            get { return ResourceManager.GetString("ProductDisconnectedMessage", resourceCulture); }
        }
    }
}
