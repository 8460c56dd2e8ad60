namespace Nokia.CareSuite.PlugIns.DracoAudioInputTest.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]

        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.DracoAudioInputTest.Properties.Resources", typeof(Resources).Assembly);

                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }

            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please change Product Mode to Flash+PhoneApp.
        /// </summary>
        internal static string ChangeProductModeMessage {
            get {
                return ResourceManager.GetString("ChangeProductModeMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select &quot;AV In &gt; Phone Out&quot; to speak through the external microphone and to hear the thru the phone loudspeaker..
        /// </summary>
        internal static string ExternalInputInfo {
            get {
                return ResourceManager.GetString("ExternalInputInfo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Input.
        /// </summary>
        internal static string Feature_DisplayName {
            get {
                return ResourceManager.GetString("Feature_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon Feature_Icon {
            get {
                object obj = ResourceManager.GetObject("Feature_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap information_16x16 {
            get {
                object obj = ResourceManager.GetObject("information_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select &quot;Phone In &gt; Phone Out&quot; to listen to the sound through the phone loudspeaker or &quot;Phone In &gt; AV Out&quot; to listen to the sound through the AV headset..
        /// </summary>
        internal static string InternalInputInfo {
            get {
                return ResourceManager.GetString("InternalInputInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connect product..
        /// </summary>
        internal static string NoProductConnectedText {
            get {
                return ResourceManager.GetString("NoProductConnectedText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Test input for audio loop back.
        /// </summary>
        internal static string OverviewText {
            get {
                return ResourceManager.GetString("OverviewText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test failed..
        /// </summary>
        internal static string TestFailedMessage {
            get {
                return ResourceManager.GetString("TestFailedMessage", resourceCulture);
            }
        }
    }
}
