/*
 * Shows a vertical stack of feature buttons, each paired with a pop-up menu item, and keeps them
 * in step with a presenter built in Initialize. SetFeaturesState delivers the feature list and
 * creates a button and a menu item per feature, keyed by name in featureAccessControls; later
 * updates only change Enabled by name. Every public update first moves itself onto the UI thread
 * with a synchronous Invoke and only then touches controls. After features are added or the
 * control is resized or repadded, UpdateVisibilities stacks the buttons top to bottom, hides those
 * that overflow the tools panel and decides whether the more-items button shows; clicking that
 * button rebuilds the pop-up from the hidden buttons. Clicks on a button or a menu item both reach
 * the presenter with the feature name.
 */
namespace Nokia.CareSuite.MultiTools.FeatureSelection
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Nokia.CareSuite.Features.Incubation;

    using Nokia.CareSuite.MultiTools.ConnectionReservation;

    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.MultiTools.FeatureSelection.Properties;

    /// <summary>
    /// Defines the <see cref="FeatureSelectionView"/> user control. This is an intermediate control between the MultiToolShell and its 
    /// child user controls. This control hosts buttons dynamically created based on the features passed to it.
    /// </summary>
    public sealed class FeatureSelectionView : UserControl, IFeatureSelectionView
    {
        #region Fields

        /// <summary>
        /// The private dictionary containing mapping between controls hosted and their feature names
        /// </summary>
        private readonly Dictionary<string, FeatureItemControl> featureAccessControls;

        /// <summary>
        /// Owns the context menu strip, which is created with this container so that Dispose
        /// releases it.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Pop-up for features whose buttons are hidden; AddFeatureItem adds every menu item here,
        /// and the more-items click replaces the contents with only the hidden ones.
        /// </summary>
        private ContextMenuStrip contextMenuMoreItems;

        /// <summary>
        /// Holds the feature buttons; its Height is the limit each button's offset is tested
        /// against when deciding visibility.
        /// </summary>
        private Panel toolsContainer;

        /// <summary>
        /// Shown only when the summed button heights exceed the control's display height.
        /// </summary>
        private Panel moreItemsButtonContainer;

        /// <summary>
        /// Opens contextMenuMoreItems above itself when clicked.
        /// </summary>
        private ImageButton buttonMoreItems;

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the FeatureSelectionView class.
        /// </summary>
        public FeatureSelectionView()
        {
            this.InitializeComponent();
            // Set after InitializeComponent because the menu object exists only from then on.
            this.contextMenuMoreItems.Renderer = new CareSuiteMenuStripRenderer();
            // The dictionary is assigned after InitializeComponent, so layout handlers running
            // while the designer code applies sizes can find it null; IsMoreButtonRequired and
            // CreateVisibleItemsList check for that.
            this.featureAccessControls = new Dictionary<string, FeatureItemControl>();
        }

        #endregion Constructors and Destructors

        #region Properties

        /// <summary>
        /// Gets or sets the Presenter.
        /// </summary>
        private FeatureSelectionPresenter Presenter { get; set; }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Must run before any button or menu click, because the click handlers call Presenter
        /// without a null check; the presenter gets this view and a model built over the feature
        /// manager and reservation notifications.
        /// </summary>
        public void Initialize(IFeatureManager featureManager, IReservationNotification reservationNotification)
        {
            var model = new FeatureSelectionModel(featureManager, reservationNotification);
            this.Presenter = new FeatureSelectionPresenter(this, model);
        }

        /// <summary>
        /// Creates controls for each feature, then lays them out; a name seen twice maps to the
        /// controls created last.
        /// </summary>
        public void SetFeaturesState(ReadOnlyCollection<FeatureItem> features)
        {
            // Invoke is synchronous, so a background caller waits until the UI thread has rerun
            // this method with the same collection.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<ReadOnlyCollection<FeatureItem>>(this.SetFeaturesState), features);
                return;
            }
            foreach (var featureItem in features)
            {
                this.AddFeatureItem(featureItem);
            }
            this.UpdateVisibilities();
        }

        /// <summary>
        /// Changes only Enabled on features already added; a name that was never added makes the
        /// lookup in SetFeatureItemEnabled throw KeyNotFoundException. Layout is recomputed
        /// afterwards.
        /// </summary>
        public void UpdateFeaturesState(ReadOnlyCollection<FeatureItem> features)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<ReadOnlyCollection<FeatureItem>>(this.UpdateFeaturesState), features);
                return;
            }
            foreach (var featureItem in features)
            {
                this.SetFeatureItemEnabled(featureItem.Name, featureItem.Enabled);
            }
            this.UpdateVisibilities();
        }

        /// <summary>
        /// Takes the enabled state from IsSupported and, unlike UpdateFeaturesState, does not
        /// relayout, since only Enabled changes.
        /// </summary>
        public void UpdateFeatureState(FeatureInfo feature)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<FeatureInfo>(this.UpdateFeatureState), feature);
                return;
            }
            this.SetFeatureItemEnabled(feature.Name, feature.IsSupported);
        }

        /// <summary>
        /// Turns off every button and menu item regardless of each feature's own state.
        /// </summary>
        void IFeatureSelectionView.DisableFeatures()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IFeatureSelectionView)this).DisableFeatures));
                return;
            }
            foreach (var feature in this.featureAccessControls)
            {
                feature.Value.ButtonItem.Enabled = false;
                feature.Value.MenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Enables every feature control, including ones an earlier update had disabled
        /// individually.
        /// </summary>
        void IFeatureSelectionView.EnableFeatures()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IFeatureSelectionView)this).EnableFeatures));
                return;
            }
            foreach (var feature in this.featureAccessControls)
            {
                feature.Value.ButtonItem.Enabled = true;
                feature.Value.MenuItem.Enabled = true;
            }
        }

        #endregion Public Methods

        #region Methods

        /// <summary>
        /// Padding changes DisplayRectangle, which sets button widths and the more-items decision.
        /// </summary>
        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            this.UpdateVisibilities();
        }

        /// <summary>
        /// A new size changes which buttons fit, so the layout is recomputed.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.UpdateVisibilities();
        }

        /// <summary>
        /// components holds the context menu, so disposing it releases the menu; the base call
        /// releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The create tool strip menu item.
        /// </summary>
        /// <param name="featureItem">
        /// The tool item.
        /// </param>
        /// <returns>
        /// The <see cref="ToolStripMenuItem"/>.
        /// </returns>
        private ToolStripMenuItem CreateToolStripMenuItem(FeatureItem featureItem)
        {
            // The menu item takes the feature name so HandleFeatureItemMenuClick can pass it on,
            // and it starts with the feature's Enabled state.
            var menuItem = new ToolStripMenuItem(featureItem.Text)
                               {
                                   Name = featureItem.Name,
                                   Enabled = featureItem.Enabled,
                                   DisplayStyle = ToolStripItemDisplayStyle.ImageAndText
                               };
            menuItem.Click += this.HandleFeatureItemMenuClick;
            if (featureItem.Icon != null)
            {
                // The icon is redrawn at 19 by 18 pixels, the same size used for the button image.
                using (Bitmap source = featureItem.Icon.ToBitmap())
                {
                    Bitmap bit = new Bitmap(source, new System.Drawing.Size(19, 18));
                    menuItem.Image = bit;
                }
            }
            return menuItem;
        }

        /// <summary>
        /// The create tool access controls.
        /// </summary>
        /// <param name="featureItem">
        /// The tool item.
        /// </param>
        /// <returns>
        /// The <see cref="FeatureItemControl"/>.
        /// </returns>
        private FeatureItemControl CreateToolAccessControls(FeatureItem featureItem)
        {
            // Pairs the button and the menu item for one feature; both handlers forward the same
            // name.
            var item = new FeatureItemControl(
                this.CreateFeatureItemButton(featureItem), 
                this.CreateToolStripMenuItem(featureItem));
            return item;
        }

        /// <summary>
        /// The create tool button.
        /// </summary>
        /// <param name="featureItem">
        /// The feature item.
        /// </param>
        /// <returns>
        /// The <see cref="FeatureItemButton"/>.
        /// </returns>
        private FeatureItemButton CreateFeatureItemButton(FeatureItem featureItem)
        {
            // Height 27 is the step used when stacking and summing buttons; the feature's Visible
            // value is only a start, since UpdateVisibilities overwrites it from the available
            // height.
            var button = new FeatureItemButton
                             {
                                 Text = "     " + featureItem.Text, 
                                 Visible = featureItem.Visible, 
                                 Name = featureItem.Name, 
                                 Enabled = featureItem.Enabled, 
                                 Padding = new Padding(10, 0, 0, 0), 
                                 Height = 27
                             };

            button.Click += this.HandleFeatureItemButtonClick; 
            if (featureItem.Icon != null)
            {
                using (Bitmap source = featureItem.Icon.ToBitmap())
                {
                    Bitmap bit = new Bitmap(source, new System.Drawing.Size(19, 18));
                    button.Image = bit;
                }
            }
            return button;
        }

        /// <summary>
        /// The on tool item button click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void HandleFeatureItemButtonClick(object sender, EventArgs e)
        {
            // Senders that are not a FeatureItemButton are ignored; the button's Name is the
            // feature key.
            var button = sender as FeatureItemButton;
            if (button == null)
            {
                return;
            }

            var name = button.Name;
            this.Presenter.HandleFeatureItemButtonClick(name);
        }

        /// <summary>
        /// Same forwarding as the button handler, keyed by the menu item's Name, which is the
        /// feature name.
        /// </summary>
        private void HandleFeatureItemMenuClick(object sender, EventArgs e)
        {
            var menu = sender as ToolStripMenuItem;
            if (menu == null)
            {
                return;
            }

            var name = menu.Name;
            this.Presenter.HandleFeatureItemButtonClick(name);
        }

        /// <summary>
        /// Add the tools names passed by the MultiToolView.
        /// </summary>
        /// <param name="featureItem">
        /// The tool item.
        /// </param>
        private void AddFeatureItem(FeatureItem featureItem)
        {
            // The button goes into the tools panel and the menu item into the pop-up, so all menu
            // items sit there until the more-items button rebuilds the list.
            var item = this.CreateToolAccessControls(featureItem);
            this.featureAccessControls[featureItem.Name] = item;
            this.toolsContainer.Controls.Add(item.ButtonItem);
            this.contextMenuMoreItems.Items.Add(item.MenuItem);
        }

        private void SetFeatureItemEnabled(string name, bool enabled)
        {
            // Throws KeyNotFoundException when the name was never added.
            FeatureItemControl item = this.featureAccessControls[name];
            item.ButtonItem.Enabled = enabled;
            item.MenuItem.Enabled = enabled;
        }

        /// <summary>
        /// The on more items button click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnButtonMoreItemsClick(object sender, EventArgs e)
        {
            // The pop-up is anchored to the clicked control; a sender that is not a Control shows
            // nothing.
            var control = sender as Control;
            if (control == null)
            {
                return;
            }

            // Rebuilt on every click so it matches the latest layout: only features whose buttons
            // the last height check hid are listed, in dictionary order.
            this.contextMenuMoreItems.Items.Clear();
            foreach (var controlName in this.featureAccessControls.Keys)
            {
                var featureAccessControl = this.featureAccessControls[controlName];
                if (!featureAccessControl.ButtonItem.Visible)
                {
                    this.contextMenuMoreItems.Items.Add(featureAccessControl.MenuItem);
                }
            }

            // Opens from the control's top-left corner and grows upward and to the right.
            this.contextMenuMoreItems.Show(control, new Point(0, 0), ToolStripDropDownDirection.AboveRight);
        }

        /// <summary>
        /// The create visible items list from collection of tool items.
        /// </summary>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        private List<FeatureItemControl> CreateVisibleItemsList()
        {
            // Collects every feature control, including ones hidden by an earlier layout, in the
            // dictionary's enumeration order, which is the stacking order; null yields an empty
            // list.
            var visibleControls = new List<FeatureItemControl>();

            if (this.featureAccessControls != null)
            {
                foreach (FeatureItemControl featureAccessControl in this.featureAccessControls.Values)
                {
                    visibleControls.Add(featureAccessControl);
                }
            }

            return visibleControls;
        }

        /// <summary>
        /// The handle multiple visible tool items skinning.
        /// </summary>
        /// <param name="visibleItems">
        /// The visible items.
        /// </param>
        private void HandleMultipleVisibleToolItemsSkinning(IList<FeatureItemControl> visibleItems)
        {
            // Set first item
            int topValue = visibleItems[0].ButtonItem.Height;
            // Callers pass at least two items. topValue starts at the first button's height, where
            // the second begins; the first button is tested with 0, which can never exceed the
            // panel height, so it always stays visible.
            visibleItems[0].ButtonItem.Top = 0;
            visibleItems[0].ButtonItem.RoundCorner = RoundedCornerState.TopRight;
            visibleItems[0].ButtonItem.Width = this.DisplayRectangle.Width;
            this.SetToolAccessControlsVisibilitiesAccordingToAvailableHeight(visibleItems[0], 0);
            // Middle buttons get Top at the running offset, then the offset grows by their height
            // and is tested as their bottom edge. With four 27-pixel buttons and a 70-pixel panel,
            // button 1 spans 27 to 54 and shows, and button 2 spans 54 to 81 and hides.
            for (int itemIndex = 1; itemIndex < visibleItems.Count - 1; itemIndex++)
            {
                visibleItems[itemIndex].ButtonItem.Top = topValue;
                visibleItems[itemIndex].ButtonItem.RoundCorner = RoundedCornerState.None;
                visibleItems[itemIndex].ButtonItem.Width = this.DisplayRectangle.Width;

                // Set the top values for the next item.
                topValue += visibleItems[itemIndex].ButtonItem.Height;

                this.SetToolAccessControlsVisibilitiesAccordingToAvailableHeight(visibleItems[itemIndex], topValue);
            }

            // Set the last visible item
            visibleItems[visibleItems.Count - 1].ButtonItem.Top = topValue;
            visibleItems[visibleItems.Count - 1].ButtonItem.RoundCorner = RoundedCornerState.BottomRight;
            visibleItems[visibleItems.Count - 1].ButtonItem.Width = this.DisplayRectangle.Width;

            // The last button is tested with its bottom edge, like the middle ones; in the
            // example it ends at 108, which exceeds 70, so it hides.
            topValue += visibleItems[visibleItems.Count - 1].ButtonItem.Height;
            this.SetToolAccessControlsVisibilitiesAccordingToAvailableHeight(visibleItems[visibleItems.Count - 1], topValue);
        }

        /// <summary>
        ///     returns true if the menu button is required.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool IsMoreButtonRequired()
        {
            // Adds button heights in dictionary order and returns true as soon as the total passes
            // DisplayRectangle.Height, the control's inner height rather than the panel's. Hidden
            // buttons still count: three 27-pixel buttons against 60 reach 81, so it returns true.
            if (this.featureAccessControls == null || this.featureAccessControls.Count == 0)
            {
                return false;
            }

            var collectiveHeight = 0;
            foreach (var name in this.featureAccessControls.Keys)
            {
                var item = this.featureAccessControls[name];
                collectiveHeight += item.ButtonItem.Height;
                if (collectiveHeight > this.DisplayRectangle.Height)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The set tool access controls visibilities accordingly to available height.
        /// </summary>
        /// <param name="controls">
        /// The controls.
        /// </param>
        /// <param name="usedHeight">
        /// The used height.
        /// </param>
        private void SetToolAccessControlsVisibilitiesAccordingToAvailableHeight(FeatureItemControl controls, int usedHeight)
        {
            // Only an offset strictly greater than the panel height hides the button and exposes
            // its menu item; an offset equal to the height still fits.
            if (usedHeight > this.toolsContainer.Height)
            {
                controls.ButtonItem.Visible = false;
                controls.MenuItem.Visible = true;
            }
            else
            {
                controls.ButtonItem.Visible = true;
                controls.MenuItem.Visible = false;
            }
        }

        /// <summary>
        /// The update the visible state of buttons according to the sizes of the container
        /// </summary>
        private void UpdateVisibilities()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.UpdateVisibilities));
                return;
            }
            // Decided from total height before, and apart from, the per-button checks that follow.
            this.moreItemsButtonContainer.Visible = this.IsMoreButtonRequired();

            var visibleToolItems = this.CreateVisibleItemsList();
            if (visibleToolItems.Count == 0)
            {
                return;
            }

            // A lone button is rounded on all corners and tested with its own height, so it hides
            // only when it is taller than the panel; this path returns without Invalidate.
            if (visibleToolItems.Count == 1)
            {
                var item = visibleToolItems[0];
                item.ButtonItem.Top = 0;
                item.ButtonItem.Width = this.DisplayRectangle.Width;
                item.ButtonItem.RoundCorner = RoundedCornerState.All;
                this.SetToolAccessControlsVisibilitiesAccordingToAvailableHeight(item, item.ButtonItem.Height);
                return;
            }

            // With two or more buttons, the first, middle and last get different corner shapes,
            // and then the control and its children repaint.
            this.HandleMultipleVisibleToolItemsSkinning(visibleToolItems);

            this.Invalidate(true);
        }

        /// <summary>
        /// Layout, sizes and texts of both panels, the arrow button and the menu come from the
        /// resource file; the arrow button's Click opens the pop-up.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(FeatureSelectionView));
            this.toolsContainer = new Panel();
            this.moreItemsButtonContainer = new Panel();
            this.buttonMoreItems = new ImageButton();
            this.contextMenuMoreItems = new ContextMenuStrip(this.components);
            this.moreItemsButtonContainer.SuspendLayout();
            this.SuspendLayout();

            // toolsContainer
            this.toolsContainer.BackColor = Color.Transparent;
            resources.ApplyResources(this.toolsContainer, "toolsContainer");
            this.toolsContainer.Name = "toolsContainer";

            // moreItemsButtonContainer
            this.moreItemsButtonContainer.BackColor = Color.Transparent;
            this.moreItemsButtonContainer.Controls.Add(this.buttonMoreItems);
            resources.ApplyResources(this.moreItemsButtonContainer, "moreItemsButtonContainer");
            this.moreItemsButtonContainer.Name = "moreItemsButtonContainer";

            // buttonMoreItems
            this.buttonMoreItems.BackColor = Color.Transparent;
            this.buttonMoreItems.CheckedImage = Resources.ArrowUp;
            resources.ApplyResources(this.buttonMoreItems, "buttonMoreItems");
            this.buttonMoreItems.FlatAppearance.BorderColor = Color.Yellow;
            this.buttonMoreItems.FlatAppearance.BorderSize = 0;
            this.buttonMoreItems.ForeColor = Color.Transparent;
            this.buttonMoreItems.HoverCheckedImage = Resources.ArrowRollover;
            this.buttonMoreItems.HoverNotCheckedImage = Resources.ArrowRollover;
            this.buttonMoreItems.Name = "buttonMoreItems";
            this.buttonMoreItems.NotCheckedImage = Resources.ArrowUp;
            this.buttonMoreItems.UseVisualStyleBackColor = false;
            this.buttonMoreItems.Click += this.OnButtonMoreItemsClick;

            // contextMenuMoreItems
            resources.ApplyResources(this.contextMenuMoreItems, "contextMenuMoreItems");
            this.contextMenuMoreItems.Name = "contextMenuMoreItems";

            // FeatureSelectionView
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.toolsContainer);
            this.Controls.Add(this.moreItemsButtonContainer);
            this.Name = "FeatureSelectionView";
            this.moreItemsButtonContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Couples one feature's panel button with its pop-up menu item, so enable and visibility
        /// changes apply to both.
        /// </summary>
        private class FeatureItemControl
        {
            public FeatureItemControl(
                RadioButton buttonItem,
                ToolStripMenuItem menuItem)
            {
                // The cast throws InvalidCastException for a RadioButton that is not a
                // FeatureItemButton; CreateToolAccessControls always passes one.
                this.ButtonItem = (FeatureItemButton)buttonItem;
                this.MenuItem = menuItem;
            }
            public FeatureItemButton ButtonItem { get; private set; }

            public ToolStripMenuItem MenuItem { get; private set; }
        }
        #endregion Methods
    }
}
