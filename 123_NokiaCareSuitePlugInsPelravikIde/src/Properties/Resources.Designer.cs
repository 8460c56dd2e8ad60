namespace Nokia.CareSuite.PlugIns.PelravikIdentityReader.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.PelravikIdentityReader.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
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

        internal static string ChangeProductModeMessage
        {
            get
            {
                return ResourceManager.GetString("ChangeProductModeMessage", resourceCulture);
            }
        }

        internal static string Feature_DisplayName
        {
            get
            {
                return ResourceManager.GetString("Feature_DisplayName", resourceCulture);
            }
        }

        internal static global::System.Drawing.Icon Feature_Icon
        {
            get
            {
                object obj = ResourceManager.GetObject("Feature_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static string FeatureNameForActionReporting
        {
            get
            {
                return ResourceManager.GetString("FeatureNameForActionReporting", resourceCulture);
            }
        }

        internal static string FileNotWritable
        {
            get
            {
                return ResourceManager.GetString("FileNotWritable", resourceCulture);
            }
        }

        internal static string FolderPath
        {
            get
            {
                return ResourceManager.GetString("FolderPath", resourceCulture);
            }
        }

        internal static string HwIdLabel
        {
            get
            {
                return ResourceManager.GetString("HwIdLabel", resourceCulture);
            }
        }

        internal static string ImeiLabel
        {
            get
            {
                return ResourceManager.GetString("ImeiLabel", resourceCulture);
            }
        }

        internal static string OverviewHeaderText
        {
            get
            {
                return ResourceManager.GetString("OverviewHeaderText", resourceCulture);
            }
        }

        internal static string OverviewText
        {
            get
            {
                return ResourceManager.GetString("OverviewText", resourceCulture);
            }
        }

        internal static string PathLabelText
        {
            get
            {
                return ResourceManager.GetString("PathLabelText", resourceCulture);
            }
        }

        internal static string PluginFailedMessage
        {
            get
            {
                return ResourceManager.GetString("PluginFailedMessage", resourceCulture);
            }
        }

        internal static string PluginName
        {
            get
            {
                return ResourceManager.GetString("PluginName", resourceCulture);
            }
        }

        internal static string PluginStarted
        {
            get
            {
                return ResourceManager.GetString("PluginStarted", resourceCulture);
            }
        }

        internal static string ProductDisconnectedMessage
        {
            get
            {
                return ResourceManager.GetString("ProductDisconnectedMessage", resourceCulture);
            }
        }

        internal static string PsnLabel
        {
            get
            {
                return ResourceManager.GetString("PsnLabel", resourceCulture);
            }
        }

        internal static string ReadButtonText
        {
            get
            {
                return ResourceManager.GetString("ReadButtonText", resourceCulture);
            }
        }

        internal static string SaveButtonText
        {
            get
            {
                return ResourceManager.GetString("SaveButtonText", resourceCulture);
            }
        }
    }
}
