/*
 * Strongly typed access to the WizardResources resources; images are blank placeholders.
 */
namespace Nokia.CareSuite.WinForms.Wizard {
    using System;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class WizardResources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal WizardResources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nokia.CareSuite.WinForms.Wizard.WizardResources", typeof(WizardResources).Assembly);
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
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CurrentStepIcon {
            get {
                object obj = ResourceManager.GetObject("CurrentStepIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EmptyIcon {
            get {
                object obj = ResourceManager.GetObject("EmptyIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The wizard UI cannot be initialized without a wizard controller.
        /// </summary>
        internal static string InvalidOperationException_InitializeWizardUI_WizardController {
            get {
                return ResourceManager.GetString("InvalidOperationException_InitializeWizardUI_WizardController", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The wizard UI cannot be initialized: the wizard controller has no steps.
        /// </summary>
        internal static string InvalidOperationException_InitializeWizardUI_WizardControllerSteps {
            get {
                return ResourceManager.GetString("InvalidOperationException_InitializeWizardUI_WizardControllerSteps", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StepCompleteIcon {
            get {
                object obj = ResourceManager.GetObject("StepCompleteIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StepNotOkIcon {
            get {
                object obj = ResourceManager.GetObject("StepNotOkIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StepSkippedIcon {
            get {
                object obj = ResourceManager.GetObject("StepSkippedIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to An error occurred in {0}: {1}.
        /// </summary>
        internal static string WizardExceptionMessage {
            get {
                return ResourceManager.GetString("WizardExceptionMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Wizard error.
        /// </summary>
        internal static string WizardExceptionTitle {
            get {
                return ResourceManager.GetString("WizardExceptionTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Adding a step to the wizard failed.
        /// </summary>
        internal static string WizardException_AddStep {
            get {
                return ResourceManager.GetString("WizardException_AddStep", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Adding a step to the step outline failed.
        /// </summary>
        internal static string WizardException_AddStepToFlowLayoutPanel {
            get {
                return ResourceManager.GetString("WizardException_AddStepToFlowLayoutPanel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Adding step {0} to the wizard UI failed.
        /// </summary>
        internal static string WizardException_AddStepToUI {
            get {
                return ResourceManager.GetString("WizardException_AddStepToUI", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enabling or disabling the Back and Next buttons failed.
        /// </summary>
        internal static string WizardException_EnableDisableBackAndNextButtons {
            get {
                return ResourceManager.GetString("WizardException_EnableDisableBackAndNextButtons", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Finishing the wizard failed.
        /// </summary>
        internal static string WizardException_Finish {
            get {
                return ResourceManager.GetString("WizardException_Finish", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Going to step {0} failed.
        /// </summary>
        internal static string WizardException_GoToStep {
            get {
                return ResourceManager.GetString("WizardException_GoToStep", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Step {0} was not found.
        /// </summary>
        internal static string WizardException_GoToStep_NotFound {
            get {
                return ResourceManager.GetString("WizardException_GoToStep_NotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Initializing the wizard UI failed.
        /// </summary>
        internal static string WizardException_InitializeWizardUI {
            get {
                return ResourceManager.GetString("WizardException_InitializeWizardUI", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Making the wizard ready to finish failed.
        /// </summary>
        internal static string WizardException_ReadyToFinish {
            get {
                return ResourceManager.GetString("WizardException_ReadyToFinish", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Marking the step as completed failed.
        /// </summary>
        internal static string WizardException_SetStepAsCompleted {
            get {
                return ResourceManager.GetString("WizardException_SetStepAsCompleted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Marking the step as current failed.
        /// </summary>
        internal static string WizardException_SetStepAsCurrent {
            get {
                return ResourceManager.GetString("WizardException_SetStepAsCurrent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Marking the step as disabled failed.
        /// </summary>
        internal static string WizardException_SetStepAsDisabled {
            get {
                return ResourceManager.GetString("WizardException_SetStepAsDisabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Marking the step as failed failed.
        /// </summary>
        internal static string WizardException_SetStepAsFailed {
            get {
                return ResourceManager.GetString("WizardException_SetStepAsFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Marking the step as normal failed.
        /// </summary>
        internal static string WizardException_SetStepAsNormal {
            get {
                return ResourceManager.GetString("WizardException_SetStepAsNormal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Showing step {0} in the wizard UI failed.
        /// </summary>
        internal static string WizardException_SetStepToUI {
            get {
                return ResourceManager.GetString("WizardException_SetStepToUI", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Showing step {0} failed.
        /// </summary>
        internal static string WizardException_ShowStepInUI {
            get {
                return ResourceManager.GetString("WizardException_ShowStepInUI", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Showing the wizard progress failed.
        /// </summary>
        internal static string WizardException_ShowWizardProgressInContainerUI {
            get {
                return ResourceManager.GetString("WizardException_ShowWizardProgressInContainerUI", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Listening to the wizard controller failed.
        /// </summary>
        internal static string WizardException_StartListeningToWizardController {
            get {
                return ResourceManager.GetString("WizardException_StartListeningToWizardController", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Creating the wizard UI failed.
        /// </summary>
        internal static string WizardException_WizardUIConstructor {
            get {
                return ResourceManager.GetString("WizardException_WizardUIConstructor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Getting the step after {0} failed.
        /// </summary>
        internal static string WizardStepRetrievalException_GetNextStepId {
            get {
                return ResourceManager.GetString("WizardStepRetrievalException_GetNextStepId", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Getting the step before {0} failed.
        /// </summary>
        internal static string WizardStepRetrievalException_GetPreviousStepId {
            get {
                return ResourceManager.GetString("WizardStepRetrievalException_GetPreviousStepId", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Getting step {0} failed.
        /// </summary>
        internal static string WizardStepRetrievalException_GetStep {
            get {
                return ResourceManager.GetString("WizardStepRetrievalException_GetStep", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Getting the step of type {0} failed.
        /// </summary>
        internal static string WizardStepRetrievalException_GetStepByType {
            get {
                return ResourceManager.GetString("WizardStepRetrievalException_GetStepByType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Getting the index of step {0} failed.
        /// </summary>
        internal static string WizardStepRetrievalException_GetStepIndex {
            get {
                return ResourceManager.GetString("WizardStepRetrievalException_GetStepIndex", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Step {0} of {1}.
        /// </summary>
        internal static string WizardUI_CurrentStepIndexOutOfTotalSteps {
            get {
                return ResourceManager.GetString("WizardUI_CurrentStepIndexOutOfTotalSteps", resourceCulture);
            }
        }
    }
}
