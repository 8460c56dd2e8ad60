namespace Nokia.CareSuite.DataPackages.DownloadManager.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("Nokia.CareSuite.DataPackages.DownloadManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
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

        internal static string ArgumentException_EmptyDownloadDirectory
        {
            get
            {
                return ResourceManager.GetString("ArgumentException_EmptyDownloadDirectory", resourceCulture);
            }
        }

        internal static string ArgumentException_EmptyProductCode
        {
            get
            {
                return ResourceManager.GetString("ArgumentException_EmptyProductCode", resourceCulture);
            }
        }

        internal static string ArgumentException_EmptyProductType
        {
            get
            {
                return ResourceManager.GetString("ArgumentException_EmptyProductType", resourceCulture);
            }
        }

        internal static string ArgumentException_EmptySoftwareVersion
        {
            get
            {
                return ResourceManager.GetString("ArgumentException_EmptySoftwareVersion", resourceCulture);
            }
        }

        internal static string ArgumentNullException_TaskIdIsNull
        {
            get
            {
                return ResourceManager.GetString("ArgumentNullException_TaskIdIsNull", resourceCulture);
            }
        }

        internal static string DownloadProgressMessage_DownloadFileBatchCompleted
        {
            get
            {
                return ResourceManager.GetString("DownloadProgressMessage_DownloadFileBatchCompleted", resourceCulture);
            }
        }

        internal static string DownloadProgressMessage_DownloadFileBatchStarted
        {
            get
            {
                return ResourceManager.GetString("DownloadProgressMessage_DownloadFileBatchStarted", resourceCulture);
            }
        }

        internal static string DownloadProgressMessage_DownloadInstallationPackageCanceled
        {
            get
            {
                return ResourceManager.GetString("DownloadProgressMessage_DownloadInstallationPackageCanceled", resourceCulture);
            }
        }

        internal static string DownloadProgressMessage_DownloadInstallationPackageCompleted
        {
            get
            {
                return ResourceManager.GetString("DownloadProgressMessage_DownloadInstallationPackageCompleted", resourceCulture);
            }
        }

        internal static string DownloadProgressMessage_DownloadInstallationPackageStarted
        {
            get
            {
                return ResourceManager.GetString("DownloadProgressMessage_DownloadInstallationPackageStarted", resourceCulture);
            }
        }

        internal static string DownloadProgressMessage_DownloadServiceFilePackageCanceled
        {
            get
            {
                return ResourceManager.GetString("DownloadProgressMessage_DownloadServiceFilePackageCanceled", resourceCulture);
            }
        }

        internal static string DownloadProgressMessage_DownloadServiceFilePackageCompleted
        {
            get
            {
                return ResourceManager.GetString("DownloadProgressMessage_DownloadServiceFilePackageCompleted", resourceCulture);
            }
        }

        internal static string DownloadProgressMessage_DownloadServiceFilePackageStarted
        {
            get
            {
                return ResourceManager.GetString("DownloadProgressMessage_DownloadServiceFilePackageStarted", resourceCulture);
            }
        }

        internal static string DownloadProgressMessage_DownloadVariantPackageCanceled
        {
            get
            {
                return ResourceManager.GetString("DownloadProgressMessage_DownloadVariantPackageCanceled", resourceCulture);
            }
        }

        internal static string DownloadProgressMessage_DownloadVariantPackageCompleted
        {
            get
            {
                return ResourceManager.GetString("DownloadProgressMessage_DownloadVariantPackageCompleted", resourceCulture);
            }
        }

        internal static string DownloadProgressMessage_DownloadVariantPackageStarted
        {
            get
            {
                return ResourceManager.GetString("DownloadProgressMessage_DownloadVariantPackageStarted", resourceCulture);
            }
        }

        internal static string DownloadProgressMessage_StringFormat
        {
            get
            {
                return ResourceManager.GetString("DownloadProgressMessage_StringFormat", resourceCulture);
            }
        }
    }
}
