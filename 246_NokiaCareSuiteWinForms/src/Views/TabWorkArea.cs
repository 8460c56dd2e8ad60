/*
 * Hosts each view control in its own tab page and keeps two maps from view to page: one for views
 * whose tabs are shown and one for views that are hidden. AddView and RemoveView create and drop
 * entries in the visible map. HideView and ShowView move a page between the two maps, adding or
 * removing its tab. Name lookups search both maps. Selecting a tab feeds back into SetActiveView,
 * so the base class's active view follows the tab strip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Controls;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.WinForms.Views
{
    /// <summary>
    /// ParentControlDesigner lets child controls be placed on the work area at design time.
    /// </summary>
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public class TabWorkArea : UserControlWorkArea, IView
    {
        #region IView implementation
        /// <summary>
        /// Gives the view's name as the control's Name, which GetView matches against.
        /// </summary>
        string IView.Name
        {
            get { return this.Name; }
        }
        #endregion

        #region Private variables
        /// <summary>
        /// Holds views whose tabs are in the tab strip; IsViewVisible and GetVisibleViews read only
        /// this map.
        /// </summary>
        private Dictionary<IView, TabPage> _viewTabPageMap;
        private Dictionary<IView, TabPage> _hiddenTabPageMap; // Contains views which are hidden, pending for showing, when showview method is called.
        private OrderableTabControl tabControl1;
        private IContainer components;
        #endregion

        #region Properties

        /// <summary>
        /// gets or sets whether to allow the tab re-ordering or not
        /// </summary>
        [Category("Behavior")]
        public bool AllowTabReordering
        {
            // The setting is stored as the tab control's AllowDrop flag.
            get { return this.tabControl1.AllowDrop; }
            set { this.tabControl1.AllowDrop = value; }
        }

        /// <summary>
        /// gets or sets the alignment of the tabs in the WorkArea
        /// </summary>
        public TabAlignment Alignment
        {
            get { return this.tabControl1.Alignment; }
            set { this.tabControl1.Alignment = value; }
        }

        #endregion

        #region Constructor

        public TabWorkArea()
        {
            InitializeComponent();
            this.tabControl1.Selected += new TabControlEventHandler(tabControl1_Selected);
            // Every tab page takes the "EmptyImage" key, so each tab is sized for a 1-by-26 image
            // that shows nothing.
            ImageList emptyImageList = new ImageList();
            emptyImageList.ImageSize = new Size(1, 26);
            emptyImageList.Images.Add("EmptyImage",new Bitmap(1, 26));
            this.tabControl1.ImageList=emptyImageList;

            this._viewTabPageMap = new Dictionary<IView, TabPage>();
            this._hiddenTabPageMap = new Dictionary<IView, TabPage>();
        }
        #endregion

        #region Implementing WorkArea overriden methods

        #region GetVisibleViews

        /// <summary>
        /// Returns the list of visible views.
        /// </summary>
        /// <returns></returns>
        public System.Collections.ObjectModel.ReadOnlyCollection<IView> GetVisibleViews()
        {
            // Returns a copy, so later adds or hides don't change it; order follows the
            // dictionary, not the tab strip.
            List<IView> gmWorkAreaViews = new List<IView>();
            foreach (IView gmWorkAreaView in this._viewTabPageMap.Keys)
            {
                gmWorkAreaViews.Add(gmWorkAreaView);
            }
            return gmWorkAreaViews.AsReadOnly();
        }
        #endregion

        #region AddView method implementation

        public override void AddView(IView view)
        {
            // The view must be a Control, or the next line throws because the cast gives null.
            Control viewControl = view as Control;
            viewControl.Dock = DockStyle.Fill;

            // The tab caption is the control's Text at the time it is added.
            TabPage tabPage = new TabPage(viewControl.Text);
            tabPage.ImageKey = "EmptyImage";
            tabPage.BackColor = Color.Transparent;
            tabPage.Padding = new Padding(1, 1, 1, 1);
            tabPage.Controls.Add(viewControl);

            // Adding the same view twice throws here, before a second tab is created.
            this._viewTabPageMap.Add(view,tabPage);
            this.tabControl1.TabPages.Add(tabPage);
         
        }
        #endregion

        #region RemoveView method implementation
        public override void RemoveView(IView view)
        {
            // Only visible views can be removed: a hidden or unknown view makes the indexer throw,
            // and a hidden view stays in the hidden map.
            TabPage tabPage = this._viewTabPageMap[view];
            this._viewTabPageMap.Remove(view);
            this.tabControl1.TabPages.Remove(tabPage);
        }
        #endregion

        #region tabControl1_Selected event handler
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            // Guards against selection events with no page.
            if (e.TabPage == null) return;
            // The page's first control is taken as its view; if it isn't an IView the cast gives
            // null, which SetActiveView ignores.
            if (e.TabPage.Controls.Count > 0)
                this.SetActiveView(e.TabPage.Controls[0] as IView);
            else
                e.TabPage.Select();
        }
        #endregion

        #region SetActiveView method impelementation
        /// <summary>
        /// Sets the specified view to be the active view.
        /// </summary>
        /// <param name="view"></param>
        public override void SetActiveView(IView view)
        {
            // A null view is ignored; a view not in the visible map, including a hidden one, makes
            // the lookup throw.
            if (view != null)
            {
                // The tab is selected before the base class records the view, so the strip and the
                // stored active view match.
                this.tabControl1.SelectedTab = this._viewTabPageMap[view];
                base.SetActiveView(view);
            }
        }
        #endregion

        #region GetActiveView overriden method implementaion
        /// <summary>
        /// Returns the active view.
        /// </summary>
        protected override IView GetActiveView()
        {
            IView activeView = base.GetActiveView();
            // With no tabs the work area itself is returned; a selected page with no controls
            // would make the index throw.
            if (activeView == this) //returns the TabWorkArea UserControl. For Tabwork area, need to return inner views. hence the following code.
            {
                if (this.tabControl1.TabCount > 0)
                    activeView = this.tabControl1.SelectedTab.Controls[0] as IView;
            }
            return activeView;
        }
        #endregion

        #region ShowView overriden method impelementaion
        /// <summary>
        /// Shows the view specified by the view name.
        /// </summary>
        /// <param name="viewName"></param>
        /// <returns></returns>        
        public override bool ShowView(string viewName)
        { 
            IView view = this.GetView(viewName);
            // Returns false when the name is unknown or the view is already visible.
            if (view != null && this._hiddenTabPageMap.ContainsKey(view))
            {
                TabPage tabPage = this._hiddenTabPageMap[view];
                this._viewTabPageMap.Add(view, tabPage);
                // The tab goes back at the end of the strip, not where it was before hiding.
                this.tabControl1.TabPages.Add(tabPage);
                this._hiddenTabPageMap.Remove(view);           
                return true;
            }
            return false;
        }
        #endregion

        #region HideView overriden method impelementaion
        /// <summary>
        /// Hides the view based on the specified view name.
        /// </summary>
        /// <param name="viewName"></param>
        /// <returns></returns>        
        public override bool HideView(string viewName)
        {
            IView view = this.GetView(viewName);
            if (view != null && this._viewTabPageMap.ContainsKey(view))
            {
                TabPage tabPage = this._viewTabPageMap[view];
                // The page is kept in the hidden map with its control, so ShowView reuses it
                // rather than rebuilding the view.
                this._hiddenTabPageMap.Add(view, tabPage);
                this.tabControl1.TabPages.Remove(tabPage);
                this._viewTabPageMap.Remove(view);
                return true;
            }
            return false;
        }
        #endregion

        #region IsViewVisible overriden method impelementaion
        /// <summary>
        /// Indicates whether the view specified by the view name is visible or not.
        /// </summary>
        /// <param name="viewName"></param>
        /// <returns></returns>        
        public override bool IsViewVisible(string viewName)
        {
            IView view = GetView(viewName);
            return (view != null && this._viewTabPageMap.ContainsKey(view));
        }

        /// <summary>
        /// returns the IView for the viewname specified.
        /// </summary>
        /// <param name="viewName"></param>
        public override IView GetView(string viewName)
        {
            // Visible views are searched before hidden ones; the match is exact and
            // case-sensitive, and with duplicate names the first one found is returned. A null
            // viewName matches nothing.
            foreach (IView view in this._viewTabPageMap.Keys)
            {
                if (view.Name.Equals(viewName))
                    return view;
            }
            foreach (IView view in this._hiddenTabPageMap.Keys)
            {
                if (view.Name.Equals(viewName))
                    return view;
            }
            return null;
        }
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the tab control goes with the base
            // control's children.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion        

        #region InitializeComponent
        /// <summary>
        /// Designer-generated setup: the resource file supplies the tab control's layout, and the
        /// Selected handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TabWorkArea));
            this.tabControl1 = new OrderableTabControl();
            this.SuspendLayout();
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Selected += new TabControlEventHandler(this.tabControl1_Selected);
            resources.ApplyResources(this, "$this");
            this.BackColor = Color.White;
            this.Controls.Add(this.tabControl1);
            this.Name = "TabWorkArea";
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
