/*
 * Connects the integrity-check view to the model. It subscribes to the model's events in its
 * constructor, forwards Activate and Deactivate, and turns ProcessCompleted into view calls. The
 * model raises ProcessCompleted before StartOsIntegrityCheck returns, so results reach the view
 * while isProcessOngoing is still true. When the phone becomes available, the start button is
 * enabled and a check starts immediately.
 */
using System;
using Nokia.CareSuite.BusinessObjects;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.GammaIntegrityCheck.EventArgs;
using Nokia.CareSuite.PlugIns.GammaIntegrityCheck.Properties;
using System.Xml;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck
{
    internal class GammaIntegrityCheckPresenter : IActivatable
    {
        #region Member Fields

        private readonly IGammaIntegrityCheckView view;
        private readonly IGammaIntegrityCheckModel model;
        /// <summary>
        /// True only while StartOsIntegrityCheck is running, and Deactivate refuses to proceed
        /// while it is set.
        /// </summary>
        private Boolean isProcessOngoing;

        #endregion

        #region Constructors

        public GammaIntegrityCheckPresenter(IGammaIntegrityCheckView view, IGammaIntegrityCheckModel model)
        {
            this.model = model;
            this.view = view;
            // The result area starts hidden until a check completes.
            this.view.HideResult();

            this.model.CurrentSoftwareVersionChanged += new EventHandler<SoftwareVersionChangedEventArgs>(HandleCurrentSoftwareVersionChanged);
            this.model.NewSoftwareVersionChanged += new EventHandler<SoftwareVersionChangedEventArgs>(HandleNewSoftwareVersionChanged);
            this.model.ProcessStartAvailableChanged += new EventHandler<IntegrityCheckAvailableChangedEventArgs>(HandleModelProcessStartAvailableChanged);
            this.model.ProcessCompleted += new EventHandler<ProcessCompletedEventArgs>(HandleProcessCompleted);
        }

        #endregion

        #region Methods
        public void HandleStartProcessButtonClick()
        {
            isProcessOngoing = true;
            try
            {
                model.StartOsIntegrityCheck();
            }
            finally
            {
                // The flag is reset even if a ProcessCompleted handler throws out of the model
                // call.
                isProcessOngoing = false;
            }
        }

        public void Activate()
        {
            model.Activate();
        }

        public void Deactivate()
        {
            if (isProcessOngoing)
            {
                // Deactivation fails with an exception instead of detaching the model in the
                // middle of a check.
                throw new InvalidOperationException(Resources.InvalidOperationException_ErrorMessage_CouldNotDeactivatePlugInWhenRefurbishIsOngoing);
            }

            model.Deactivate();
        }

        private void HandleProcessCompleted(object sender, ProcessCompletedEventArgs e)
        {
            // Checks run in this order: cancellation first, then success when there is no
            // exception, and failure otherwise.
            if (e.Canceled)
            {
                view.ShowProcessResultCanceled(Resources.ProcessCanceledMessage);
                return;
            }
            
            if(e.Exception == null)
            {
                string details = string.Empty;
                string filesInfo = string.Empty;
                // Details are built only when a status was reached and UserObject is the node
                // list. Otherwise empty details and a null status go to the view.
                if (e.Status.HasValue && e.UserObject is XmlNodeList)
                {
                    foreach(var node in (XmlNodeList) e.UserObject)
                    {
                        XmlElement xe = (System.Xml.XmlElement)node;
                        // Each node overwrites details with its summary. The model's path yields
                        // at most one node.
                        details = xe.GetElementsByTagName("summary")[0].InnerText;
                        try
                        {
                            // A missing details element makes the indexer return null and
                            // SelectNodes throw. The empty catch then leaves details as the
                            // summary alone.
                            foreach (XmlElement file in xe.GetElementsByTagName("details")[0].SelectNodes("AddedFile"))
                            {
                               filesInfo += "Added: " + (file.InnerText) + System.Environment.NewLine; 
                            }
                            foreach (XmlElement file in xe.GetElementsByTagName("details")[0].SelectNodes("DeletedFile"))
                            {
                               filesInfo += "Deleted: " + (file.InnerText) + System.Environment.NewLine; 
                            }
                            foreach (XmlElement file in xe.GetElementsByTagName("details")[0].SelectNodes("ModifiedFile"))
                            {
                                filesInfo += "Modified: " + (file.InnerText) + System.Environment.NewLine; 
                            }
                            // Example: summary "OK" with one added file "a.txt" gives "OK", a
                            // blank line, then "Added: a.txt".
                            details = details + System.Environment.NewLine + System.Environment.NewLine + filesInfo;
                        }
                        catch { }
                    }
                }
                view.ShowProcessResultDetails(details);
                view.ShowProcessResultCompleted(e.Status);
                return;
            }

            // On failure the view gets both the message and the exception.
            view.ShowProcessResultFailed(e.Exception.Message, e.Exception);
        }

        private void HandleModelProcessStartAvailableChanged(object sender, IntegrityCheckAvailableChangedEventArgs e)
        {
            view.SetStartButtonState(e.IsAvailable);
            // Becoming available starts a check at once, so connecting a ready phone runs it
            // without a click, under the same guard as a click.
            if (e.IsAvailable)
            {
                    HandleStartProcessButtonClick();
            }
            else
            {
                // Losing availability, for example on disconnect, hides the previous result.
                view.HideResult();
            }
        }

        private void HandleNewSoftwareVersionChanged(object sender, SoftwareVersionChangedEventArgs e)
        {
        }

        private void HandleCurrentSoftwareVersionChanged(object sender, SoftwareVersionChangedEventArgs e)
        {
        }
        #endregion
    }
}
