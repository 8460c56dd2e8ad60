/*
 * Strongly typed access to the ApplicationModelResources resources; images are blank placeholders.
 */
namespace Nokia.CareSuite.WinForms.ApplicationModel {
    using System;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ApplicationModelResources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ApplicationModelResources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nokia.CareSuite.WinForms.ApplicationModel.ApplicationModelResources", typeof(ApplicationModelResources).Assembly);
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

        /// <summary>
        ///   Looks up a localized string similar to The properties of {0} must be changed before the application has started loading.
        /// </summary>
        internal static string InvalidOperationException_Message_PropertiesOfAboutDialogModuleShouldBeChangeBeforeApplicationHasStartedLoading {
            get {
                return ResourceManager.GetString("InvalidOperationException_Message_PropertiesOfAboutDialogModuleShouldBeChangeBeforeApplicationHasStartedLoading", resourceCulture);
            }
        }
    }
}
