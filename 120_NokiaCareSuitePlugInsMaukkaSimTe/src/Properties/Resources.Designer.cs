namespace Nokia.CareSuite.PlugIns.MaukkaSimTest.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.MaukkaSimTest.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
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

        /// <summary>
        /// Looks up the feature display name.
        /// </summary>
        internal static string Feature_DisplayName
        {
            get
            {
                return ResourceManager.GetString("Feature_DisplayName", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the feature icon.
        /// </summary>
        internal static System.Drawing.Icon Feature_Icon
        {
            get
            {
                object obj = ResourceManager.GetObject("Feature_Icon", resourceCulture);
                return (System.Drawing.Icon)obj;
            }
        }

        /// <summary>
        /// Looks up the no product connected text.
        /// </summary>
        internal static string NoProductConnected
        {
            get
            {
                return ResourceManager.GetString("NoProductConnected", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the overview text.
        /// </summary>
        internal static string OverviewText
        {
            get
            {
                return ResourceManager.GetString("OverviewText", resourceCulture);
            }
        }
    }
}
