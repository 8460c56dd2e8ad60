namespace Nokia.CareSuite.PlugIns.Downloads.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.Downloads.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CancelButton_ToolTip {
            get {
                return ResourceManager.GetString("CancelButton_ToolTip", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap CancelButtonDisabled {
            get {
                object obj = ResourceManager.GetObject("CancelButtonDisabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap CancelButtonMouseOver {
            get {
                object obj = ResourceManager.GetObject("CancelButtonMouseOver", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap CancelButtonNormal {
            get {
                object obj = ResourceManager.GetObject("CancelButtonNormal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DownloadTaskAdapter_DisplayName_File4Batch {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_DisplayName_File4Batch", resourceCulture);
            }
        }
        
        internal static string DownloadTaskAdapter_DisplayName_File5Batch {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_DisplayName_File5Batch", resourceCulture);
            }
        }
        
        internal static string DownloadTaskAdapter_DisplayName_ServiceFilePackage {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_DisplayName_ServiceFilePackage", resourceCulture);
            }
        }
        
        internal static string DownloadTaskAdapter_DisplayName_VariantPackage {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_DisplayName_VariantPackage", resourceCulture);
            }
        }
        
        internal static string DownloadTaskAdapter_ProgressMessage_Canceled {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_ProgressMessage_Canceled", resourceCulture);
            }
        }
        
        internal static string DownloadTaskAdapter_ProgressMessage_Completed {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_ProgressMessage_Completed", resourceCulture);
            }
        }
        
        internal static string DownloadTaskAdapter_ProgressMessage_Failed {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_ProgressMessage_Failed", resourceCulture);
            }
        }
        
        internal static string DownloadTaskAdapter_ProgressMessage_InProgressStringFormat {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_ProgressMessage_InProgressStringFormat", resourceCulture);
            }
        }
        
        internal static string DownloadTaskAdapter_ProgressMessage_NotAvailable {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_ProgressMessage_NotAvailable", resourceCulture);
            }
        }
        
        internal static string DownloadTaskAdapter_ProgressMessage_NotStarted {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_ProgressMessage_NotStarted", resourceCulture);
            }
        }
        
        internal static string DownloadTaskAdapter_TaskDetails_File4BatchStringFormat {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_TaskDetails_File4BatchStringFormat", resourceCulture);
            }
        }
        
        internal static string DownloadTaskAdapter_TaskDetails_File5BatchStringFormat {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_TaskDetails_File5BatchStringFormat", resourceCulture);
            }
        }
        
        internal static string DownloadTaskAdapter_TaskDetails_NotAvailable {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_TaskDetails_NotAvailable", resourceCulture);
            }
        }
        
        internal static string DownloadTaskAdapter_TaskDetails_ServiceFilePackageStringFormat {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_TaskDetails_ServiceFilePackageStringFormat", resourceCulture);
            }
        }
        
        internal static string DownloadTaskAdapter_TaskDetails_Variant4StringFormat {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_TaskDetails_Variant4StringFormat", resourceCulture);
            }
        }
        
        internal static string DownloadTaskAdapter_TaskDetails_Variant4StringFormat2 {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_TaskDetails_Variant4StringFormat2", resourceCulture);
            }
        }
        
        internal static string DownloadTaskAdapter_TaskDetails_VariantPackageStringFormat {
            get {
                return ResourceManager.GetString("DownloadTaskAdapter_TaskDetails_VariantPackageStringFormat", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap ProgressBarItem_Completed {
            get {
                object obj = ResourceManager.GetObject("ProgressBarItem_Completed", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ProgressBarItem_Empty {
            get {
                object obj = ResourceManager.GetObject("ProgressBarItem_Empty", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ProgressBarItem_Faulted {
            get {
                object obj = ResourceManager.GetObject("ProgressBarItem_Faulted", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ProgressBarItem_Normal {
            get {
                object obj = ResourceManager.GetObject("ProgressBarItem_Normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
