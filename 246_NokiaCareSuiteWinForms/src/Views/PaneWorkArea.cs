/*
 * Holds two groups of views side by side in the two panels of a collapsible split container. Each
 * group lives in a TabWorkArea that AddView creates the first time a view is added for that
 * panel's index. Hiding, showing and adding views all go through the TabWorkArea found as the
 * first control of a panel. After each change the stored collapse flags are rewritten, so empty or
 * fully hidden panels collapse. ShowMe is raised whenever a hidden view is shown again, and HideMe
 * when neither panel has anything visible left.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Controls;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.WinForms.Properties;

namespace Nokia.CareSuite.WinForms.Views
{
    /// <summary>
    /// WorkArea for containing two views side by side.
    /// </summary>
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design",
        typeof(IDesigner))]
    public class PaneWorkArea : UserControlWorkArea
    {
        /// <summary>
        /// Created in InitializeComponent. Panel1 takes the host for index 0 and Panel2 the host
        /// for index 1, and every member below reaches the hosts through these panels' Controls[0].
        /// </summary>
        private CollapsibleSplitContainer splitContainer1;
        /// <summary>
        /// Last collapse state written to the container. ShowView reapplies the other panel's
        /// stored flag after expanding one panel, so these fields must stay in step with the
        /// container.
        /// </summary>
        private bool m_Panel1Collapsed = false;
        private bool m_Panel2Collapsed = false;

        /// <summary>
        /// Raised with EventArgs.Empty by ShowView each time a hidden view in either panel is made
        /// visible, even if the area is already showing.
        /// </summary>
        public event EventHandler<EventArgs> ShowMe;
        /// <summary>
        /// Raised when nothing is left to show. That happens from UpdatePanelsVisibility when both
        /// panels have no controls, or from hiding the last visible view while the other host is
        /// absent or has no visible views.
        /// </summary>
        public event EventHandler<EventArgs> HideMe;

        /// <summary>
        /// Creates the work area.
        /// </summary>
        public PaneWorkArea()
        {
            // Builds splitContainer1, which every other member assumes exists.
            InitializeComponent();
        }

        /// <summary>
        /// Update the visibility of the panels.
        /// </summary>
        public void UpdatePanelsVisibility()
        {
            // Only control counts are checked, not visible views, so a panel whose host has every
            // view hidden is left as it is. The flags are only ever set to true here, so this
            // method never expands a panel.
            if (splitContainer1.Panel1.Controls.Count == 0)
            {
                m_Panel1Collapsed = true;
                splitContainer1.Panel1Collapsed = m_Panel1Collapsed;

                // if panel2 also doesnt have any controls..

                if (splitContainer1.Panel2.Controls.Count == 0)
                {
                    // raise hide me event...
                    FireHideMeEvent();
                }
            }
            else 
            {
                // Reached only when Panel1 has a control, so collapsing Panel2 here still leaves
                // Panel1 showing and HideMe is not raised.
                if (splitContainer1.Panel2.Controls.Count == 0)
                {
                    m_Panel2Collapsed = true;
                    splitContainer1.Panel2Collapsed = m_Panel2Collapsed;
                }
            }
        }

        #region Event Firing..

        /// <summary>
        /// Fire show. 
        /// </summary>
        private void FireShowMeEvent()
        {
            // Copying the delegate to a local before the null check means a handler removed
            // between the check and the call cannot turn the call into a null invocation.
            EventHandler<EventArgs> e = ShowMe;

            if (e != null) 
            {
                e(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fire hide.
        /// </summary>
        private void FireHideMeEvent()
        {
            EventHandler<EventArgs> e = HideMe;

            if (e != null) 
            {
                e(this, EventArgs.Empty);
            }
        }

        #endregion

        #region UserControlWorkArea Members

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <param name="view"></param>
        /// <exception cref="NotSupportedException">Always throws because not implemented.</exception>
        public override void AddView(IView view)
        {
            // NOT IMPLEMENTED...
            throw new NotSupportedException();
        }

        /// <summary>
        /// Add view to a panel according to specified index.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="index"></param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        /// <exception cref="ArgumentException"></exception>
        public void AddView(IView view, int index)
        {
            try
            {

                // The cast result goes to the checks so a view that is not a Control is rejected
                // before any panel is touched. Example: index 0 with Panel1 empty creates a new
                // TabWorkArea holding the view; a second call with index 0 finds that host at
                // Controls[0] and adds the view to it.
                Control viewControl = view as Control;
                CheckAddViewInputArguments(view, index, viewControl);

                if (index == 0)
                {
                    if (splitContainer1.Panel1.Controls.Count == 0)
                    {
                        splitContainer1.Panel1.Controls.Add(CreateHostedControl(view));
                    }
                    else
                    {
                        // If the panel's first control is not a TabWorkArea, the view is not added
                        // and no error is raised.
                        TabWorkArea host = splitContainer1.Panel1.Controls[0] as TabWorkArea;

                        if (host != null)
                        {
                            host.AddView(view);
                        }
                    }

                    ExpandPanel1();
                }
                else
                {
                    if (splitContainer1.Panel2.Controls.Count == 0)
                    {
                        splitContainer1.Panel2.Controls.Add(CreateHostedControl(view));
                    }
                    else
                    {
                        TabWorkArea host = splitContainer1.Panel2.Controls[0] as TabWorkArea;

                        if (host != null)
                        {
                            host.AddView(view);
                        }
                    }

                    ExpandPanel2();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The order of checks decides which exception surfaces: a null view gives
        /// ArgumentNullException, then an index outside 0..1 (for example 2) gives
        /// ArgumentOutOfRangeException, then a non-Control view gives ArgumentException.
        /// </summary>
        private void CheckAddViewInputArguments(IView view, int index, Control viewControl)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view", Resources.PaneWorkArea_NullView);
            }

            if (index < 0 || index > 1)
            {
                throw new ArgumentOutOfRangeException("index",
                    Resources.PaneWorkArea_TooManyViews);
            }

            if (viewControl == null)
            {
                throw new ArgumentException(Resources.PaneWorkArea_UnacceptableParentClass);
            }
        }

        /// <summary>
        /// Create a new UserControl type to host specified view.
        /// </summary>
        /// <param name="view"></param>
        /// <returns>The UserControl which is hosting the specified view.</returns>
        private Control CreateHostedControl(IView view)
        {
            // Repeats the Control check so this helper also rejects non-Control views on its own.
            Control viewControl = view as Control;

            if (viewControl == null)
            {
                throw new ArgumentException(Resources.PaneWorkArea_UnacceptableParentClass);
            }

            TabWorkArea viewHost = new TabWorkArea();
            // Fill docking makes the host take up the whole panel.
            viewHost.Dock = DockStyle.Fill;

            viewHost.AddView(view);

            return viewHost;
        }

        private ReadOnlyCollection<IView> GetVisibleViews(TabWorkArea viewHost)
        {
            if (viewHost == null)
                throw new ArgumentNullException("viewHost");

            return viewHost.GetVisibleViews();
        }

        /// <summary>
        /// Hide a view with specified name.
        /// </summary>
        /// <param name="viewName">Name of the view to hide.</param>
        /// <returns>Returns true if successful. False if unable to locate a view with specified name.</returns>
        public override bool HideView(string viewName)
        {
            // Panel1 is searched first, so when both hosts hold a visible view with the same name,
            // only the Panel1 one is hidden per call. Returns false with no event when no host has
            // the name as a visible view, including when it is already hidden.
            try
            {
                TabWorkArea viewHost = null;
                TabWorkArea viewHost2 = null;

                if (splitContainer1.Panel1.Controls.Count > 0)
                {
                    viewHost = splitContainer1.Panel1.Controls[0] as TabWorkArea;
                }

                if (splitContainer1.Panel2.Controls.Count > 0)
                {
                    viewHost2 = splitContainer1.Panel2.Controls[0] as TabWorkArea;
                }

                if (viewHost != null) // check for whether view host instance exists...
                {
                    if (viewHost.ContainsView(viewName) && viewHost.IsViewVisible(viewName))
                    {
                        HandleViewHost1Visibility(viewHost, viewHost2, viewName);

                        return true;
                    }
                }

                if (viewHost2 != null) // check for whether view host instance exists...
                {
                    if (viewHost2.ContainsView(viewName) && viewHost2.IsViewVisible(viewName))
                    {
                        HandleViewHost2Visibility(viewHost, viewHost2, viewName);

                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                
                // Any failure from the hosts, including ArgumentNullException from
                // GetVisibleViews, is wrapped with the original as the inner exception.
                throw new ViewHandlingException(Resources.PaneWorkArea_CannotHideView, ex);
            }
        }

        /// <summary>
        /// Hides first, then recounts visible views so the count reflects the hide. Example: Panel1
        /// had two visible views; hiding one leaves 1, so the panel stays expanded and no event
        /// fires. Hiding the second leaves 0, Panel1 collapses, and HideMe fires if Panel2 has no
        /// host or no visible views.
        /// </summary>
        private void HandleViewHost1Visibility(TabWorkArea viewHost1, TabWorkArea viewHost2, string viewName)
        {
            viewHost1.HideView(viewName);

            m_Panel1Collapsed = (GetVisibleViews(viewHost1).Count == 0);
            splitContainer1.Panel1Collapsed = m_Panel1Collapsed;

            if (GetVisibleViews(viewHost1).Count == 0)
            {
                if (viewHost2 == null || GetVisibleViews(viewHost2).Count == 0)
                {
                    FireHideMeEvent();
                }
            }
        }

        /// <summary>
        /// Mirror of HandleViewHost1Visibility for Panel2. The two conditions are nested the other
        /// way round but give the same result: HideMe only when both sides have nothing visible.
        /// </summary>
        private void HandleViewHost2Visibility(TabWorkArea viewHost1, TabWorkArea viewHost2, string viewName)
        {
            viewHost2.HideView(viewName);

            m_Panel2Collapsed = (GetVisibleViews(viewHost2).Count == 0);
            splitContainer1.Panel2Collapsed = m_Panel2Collapsed;

            if (viewHost1 == null || GetVisibleViews(viewHost1).Count == 0)
            {
                if (GetVisibleViews(viewHost2).Count == 0)
                {
                    FireHideMeEvent();
                }
            }
        }

        /// <summary>
        /// Show a view with specified name. 
        /// </summary>
        /// <param name="viewName">Name of the view to show.</param>
        /// <returns>Returns true if successful. False if unable to locate the view in the hidden view list.</returns>
        public override bool ShowView(string viewName)
        {
            // Looks for a host that holds the name as a hidden view, Panel1 first. Returns false
            // if the name is unknown or already visible.
            try
            {
                TabWorkArea viewHost = null;
                TabWorkArea viewHost2 = null;

                if (splitContainer1.Panel1.Controls.Count > 0)
                {
                    viewHost = splitContainer1.Panel1.Controls[0] as TabWorkArea;
                }

                if (splitContainer1.Panel2.Controls.Count > 0)
                {
                    viewHost2 = splitContainer1.Panel2.Controls[0] as TabWorkArea;
                }

                if (viewHost != null) // check for whether view host instance exists...
                {
                    if (viewHost.ContainsView(viewName) && !viewHost.IsViewVisible(viewName))
                    {
                        viewHost.ShowView(viewName);
                        // ShowMe fires before the collapse flags change, so handlers run while the
                        // panel layout is still in its previous state.
                        FireShowMeEvent();

                        ExpandPanel1();

                        return true;
                    }
                }


                if (viewHost2 != null) // check for whether view host instance exists...
                {
                    if (viewHost2.ContainsView(viewName) && !viewHost2.IsViewVisible(viewName))
                    {
                        viewHost2.ShowView(viewName);
                        FireShowMeEvent();

                        ExpandPanel2();

                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                
                throw new ViewHandlingException(Resources.PaneWorkArea_CannotHideView, ex);
            }
        }

        /// <summary>
        /// Expands Panel1 and re-applies the stored Panel2 flag.
        /// </summary>
        private void ExpandPanel1()
        {
            m_Panel1Collapsed = false;
            splitContainer1.Panel1Collapsed = m_Panel1Collapsed;
            // Re-applying the stored Panel2 flag keeps Panel2 as it was, collapsed if
            // it had been emptied, while Panel1 expands.
            splitContainer1.Panel2Collapsed = m_Panel2Collapsed;
        }

        /// <summary>
        /// Expands Panel2 and re-applies the stored Panel1 flag.
        /// </summary>
        private void ExpandPanel2()
        {
            m_Panel2Collapsed = false;
            splitContainer1.Panel2Collapsed = m_Panel2Collapsed;
            splitContainer1.Panel1Collapsed = m_Panel1Collapsed;
        }

        #endregion

        #region Enable / Disable

        /// <summary>
        /// Enable specified view. (Should be added first)
        /// </summary>
        /// <param name="view"></param>
        /// <exception cref="ViewHandlingException"></exception>
        public void EnableView(IView view)
        {
            try
            {
                // A null view, or one not in the inherited Views collection, is ignored without
                // error. A view that is not a Control makes the cast throw InvalidCastException,
                // which is wrapped below.
                if (view != null && Views.Contains(view) && !((Control)view).Enabled)
                {
                    ((Control)view).Enabled = true;
                }
            }
            catch (Exception ex)
            {
                
                throw new ViewHandlingException(Resources.PaneWorkArea_CannotEnableView, ex);
            }
        }

        /// <summary>
        /// Disable specified view. (Should be added first)
        /// </summary>
        /// <param name="view"></param>
        /// <exception cref="ViewHandlingException"></exception>
        public void DisableView(IView view)
        {
            try
            {
                if (view != null && Views.Contains(view) && ((Control)view).Enabled)
                {
                    ((Control)view).Enabled = false;
                }
            }
            catch (Exception ex)
            {
                throw new ViewHandlingException(Resources.PaneWorkArea_CannotDisableView, ex);
            }
        }

        /// <summary>
        /// Enable all views.
        /// </summary>
        public void EnableViews()
        {
            // There is no try/catch here, unlike EnableView, so a non-Control item throws
            // InvalidCastException directly rather than a ViewHandlingException.
            foreach (IView item in Views)
            {
                ((Control)item).Enabled = true;
            }
        }

        /// <summary>
        /// Disable all views.
        /// </summary>
        public void DisableViews()
        {
            // When control is disabled, User won't be able to do anything...
            foreach (IView item in Views)
            {
                ((Control)item).Enabled = false;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Layout is suspended on both the container and this control while properties are set,
        /// then resumed without forcing a layout. Size and placement values come from the resource
        /// file through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(
                typeof(PaneWorkArea));
            splitContainer1 = new CollapsibleSplitContainer();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.BackColor = System.Drawing.Color.Transparent;
            splitContainer1.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            splitContainer1.PanelToCollapse = CollapsibleSplitContainer.CollapsiblePanel.Panel2;
            splitContainer1.SplitterBackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            splitContainer1.SplitterBorderColor = System.Drawing.Color.FromArgb(205, 205, 205);
            splitContainer1.SplitterCollapserImageClicked =
                Resources.splitter_arrow_to_down_clicked;
            splitContainer1.SplitterCollapserImageNormal =
                Resources.splitter_arrow_to_down_normal;
            splitContainer1.SplitterCollapserImageOffset = new System.Drawing.Point(7, 0);
            splitContainer1.SplitterCollapserImageRollover =
                Resources.splitter_arrow_to_down_rollover;
            // 
            // PaneWorkArea
            // 
            resources.ApplyResources(this, "$this");
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(splitContainer1);
            Name = "PaneWorkArea";
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Failure exception for add view.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    [Serializable]
    public class AddViewFailureException : Exception
    {
        /// <summary>
        /// Standard message and inner-exception constructors that pass straight to Exception.
        /// </summary>
        public AddViewFailureException() { }
        public AddViewFailureException(string message) : base(message) { }
        public AddViewFailureException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Exception raised during general cases.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    [Serializable]
    public class ViewHandlingException : Exception
    {
        /// <summary>
        /// Thrown by HideView, ShowView, EnableView and DisableView, with the underlying failure as
        /// the inner exception.
        /// </summary>
        public ViewHandlingException() { }
        public ViewHandlingException(string message) : base(message) { }
        public ViewHandlingException(string message, Exception inner) : base(message, inner) { }
    }

}
