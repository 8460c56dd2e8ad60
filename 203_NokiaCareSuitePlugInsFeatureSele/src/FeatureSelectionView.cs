/*
 * Builds and maintains a vertical list of feature buttons in toolsContainer from a feature group
 * tree, pairing each button with a menu item so that an entry which does not fit can still be
 * reached through the more pop-up. SetFeatures rebuilds everything: groups first, each with a
 * nested pop-up menu, then plain features, followed by a pass over group availability and a layout
 * pass. UpdateFeatureState toggles one entry and then recomputes availability. Layout runs again
 * on size or padding changes: it stacks visible buttons from the top, rounds their corners by
 * position and swaps any button that runs past the container height for its menu item. Clicks
 * reach the presenter as the item's name, except group buttons, which open their pop-up, and entry
 * points marshal to the UI thread with Invoke before touching controls.
 */
namespace Nokia.CareSuite.PlugIns.FeatureSelection
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using Nokia.CareSuite.PlugIns.FeatureHost;
    using Nokia.CareSuite.PlugIns.FeatureLayout;
    using Feature = Nokia.CareSuite.PlugIns.FeatureLayout.Feature;

    using UI.Controls;

    [Export(typeof(IFeatureSelectionView))]
    public sealed partial class FeatureSelectionView : UserControl, IFeatureSelectionView
    {
        /// <summary>
        /// Created only by Initialize. Every click handler calls it, so a view built with the
        /// parameterless constructor must be initialized before any button or menu item can be
        /// clicked.
        /// </summary>
        private FeatureSelectionPresenter presenter;

        /// <summary>
        /// Top-level entries keyed by DisplayName for plain features and by Name for groups;
        /// SetFeatureEnabled and the layout code look items up through these keys. Assigning an
        /// existing key replaces the earlier pair in the dictionary.
        /// </summary>
        private readonly Dictionary<string, FeatureControl> featureControls = new Dictionary<string, FeatureControl>();

        /// <summary>
        /// The FeatureSelectionView constructor configures the context menu
        /// so that it renders the featurehost menu item style.
        /// </summary>
        public FeatureSelectionView()
        {
            this.InitializeComponent();
            // The more pop-up is drawn with the shared menu renderer; the group pop-ups created in
            // AddMenuFeatureItem are plain ContextMenuStrip instances and keep the default
            // renderer.
            this.contextMenuMoreItems.Renderer = new Nokia.CareSuite.UI.Controls.CareSuiteMenuStripRenderer();
            // The handle is made here, on the thread that builds the window, so that the
            // InvokeRequired checks below send a feature list that arrives from another thread
            // before the view is shown to this thread (Mono makes each pop-up's window when the
            // pop-up is constructed, and one made on another thread stays empty).
            this.CreateHandle();
        }

        /// <summary>
        /// MEF composes the view through this constructor, importing the host module under the
        /// contract name "Feature" and the layout by type, then chaining to the parameterless
        /// constructor so the controls exist before the presenter is built.
        /// </summary>
        [ImportingConstructor]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FeatureSelectionView([Import("Feature")] IFeatureHostModule featureModule, IFeatureLayout featureLayout)
            : this()
        {
            Initialize(featureModule, featureLayout);
        }

        #region Modifiers

        public void Initialize(IFeatureHostModule featureHostModule, IFeatureLayout featureLayout)
        {
            // The presenter receives this view and a model wrapping both dependencies; calling
            // Initialize again replaces the presenter that earlier clicks were routed to.
            presenter = new FeatureSelectionPresenter(this, new FeatureSelectionModel(featureHostModule, featureLayout));
        }

        #endregion


        #region IFeatureSelectionView

        /// <summary>
        /// Raised once after each top-level button is added, for groups as well as plain features,
        /// so a full SetFeatures raises it once per group plus once per feature.
        /// </summary>
        public event EventHandler<EventArgs> ItemAdded;

        ///<summary>
        /// This function is invoked when the features are to be displayed in the UI. It dispatches 
        /// the call to UI thread if necessary
        ///</summary>
        // [Interface Function]
        void IFeatureSelectionView.SetFeatures(IFeatureGroup featureGroup)
        {
            // Invoke runs the same call on the UI thread and blocks the caller until it finishes,
            // so the code below always executes on the thread that owns the controls.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => ((IFeatureSelectionView) this).SetFeatures(featureGroup)));
                return;
            }

            // Rebuilds from scratch on each call; nothing from the previous feature set is kept or
            // merged.
            this.Clear();

            // Groups are added before plain features, so with the dictionary's enumeration order
            // they are stacked above the plain features.
            foreach (var featrureGroup in featureGroup.FeatureGroups)
            {
                this.AddMenuFeatureItem(featrureGroup);
            }

            foreach (var feature in featureGroup.Features)
            {
                this.AddFeatureItem(feature);
            }

            // Availability must run before layout, because it can hide the plug-ins group, and
            // that group must then be left out of the visible list used by UpdateVisibilities.
            this.UpdateAvailbility();
            this.UpdateVisibilities();

        }

        ///<summary>
        /// This function is invoked when feature states are to be updated in the UI.
        ///</summary>
        // [Interface Function]
        void IFeatureSelectionView.UpdateFeatureState(Feature feature)
        {
            if (this.InvokeRequired)
            {
                // Same UI-thread marshaling as SetFeatures; the feature captured by the lambda is
                // passed on unchanged.
                this.Invoke(new MethodInvoker(() => ((IFeatureSelectionView) this).UpdateFeatureState(feature)));
                return;
            }


            // Enable/disable contol depending on supported state
            this.SetFeatureEnabled(feature.DisplayName, feature.IsSupported);

            // Recomputed after every single change, because enabling one nested feature can turn
            // its disabled group button back on, and disabling the last one turns the group off.
            this.UpdateAvailbility();
        }

        #endregion IFeatureSelectionView

        #region Overrided Functions

        protected override void OnPaddingChanged(EventArgs e)
        {
            // Padding changes DisplayRectangle, whose width and height the layout uses, so buttons
            // are restretched and the more button is rechecked.
            base.OnPaddingChanged(e);

            // Updates according to the new size
            this.UpdateVisibilities();
        }

        protected override void OnSizeChanged(EventArgs e)
        {          
            base.OnSizeChanged(e);
            // Every resize can move the fold, so buttons may swap between the panel and the more
            // menu here.
            this.UpdateVisibilities();
        }

        #endregion

        #region Private Area

        /// <summary>
        /// Empties the lookup table, the panel's buttons and the more pop-up's items together,
        /// keeping all three in step before a rebuild.
        /// </summary>
        private void Clear()
        {
            var removedControls = this.featureControls.Values.ToList();
            this.featureControls.Clear();

            this.toolsContainer.Controls.Clear();
            this.contextMenuMoreItems.Items.Clear();

            foreach (var control in removedControls)
            {
                var menu = control.ButtonItem.ContextMenuStrip;
                if (menu != null)
                {
                    DisposeMenuImages(menu.Items);
                    menu.Dispose();
                }

                if (control.ButtonItem.Image != null)
                {
                    control.ButtonItem.Image.Dispose();
                }

                if (control.MenuItem.Image != null)
                {
                    control.MenuItem.Image.Dispose();
                }

                control.ButtonItem.Dispose();
                control.MenuItem.Dispose();
            }
        }

        private static void DisposeMenuImages(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                var dropDownItem = item as ToolStripDropDownItem;
                if (dropDownItem != null && dropDownItem.HasDropDownItems)
                {
                    DisposeMenuImages(dropDownItem.DropDownItems);
                }

                if (item.Image != null)
                {
                    item.Image.Dispose();
                }
            }
        }

        /// <summary>
        /// Adds control item to render the given feature. If container has no
        /// place to add new button, then context menu is used to contain the new feature item
        /// </summary>
        private void AddFeatureItem(Feature feature)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.AddFeatureItem(feature)));
                return;
            }

            // A plain feature gets no pop-up menu, so its button click goes straight to the
            // presenter.
            var newFeature = this.CreateFeatureControl(
                                        feature.Name,
                                        feature.DisplayName,
                                        feature.Icon,
                                        feature.IsSupported,
                                        null);

            featureControls[feature.DisplayName] = newFeature;

            // Both halves of the pair are added; layout later shows one and hides the other
            // depending on whether the button fits.
            toolsContainer.Controls.Add(newFeature.ButtonItem);
            contextMenuMoreItems.Items.Add(newFeature.MenuItem);

            // The handler is copied to a local before the null check so that an unsubscribe
            // between the check and the call cannot leave a null delegate.
            var change = ItemAdded;
            if (change != null)
            {
                change(this, EventArgs.Empty);
            }
        }

        private void AddMenuFeatureItem(IFeatureGroup featureGroup)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.AddMenuFeatureItem(featureGroup)));
                return;
            }

            // This pop-up becomes the group button's ContextMenuStrip. Its presence is how the
            // click handler, SetFeatureEnabled and UpdateAvailbility tell a group button from a
            // plain feature.
            var featureMenu = new ContextMenuStrip();

            // Sub-groups are added first, each as a drop-down entry filled recursively, so they
            // appear above this group's own features in the pop-up.
            if (featureGroup.FeatureGroups.Count > 0)
            {
                foreach (var featureGroupMenu in featureGroup.FeatureGroups)
                {
                    var scrollMenu = new ToolStripMenuItem(featureGroupMenu.Name);
                    this.AddNestedMenuFeatureItem(featureGroupMenu, scrollMenu);
                    featureMenu.Items.Add(scrollMenu);
                }
            }


            foreach (var feature in featureGroup.Features)
            {
                // Menu entries start enabled only when the device supports the feature. Name
                // carries the feature's Name for the presenter, while Text carries DisplayName,
                // which SetFeatureEnabled matches against.
                var subMenuItem = new ToolStripMenuItem(feature.DisplayName)
                {
                    Enabled = feature.IsSupported,
                    Name = feature.Name
                };

                if (feature.Icon != null)
                {
                    subMenuItem.Image = feature.Icon.ToBitmap();
                }

                // Leaf entries report their Name to the presenter, just as plain buttons do.
                subMenuItem.Click += this.HandleMenuFeatureClick;
                featureMenu.Items.Add(subMenuItem);
            }

            // A group button always uses the shared menu icon and always starts enabled;
            // UpdateAvailbility then disables it when none of its entries are enabled.
            var newFeature = this.CreateFeatureControl(
                                        featureGroup.Name,
                                        featureGroup.Name,
                                        Nokia.CareSuite.PlugIns.FeatureSelection.Properties.Resources.MenuIcon,
                                        true,
                                        featureMenu);


            // Group entries are keyed by Name, because groups have no separate display name here.
            featureControls[featureGroup.Name] = newFeature;

            toolsContainer.Controls.Add(newFeature.ButtonItem);
            contextMenuMoreItems.Items.Add(newFeature.MenuItem);

            var change = ItemAdded;
            if (change != null)
            {
                change(this, EventArgs.Empty);
            }
        }

        private void AddNestedMenuFeatureItem(IFeatureGroup featureGroup, ToolStripMenuItem externalMenuItem)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.AddMenuFeatureItem(featureGroup)));
                return;
            }

            // Recursion builds the full depth of the tree: each sub-group becomes a drop-down item
            // whose own drop-downs are filled before it is attached.
            if (featureGroup.FeatureGroups.Count > 0)
            {
                foreach (var featureInternalGroup in featureGroup.FeatureGroups)
                {
                    var scrollMenu = new ToolStripMenuItem(featureInternalGroup.Name);
                    this.AddNestedMenuFeatureItem(featureInternalGroup, scrollMenu);
                    externalMenuItem.DropDownItems.Add(scrollMenu);
                }
            }

            // Select is lazy, so the menu items and their bitmaps are created only when the
            // foreach below enumerates them; each item is created once, because the sequence is
            // enumerated only once.
            var menuFeatureItem =
                featureGroup.Features.Select(
                    f =>
                    new ToolStripMenuItem(f.DisplayName)
                    {
                        Enabled = f.IsSupported,
                        Name = f.Name,
                        Image = f.Icon != null ? f.Icon.ToBitmap() : null
                    });

            foreach (var subMenuItem in menuFeatureItem)
            {
                subMenuItem.Click += this.HandleMenuFeatureClick;
                externalMenuItem.DropDownItems.Add(subMenuItem);
            }
        }

        /// <summary>
        /// Buttons are 27 pixels high. The layout's fit checks and the more-button check all add up
        /// button heights, so this value sets how many buttons fit.
        /// </summary>
        private FeatureItemButton CreateFeatureButton(string name, string displayName, Icon icon, bool enabled, ContextMenuStrip menu)
        {
            // Note: We use customized widget "FeatureItemButton"

            var button = new FeatureItemButton()
                                 {
                                     Text = "     " + displayName,
                                     Visible = true,
                                     Name = name,
                                     Enabled = enabled,
                                     Padding = new Padding(10, 0, 0, 0),
                                     Height = 27
                                 };

            // A single handler serves both kinds of button and decides at click time whether to
            // open a pop-up or run the feature.
            button.Click += this.HandleButtonFeatureClick;

            if (icon != null)
            {
                // The icon is scaled to 19 by 18 pixels, the same size used for the paired menu
                // item.
                using (var source = icon.ToBitmap())
                {
                    button.Image = new System.Drawing.Bitmap(source, new Size(19,18));
                }
            }

            if (menu != null)
            {
                // Assigning the group menu here also makes it open on right-click, because that is
                // standard ContextMenuStrip behaviour.
                button.ContextMenuStrip = menu;
            }

            return button;
        }

        /// <summary>
        /// Builds the button and its menu-item twin from the same name, text, icon and enabled
        /// state, so either one can stand in for the other when space runs out.
        /// </summary>
        private FeatureControl CreateFeatureControl(string name, string displayName, Icon icon, bool enabled, ContextMenuStrip menu) 
        {
            var buttonItem = this.CreateFeatureButton(name, displayName, icon, enabled, menu);
            var menuItem = this.CreateToolStripMenuItem(name, displayName, icon, enabled);
            var control = new FeatureControl(buttonItem, menuItem);

            return control;
        }

        /// <summary>
        /// Unlike the button, the text carries no leading spaces, and clicks go through
        /// HandleFeatureItemMenuClick, which forwards Name to the presenter.
        /// </summary>
        private ToolStripMenuItem CreateToolStripMenuItem(string name, string displayName, Icon icon, bool enabled)
        {
            var item = new ToolStripMenuItem(displayName)
                           {
                               Name = name,
                               Enabled = enabled,
                               DisplayStyle = ToolStripItemDisplayStyle.ImageAndText
                           };

            item.Click += this.HandleFeatureItemMenuClick;

            if (icon != null)
            {
                using (var source = icon.ToBitmap())
                {
                    item.Image = new Bitmap(source, new Size(19, 18));
                }
            }

            return item;
        }

        /// <summary>
        /// Uses the FeatureControl.Visible flag, which only UpdateAvailbility changes, not the
        /// button's Visible property. A button hidden because it overflowed therefore stays in the
        /// list and is reconsidered on the next layout.
        /// </summary>
        private List<string> CreateVisibleItemsList()
        {
            var visibleItems = this.featureControls
                .Where(control => control.Value.Visible)
                .Select(control => control.Key)
                .ToList();

            return visibleItems;
        }

        #region Event Handlers

        /// <summary>
        /// Executes when user clicks on a control button with the given name
        /// </summary>
        private void HandleButtonFeatureClick(object sender, EventArgs e)
        {
            // Any sender that is not a FeatureItemButton is ignored.
            var button = sender as FeatureItemButton;
            if ( button == null )
            {
                return;
            }

            // A group button opens its pop-up at the button's top edge, shifted right by
            // button.Right, and nothing is sent to the presenter.
            if (button.ContextMenuStrip != null)
            {
                button.ContextMenuStrip.Show(button, new Point(button.Right, 0));
                return;
            }

            // Send by it's unique name to presenter
            this.presenter.HandleButtonFeatureClick(button.Name);
        }

        /// <summary>
        /// Executes when user clicks on a menu item with the given name
        /// </summary>
        private void HandleFeatureItemMenuClick(object sender, EventArgs e)
        {
            // Shared by the paired menu items in the more pop-up; the item's Name equals the name
            // given to its button, so both reach the presenter the same way.
            var menuItem = sender as ToolStripMenuItem;
            if ( menuItem == null )
            {
                return;
            }

            var name = menuItem.Name;

            // Send by it's unique name to presenter
            this.presenter.HandleButtonFeatureClick(name);
        }

        /// <summary>
        /// Handles leaf entries inside group pop-ups and their nested drop-downs, passing the
        /// feature's Name rather than its displayed text.
        /// </summary>
        private void HandleMenuFeatureClick(object sender, EventArgs e)
        {
               var menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                    return;
                }

            // Send by it's unique name to presenter
            this.presenter.HandleButtonFeatureClick(menuItem.Name);
            }

        #endregion

        /// <summary>
        /// Sets the feature enabled/disabled
        /// </summary>
        private void SetFeatureEnabled(string displayName, bool enabled)
        {
            // A plain feature is found directly by its display-name key, and both the button and
            // its menu twin are updated so they agree wherever the item is currently shown.
            if (this.featureControls.ContainsKey(displayName))
            {
                // Feature is a button
                FeatureControl control = this.featureControls[displayName];
                control.ButtonItem.Enabled = enabled;
                control.MenuItem.Enabled = enabled;

                return;
            }

            // Feature is a submenu
            foreach (KeyValuePair<string, FeatureControl> control in this.featureControls)
            {
                // Only group buttons carry a pop-up. The menus built here contain only
                // ToolStripMenuItem entries, which the casting foreach below relies on.
                ContextMenuStrip menu = control.Value.ButtonItem.ContextMenuStrip;

                if ( menu != null )
                {
                    // Iterate through submenu items
                    foreach (ToolStripMenuItem menuItem in menu.Items)
                    {
                        // Check if submenu contains nested menu
                        if (menuItem.DropDownItems.Count > 0)
                    {
                            // Sub-groups are searched before the entry's own text is compared; a
                            // match inside a sub-group does not end this outer search.
                            this.SetNestedFeaturesEnabled(menuItem, displayName, enabled);
                    }

                        // Check if it the right one
                        if ((menuItem.Text == displayName))
                    {
                            // The search stops at the first top-level pop-up entry whose text
                            // equals the display name, so among duplicate display names only the
                            // first one found changes.
                            menuItem.Enabled = enabled;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates view according to availability status of sub menu items
        /// </summary>
        private void UpdateAvailbility()
        {
            // Set only when the plug-ins group exists, because only that group's visibility can
            // change here and a relayout is then required.
            bool showMoreMenuNeeded = false;

            // Iterate through feature controls, watching there is a submenu
            foreach (KeyValuePair<string, FeatureControl> control in this.featureControls)
            {
                ContextMenuStrip menu = control.Value.ButtonItem.ContextMenuStrip;

                // Iterate through the control's submenu
                if ( menu != null )
                {
                    // A group counts as available when at least one entry, direct or nested, is
                    // enabled. Once true the state never goes back to false. Example: entries
                    // [sub-group with every feature disabled, feature A enabled] give false from
                    // CheckNestedFeatures, then true from A.
                    bool availbilityState = false;

                    // Iterate through submenu items
                    foreach (ToolStripMenuItem menuItem in menu.Items)
                    {
                        // Check if submenu contains nested menu
                        if ((menuItem.DropDownItems.Count > 0) && (!availbilityState))
                        {
                            // Sub-groups are judged by their contents, not by their own Enabled
                            // flag, and the recursion is skipped once an available entry has been
                            // found.
                            availbilityState = this.CheckNestedFeatures(menuItem);
                        }
                        // Check if this submenu item is enabled
                        else if (menuItem.Enabled)
                        {
                            availbilityState = true;
                        }
                    }

                    // This overwrites the enabled state set when the button was created, so a
                    // group with nothing supported is greyed out.
                    control.Value.ButtonItem.Enabled = availbilityState;

                    // Check if it is plugin menu item
                    if (string.Equals(control.Key, "Plug-ins(not in config)", StringComparison.InvariantCultureIgnoreCase))
                    {
                        //Set visibility
                        control.Value.Visible = availbilityState;
                        // Only the group whose key matches this label, ignoring case, is hidden
                        // entirely when empty, on the panel and in the more menu alike; other
                        // groups stay visible and are only disabled.
                        control.Value.ButtonItem.Visible = availbilityState;
                        control.Value.MenuItem.Visible = availbilityState;

                        // Set whenever that group is present, whether it was just shown or hidden.
                        showMoreMenuNeeded = true;                        
                    }
                }
            }

            // Relayout is needed because hiding or showing a whole group changes the visible list
            // and the stacking positions.
            if (showMoreMenuNeeded)
            {
                // Set visibilities
                UpdateVisibilities();
            }

        }


        /// <summary>
        /// Checks if there is at least a nested feature that is enabled
        /// </summary>
        private bool CheckNestedFeatures(ToolStripMenuItem menuItem)
        {
            // Same rule as the group check: true when any leaf at any depth is enabled, with
            // sub-groups judged only by their contents.
            bool available = false;

            foreach (ToolStripMenuItem nestedMenu in menuItem.DropDownItems)
            {
                // Once an enabled entry is found, further sub-groups are not descended into; since
                // their Enabled flags stay at the default true, the result stays true.
                if ((nestedMenu.DropDownItems.Count > 0) && (!available))
                {
                    available = this.CheckNestedFeatures(nestedMenu);
                }
                else if (nestedMenu.Enabled)
                {
                    available = true;
                }
            }
            return available;
        }

        private void SetNestedFeaturesEnabled(ToolStripMenuItem menuItem, string name, bool enabled)
        {
            // Depth-first over the drop-downs, with each sub-group searched before its own text is
            // compared.
            foreach (ToolStripMenuItem nestedMenu in menuItem.DropDownItems)
            {
            // Check if submenu contains nested menu
                if (nestedMenu.DropDownItems.Count > 0)
                    {
                    this.SetNestedFeaturesEnabled(nestedMenu, name, enabled);
                    }

                // Check if it the right one
                if ((nestedMenu.Text == name))
                    {
                        // Return ends only this level of the search; the caller keeps scanning its
                        // own entries.
                        nestedMenu.Enabled = enabled;
                        return;
                }
            }
        }

        /// <summary>
        /// Configures style of feature controls that are currently visible
        /// </summary>
        /// <param name="visibleItems">List of feature controls that are currently visible/shown in view</param>
        private void HandleMultipleVisibleToolItemsSkinning(IList<string> visibleItems)
        {
            // Stacks buttons from the top of the panel in list order; nextTop is the bottom edge
            // of the button just placed.
            var nextTop = 0;

            for (var iindex = 0; iindex < visibleItems.Count; iindex++)
            {
                var featureControl = featureControls[visibleItems[iindex]];
                featureControl.ButtonItem.Top = nextTop;
                // Every button is stretched to the control's display width, so the width follows
                // padding changes.
                featureControl.ButtonItem.Width = this.DisplayRectangle.Width;

                // After this line nextTop is the bottom of the current button, and the rounding
                // checks below ask whether one more button of the same height would still fit.
                nextTop += featureControl.ButtonItem.Height;

                // Set button's corners rounded in proper positions which depends on height
                if (iindex == 0)
                {
                    // The first button is fully rounded when no second button would fit below it.
                    // Example with a 100-pixel panel and 27-pixel buttons: nextTop is 27 and
                    // 27+27=54 fits, so only the top corners are rounded.
                    featureControl.ButtonItem.RoundCorner =
                        nextTop + featureControl.ButtonItem.Height > this.toolsContainer.Height
                            ? RoundedCornerState.All
                            : RoundedCornerState.TopLeft | RoundedCornerState.TopRight;
                }
                else if (iindex == visibleItems.Count - 1
                         || nextTop + featureControl.ButtonItem.Height > this.toolsContainer.Height)
                    {
                    // Continuing the example: the third button ends at 81 and 81+27=108 exceeds
                    // 100, so it takes bottom rounding. The fourth ends at 108, also exceeds 100
                    // and also gets bottom rounding, but is then hidden below.
                    featureControl.ButtonItem.RoundCorner = RoundedCornerState.BottomLeft | RoundedCornerState.BottomRight;
                    }
                else
                    {
                    featureControl.ButtonItem.RoundCorner = RoundedCornerState.None;
                    }

                // Uses the button's bottom edge: in the example the fourth button (bottom 108)
                // moves to the more menu, while the third (bottom 81) stays.
                this.SetFeatureControlsVisibilitiesAccordingToAvailableHeight(featureControl, nextTop);
                }
            }

        /// <summary>
        /// Prepares a container capable to contain given item. If no space available to add in container
        /// then into the context menu
        /// </summary>
        /// <param name="featureControl">Item to be added to wisible containers </param>
        /// <param name="usedHeight">used height in toolsContainer </param>
        private void SetFeatureControlsVisibilitiesAccordingToAvailableHeight(FeatureControl featureControl
                                                                            , int usedHeight)
        {
            // A button whose bottom edge lies past the panel height is hidden and its menu twin is
            // shown; a button that fits exactly, with usedHeight equal to the height, stays.
            if (usedHeight > toolsContainer.Height)
            {
                featureControl.ButtonItem.Visible = false;
                featureControl.MenuItem.Visible = true;
            }
            else
            {
                featureControl.ButtonItem.Visible = true;
                featureControl.MenuItem.Visible = false;
            }
        }

        ///<summary>
        /// This function is invoked when vibilities are to be updated after adding/removing
        /// items in UI. It deals with tools container and more button container dimentions and visibilities.
        ///</summary>
        private void UpdateVisibilities()
        {
            // Dispath if in different thread
            if (this.InvokeRequired)
            {
                // Re-enters through Invoke so that layout always runs on the UI thread, whether it
                // is called from SetFeatures, the availability pass or a resize.
                this.Invoke(new MethodInvoker(UpdateVisibilities));
                return;
            }


            // Enable/disable more feature
            moreItemsButtonContainer.Visible = this.IsMoreButtonRequired();


            // This snapshot is taken after the more-button decision, and both use the same
            // FeatureControl.Visible flag.
            var visibleItems = this.CreateVisibleItemsList();

            // A lone button is placed at the top and fully rounded, but can still be moved to the
            // more menu if even it is taller than the panel; this branch returns without the
            // repaint below.
            if (visibleItems.Count == 1) // We have single control only, so should be fitted
            {
                var featureControl = this.featureControls[visibleItems[0]];
                featureControl.ButtonItem.Top = 0;
                featureControl.ButtonItem.Width = this.DisplayRectangle.Width;
                featureControl.ButtonItem.RoundCorner = RoundedCornerState.All;

                this.SetFeatureControlsVisibilitiesAccordingToAvailableHeight(featureControl,
                                                                              featureControl.ButtonItem.Height);
                return;
            }
            else
            {
                // With zero visible items the loop does nothing and only the repaint below runs.
                this.HandleMultipleVisibleToolItemsSkinning(visibleItems);
            }


            // Set style changes
            // We have to do this since z-order changes
            this.Invalidate(true);
        }

        private bool IsMoreButtonRequired()
        {
            // Sums the heights of flagged-visible items against the whole control's display
            // height, not the panel's. Example: with a height of 100 and 27-pixel buttons, the
            // fourth item brings the sum to 108 and the more button is shown.
            var usedHeight = 0;

            // Iterate through control items
            // We can directly iterate "Values" column of dictionary, however in order
            // to avoid any changes made in different thread, we use "Keys"
            foreach (var control in this.featureControls.Keys.Select(name => this.featureControls[name]))
            {
                // Items hidden by the availability rule take no space; items that overflowed still
                // count, which is how overflow is detected.
                if (control.Visible)
                {
                    usedHeight += control.ButtonItem.Height;
                    // Returns as soon as the running total passes the height, so items after that
                    // point are never examined.
                    if (usedHeight > this.DisplayRectangle.Height)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Handles  click event of more button
        /// </summary>
        private void OnButtonMoreItemsClick(object sender, EventArgs e)
        {
            // Any Control sender is accepted because the pop-up only needs an anchor to show
            // beside.
            var button = sender as Control;
            if ( button == null )
            {
                return;
            }

            // The pop-up is refilled on every click, because which buttons are hidden depends on
            // the latest layout.
            contextMenuMoreItems.Items.Clear();

            // Add invisible items into the context menu
            var moreFeatures =
                        this.featureControls.Keys.Select(name => this.featureControls[name])
                            .Where(c => !c.ButtonItem.Visible);

            // Adding each paired menu item here keeps the pop-up limited to the entries whose
            // buttons are currently hidden, in dictionary order; the pop-up then opens upward from
            // the button's top-left corner.
            foreach ( var menuItem in moreFeatures )
            {
                contextMenuMoreItems.Items.Add(menuItem.MenuItem);
            }

            // Show contextmenu
            contextMenuMoreItems.Show(button, new Point(0, 0), ToolStripDropDownDirection.AboveRight);
        }

        #endregion
    }
}
