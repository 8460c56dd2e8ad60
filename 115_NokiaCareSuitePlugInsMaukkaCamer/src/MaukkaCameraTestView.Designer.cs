using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Nokia.RD.PlugIn.Attributes;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.MaukkaCameraTest
{
    [PlugIn]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [Feature("Camera Test", typeof(Nokia.CareSuite.PlugIns.MaukkaCameraTest.Properties.Resources), "Feature_DisplayName", "Feature_Icon")]
    public partial class MaukkaCameraTestView : PlugInArea, IActivatable, IMaukkaCameraTestView
    {
        readonly MaukkaCameraTestModel cameraTestModel;

        /// <summary>
        /// Creates instance of camera test view.
        /// </summary>
        /// <param name="sirrahAt">Sirrah AT instance.</param>
        [System.CLSCompliant(false)]
        public MaukkaCameraTestView(Nokia.CareSuite.ProductAdaptation.ISirrahAt sirrahAt)
        {
            cameraTestModel = new MaukkaCameraTestModel(sirrahAt, this);
            PlugInName = Properties.Resources.Feature_DisplayName;
            InitializeComponent();
        }

        #region IActivatable

        /// <summary>
        /// Activate this plug-in. Called by plugin framework.
        /// </summary>
        public void Activate()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate()
                {
                    Activate();
                }));

                return;
            }

            // Set overview text, can also be read directly from resources
            plugInOverview1.OverviewText = Properties.Resources.OverviewText;

            // Activate model
            cameraTestModel.Activate();
        }

        /// <summary>
        /// Deactivate this plug-in. Called by plugin framework.
        /// </summary>
        public void Deactivate()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate()
                {
                    Deactivate();
                }));

                return;
            }

            cameraTestModel.Deactivate();
        }
        #endregion

        #region IMaukkaCameraTestView
        /// <summary>
        /// Sets plug-in name.
        /// </summary>
        public void SetPlugInName(string name)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate()
                {
                    SetPlugInName(name);
                }));

                return;
            }

            PlugInName = name;
        }

        /// <summary>
        /// Sets plug-in overview text.
        /// </summary>
        public void SetOverviewText(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate()
                {
                    SetOverviewText(text);
                }));

                return;
            }

            plugInOverview1.OverviewText = text;
        }

        /// <summary>
        /// Sets text in overview section header.
        /// </summary>
        /// <param name="text">Header text.</param>
        public void SetHeaderText(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate()
                {
                    SetHeaderText(text);
                }));

                return;
            }

            plugInOverview1.Header.Text = text;
        }

        /// <summary>
        /// Sets warning visible in overview.
        /// </summary>
        /// <param name="visible">Should warning be visible.</param>
        public void SetWarningVisible(bool visible)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate()
                {
                    SetWarningVisible(visible);
                }));

                return;
            }

            plugInOverview1.WarningVisible = visible;
        }

        /// <summary>
        /// Sets text in overview warning.
        /// </summary>
        /// <param name="text">Warning text.</param>
        public void SetWarningText(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate()
                {
                    SetWarningText(text);
                }));

                return;
            }

            plugInOverview1.warningNote1.NoteText = text;
        }

         /// <summary>
        /// Enables main controls, i.e. Read illumination button.
        /// </summary>
        /// <param name="enabled">Should controls be enabled.</param>
        public void EnableControls(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate()
                {
                    EnableControls(enabled);
                }));

                return;
            }

            buttonRead.Enabled = enabled;
        }

        /// <summary>
        /// Fills list view with illumination results.
        /// </summary>
        public void SetResults(IList<string[]> items)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate()
                {
                    SetResults(items);
                }));

                return;
            }

            // Show the results in the List View  
            listViewResults.BeginUpdate();
            listViewResults.Items.Clear();
            if (items != null)
            {
                foreach (string[] item in items)
                {
                    if (item.Length == 3)
                    {
                        ListViewItem testsListViewItem = listViewResults.Items.Add(item[0]);
                        testsListViewItem.SubItems.Add(item[1]);
                        testsListViewItem.SubItems.Add(item[2]);
                    }
                }
            }
            listViewResults.EndUpdate();
        }
        #endregion

        /// <summary>
        /// Read button clicked
        /// </summary>
        private void ButtonReadClick(object sender, EventArgs e)
        {
            cameraTestModel.OnReadIllumination();
        }
    }
}
