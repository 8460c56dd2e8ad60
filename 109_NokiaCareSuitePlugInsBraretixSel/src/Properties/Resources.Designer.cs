namespace Nokia.CareSuite.PlugIns.BraretixSelftest.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.BraretixSelftest.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string ConnectionCouldNotOpen {
            get {
                return ResourceManager.GetString("ConnectionCouldNotOpen", resourceCulture);
            }
        }
        
        internal static string DataDescription {
            get {
                return ResourceManager.GetString("DataDescription", resourceCulture);
            }
        }
        
        internal static string ExtendedResultInfo {
            get {
                return ResourceManager.GetString("ExtendedResultInfo", resourceCulture);
            }
        }
        
        internal static string Feature_DisplayName {
            get {
                return ResourceManager.GetString("Feature_DisplayName", resourceCulture);
            }
        }
        
        internal static string MethodDescription {
            get {
                return ResourceManager.GetString("MethodDescription", resourceCulture);
            }
        }
        
        internal static string ProductDisconnectedMessage {
            get {
                return ResourceManager.GetString("ProductDisconnectedMessage", resourceCulture);
            }
        }
        
        internal static string ResultEmptyText {
            get {
                return ResourceManager.GetString("ResultEmptyText", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon SelftestIcon {
            get {
                object obj = ResourceManager.GetObject("SelftestIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap step_default {
            get {
                object obj = ResourceManager.GetObject("step_default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap step_nok {
            get {
                object obj = ResourceManager.GetObject("step_nok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap step_ok {
            get {
                object obj = ResourceManager.GetObject("step_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TestDescription {
            get {
                return ResourceManager.GetString("TestDescription", resourceCulture);
            }
        }
        
        internal static string TestName {
            get {
                return ResourceManager.GetString("TestName", resourceCulture);
            }
        }
        
        internal static string TestResult {
            get {
                return ResourceManager.GetString("TestResult", resourceCulture);
            }
        }
        
        internal static string TestResultsDetailed {
            get {
                return ResourceManager.GetString("TestResultsDetailed", resourceCulture);
            }
        }
        
        internal static string TestsFailed {
            get {
                return ResourceManager.GetString("TestsFailed", resourceCulture);
            }
        }
        
        internal static string TestsRunSuccesfully {
            get {
                return ResourceManager.GetString("TestsRunSuccesfully", resourceCulture);
            }
        }
    }
}
