/*
 * Shows plugin views one at a time under a heading row. AddPluginToWorkArea fills the area with
 * the view and brings it to the front, then hides and removes the previous view from Controls;
 * visibleView tracks the current one. SetHeaderRow fills the heading from the view's plugin info
 * or the stored welcome title. It also shows the overview toggle only for IOverviewArea views and
 * swaps in any extra heading buttons the view supplies. Toggling the overview button writes its
 * state back to the current view.
 */
namespace Nokia.CareSuite.WinForms.Views
{
    using Nokia.CareSuite.WinForms.Interfaces;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns;

    public class PluginWorkArea : UserControlWorkArea
    {
        #region Fields
        /// <summary>
        /// Null until the first view is added; used to skip re-showing the same view and to find
        /// the view to hide.
        /// </summary>
        private IView visibleView;
        private Nokia.CareSuite.WinForms.Controls.HeadingLabel headingLabel;
        private Nokia.CareSuite.WinForms.Controls.ImageButton overviewHideShowButton;
        /// <summary>
        /// Extra buttons the current view put into the heading, kept so they can be taken out when
        /// another view is shown.
        /// </summary>
        private ReadOnlyCollection<Nokia.CareSuite.WinForms.Controls.ImageButton> m_HeadingLabelExtraButtons;
        /// <summary>
        /// Used as heading text for views without plugin info; null or empty hides the heading for
        /// them.
        /// </summary>
        private string _welcomeScreenTitle;
        #endregion

        #region Constructors

        public PluginWorkArea()
        {
            InitializeComponent();
            this.headingLabel.Text = string.Empty;
        }

        #endregion

        #region Methods

