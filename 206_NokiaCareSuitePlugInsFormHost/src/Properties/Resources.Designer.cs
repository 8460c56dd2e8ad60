#pragma warning disable 1591

namespace Nokia.CareSuite.PlugIns.FormHost.Properties
{
    #region Using Directives

    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Resources;

    #endregion Using Directives

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    var temp = new ResourceManager("Nokia.CareSuite.PlugIns.FormHost.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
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

        internal static string ErrorDialog_ClipboardText_FormatString
        {
            get
            {
                return ResourceManager.GetString("ErrorDialog_ClipboardText_FormatString", resourceCulture);
            }
        }

        internal static string ErrorDialog_DescriptionText_Default
        {
            get
            {
                return ResourceManager.GetString("ErrorDialog_DescriptionText_Default", resourceCulture);
            }
        }

        internal static string ErrorDialog_ErrorText_Default
        {
            get
            {
                return ResourceManager.GetString("ErrorDialog_ErrorText_Default", resourceCulture);
            }
        }

        internal static string ErrorDialog_HeaderText_Default
        {
            get
            {
                return ResourceManager.GetString("ErrorDialog_HeaderText_Default", resourceCulture);
            }
        }

        internal static string ErrorDialog_Text_Default
        {
            get
            {
                return ResourceManager.GetString("ErrorDialog_Text_Default", resourceCulture);
            }
        }

        internal static string InvalidOperationException_Message_UnableToRetrievePredefinedImage
        {
            get
            {
                return ResourceManager.GetString("InvalidOperationException_Message_UnableToRetrievePredefinedImage", resourceCulture);
            }
        }

        internal static Bitmap MessageDialog_Image_Completion
        {
            get
            {
                var obj = ResourceManager.GetObject("MessageDialog_Image_Completion", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap MessageDialog_Image_Error
        {
            get
            {
                var obj = ResourceManager.GetObject("MessageDialog_Image_Error", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap MessageDialog_Image_Warning
        {
            get
            {
                var obj = ResourceManager.GetObject("MessageDialog_Image_Warning", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static string MessageDialog_Text_Default
        {
            get
            {
                return ResourceManager.GetString("MessageDialog_Text_Default", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