        public void AddPluginToWorkArea(IView item)
        {
            try
            {
                if (item == null)
                {
                    throw new ArgumentNullException("item", Properties.Resources.PluginWorkArea_MissingIView);
                }

                // quick exit
                if (item == visibleView)
                {
                    return;
                }

                // An IView that is not a Control makes the next line throw NullReferenceException,
                // which the catch below rethrows.
                Control itempControl = item as Control;
                itempControl.SuspendLayout();

                // if it isn't already in our views collection add it there for future quick accesses
                if (!this.Views.Contains(item))
                {
                    // A view not yet in Views is hidden and set to fill while its layout is
                    // suspended, then passed to AddView.
                    itempControl.Visible = false;
                    itempControl.Dock = DockStyle.Fill;
                    AddView(item);
                }

                itempControl.ResumeLayout();
                itempControl.Visible = true;
                // Index 0 is the front of the z-order and is docked last, so the view fills the
                // space other docked controls leave.
                this.Controls.SetChildIndex(itempControl, 0);

                // remember the old visible view so we can remove it from our controls collection
                IView oldVisibleView = this.visibleView;

                // set the current visible view
                this.visibleView = item;

                // set up the heading label
                SetHeaderRow(item);

                // The old view is removed only after the new one is in front and the heading is
                // updated.
                if (oldVisibleView != null)
                {
                    (oldVisibleView as Control).Visible = false;
                    this.Controls.Remove(oldVisibleView as Control);
                }
            }
            catch (ArgumentNullException)
            {
                // Both catch blocks rethrow unchanged, so callers see the original exception.
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Takes effect on the next SetHeaderRow call; the heading already shown is not changed.
        /// </summary>
        public void SetWelcomeScreenTitle(string welcomeScreentitle)
        {
            _welcomeScreenTitle = welcomeScreentitle;
        }

        private void SetHeaderRow(IView item)
        {
            // get the plugin info
            PlugInInfoProvider infoProvider = new PlugInInfoProvider(item.GetType());
            if (infoProvider != null)
            {
                IPlugInInfo info = infoProvider.GetPlugInInfo();
                // Without plugin info, the welcome title is shown if set, otherwise the heading is
                // hidden.
                if (info != null)
                {
                    headingLabel.Text = info.PlugInName;
                    headingLabel.Visible = true;
                }
                else
                {
                    if (!string.IsNullOrEmpty(_welcomeScreenTitle))
                    {
                        headingLabel.Text = _welcomeScreenTitle;
                        headingLabel.Visible = true;
                    }
                    else
                    {
                        headingLabel.Visible = false;
                    }
                }
            }

            // get the control capabilities
            IOverviewArea overviewArea = item as IOverviewArea;
            if (overviewArea != null)
            {
                // Setting Checked may raise CheckedChanged, which writes the value back to
                // visibleView, so visibleView must already be this item.
                overviewHideShowButton.Checked = overviewArea.OverviewVisible;
                overviewHideShowButton.Visible = true;
                // The toggle lives inside the heading, so the heading is forced visible even if
                // the branch above hid it.
                headingLabel.Visible = true;
            }
            else
            {
                overviewHideShowButton.Visible = false;
            }

            // Views without the interface pass null, which still clears the previous view's extra
            // buttons.
            AddHeadingLabelButtons(item as IHeadingLabelButtonsProvider);
        }

        private void AddHeadingLabelButtons(IHeadingLabelButtonsProvider headingLabelButtonsProvider)
        {
            RemoveCurrentHeadingLabelButtons();

            if (headingLabelButtonsProvider == null ||
                headingLabelButtonsProvider.HeadingLabelButtons == null)
                return;

            m_HeadingLabelExtraButtons = headingLabelButtonsProvider.HeadingLabelButtons;
            // Copies the read-only collection into an ImageButton array, the form AddRange takes.
            ArrayList arList = new ArrayList(m_HeadingLabelExtraButtons);
            Controls.ImageButton[] buttons = (Controls.ImageButton[])arList.ToArray(typeof(Controls.ImageButton));
            if (buttons == null)
                return;

            headingLabel.HeadingButtons.AddRange(buttons);
        }

        /// <summary>
        /// Removes (hides) the control specific buttons from the heading label
        /// </summary>
        private void RemoveCurrentHeadingLabelButtons()
        {
            if (m_HeadingLabelExtraButtons == null)
                return;

            // Only the heading's collection changes; the stored collection is replaced when the
            // next provider supplies buttons.
            foreach (Controls.ImageButton btn in m_HeadingLabelExtraButtons)
            {
                headingLabel.HeadingButtons.Remove(btn);
            }
        }

        #endregion

        #region Events

        #region overviewHideShowButton Event Handlers

        /// <summary>
        /// Ignored when the sender is not an ImageButton or the current view has no overview area.
        /// </summary>
        private void OnOverviewHideShowButtonCheckedChanged(object sender, EventArgs e)
        {
            Controls.ImageButton button = sender as Controls.ImageButton;
            if (button != null)
            {
                IOverviewArea overviewArea = this.visibleView as IOverviewArea;
                if (overviewArea != null)
                {
                    overviewArea.OverviewVisible = button.Checked;
                }
            }
        }

        #endregion

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Adds the overview toggle as the heading's first button and puts only the heading label
        /// in Controls; views are added later.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PluginWorkArea));
            this.headingLabel = new Nokia.CareSuite.WinForms.Controls.HeadingLabel();
            this.overviewHideShowButton = new Nokia.CareSuite.WinForms.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // headingLabel
            // 
            resources.ApplyResources(this.headingLabel, "headingLabel");
            this.headingLabel.BackColor = Color.WhiteSmoke;
            this.headingLabel.BorderColor = Color.FromArgb(205, 205, 205);
            this.headingLabel.HeadingButtons.AddRange(new Nokia.CareSuite.WinForms.Controls.ImageButton[] {
                this.overviewHideShowButton});
            this.headingLabel.Name = "headingLabel";
            // 
            // overviewHideShowButton
            // 
            this.overviewHideShowButton.BackColor = Color.WhiteSmoke;
            this.overviewHideShowButton.CheckedImage = Properties.Resources.overview_selected;
            this.overviewHideShowButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.overviewHideShowButton, "overviewHideShowButton");
            this.overviewHideShowButton.HoverCheckedImage = Properties.Resources.overview_selected;
            this.overviewHideShowButton.HoverNotCheckedImage = Properties.Resources.overview_rollover;
            this.overviewHideShowButton.Name = "overviewHideShowButton";
            this.overviewHideShowButton.NotCheckedImage = Properties.Resources.overview_up;
            this.overviewHideShowButton.UseVisualStyleBackColor = false;
            this.overviewHideShowButton.CheckedChanged += new EventHandler<EventArgs>(this.OnOverviewHideShowButtonCheckedChanged);
            // 
            // PluginWorkArea
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.headingLabel);
            resources.ApplyResources(this, "$this");
            this.Name = "PluginWorkArea";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
