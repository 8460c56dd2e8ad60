/*
 * Hosts the light-test screen as a Windows Forms plug-in area and leaves every decision to
 * ChiLightTestPresenter, which the constructor builds over a ChiLightTestModel wrapping the given
 * IChiTest. The presenter calls back through this view's setters to fill texts, notes, the channel
 * list and the key pictures. Most setters re-run themselves on the UI thread through Invoke, so
 * model event threads can call them. Ticking a channel or pressing Flash calls into the presenter.
 * The pair lastCheckedIndex and lastCheckedState carries the pending tick change into
 * SelectedChannels, because the list has not yet applied that change when UpdateLights asks for
 * the selection.
 */
namespace Nokia.CareSuite.PlugIns.ChiLightTest
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// A plugin view of Light Test plugin.
    /// </summary>
    [PlugInAttribute]
    [Feature(
        "Light Test",
        typeof(Properties.Resources),
        "Feature_DisplayName",
        "LightTestIcon")]
    [ExcludeFromCodeCoverage]
    [FeatureImplementation("CHI")]
    public class ChiLightTestView : PlugInArea, IActivatable, IChiLightTestView
    {
        /// <summary>
        /// Presenter for this plugin view.
        /// </summary>
        private readonly ChiLightTestPresenter presenter;

        /// <summary>
        /// Last checked item on a list of channels.
        /// </summary>
        private int lastCheckedIndex;

        /// <summary>
        /// State of last checked item on a list of channels.
        /// </summary>
        private bool lastCheckedState;

        /// <summary>
        /// Container of components.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Plugin overview section.
        /// </summary>
        private PlugInOverview plugInOverview1;

        /// <summary>
        /// Panel holding test controls.
        /// </summary>
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// Picture of the device.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// Instruction for lights test.
        /// </summary>
        private System.Windows.Forms.Label labelChannelsInstruction;

        /// <summary>
        /// List of light channels.
        /// </summary>
        private System.Windows.Forms.CheckedListBox checkedListBox1;

        /// <summary>
        /// Instruction for flash test.
        /// </summary>
        private System.Windows.Forms.Label labelFlashInstructions;

        /// <summary>
        /// Button starting flash test.
        /// </summary>
        private System.Windows.Forms.Button buttonFlash;

        /// <summary>
        /// Picture of the flash.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox2;

        /// <summary>
        /// Note about channels.
        /// </summary>
        private System.Windows.Forms.Label labelChannelsNote;

        /// <summary>
        /// A <see cref="ChiLightTestView"/> class constructor.
        /// </summary>
        /// <param name="chiTest">CHI Testing product adaptation.</param>
        [CLSCompliant(false)]
        public ChiLightTestView(IChiTest chiTest)
        {
            // Controls must exist before the presenter is built, because the presenter's
            // constructor at once calls SetOverviewText and the other setters on this view.
            this.InitializeComponent();
            this.PlugInName = Properties.Resources.Feature_DisplayName;

            // The handlers read this.presenter only when an event fires, so attaching them before
            // the presenter is assigned works as long as no tick or click happens inside the
            // constructor.
            this.AttachEvents();

            IChiLightTestModel model = new ChiLightTestModel(chiTest);

            // The presenter gets this view and the model, subscribes to the model's events and
            // fills the fixed instruction and overview texts before the constructor returns.
            this.presenter = new ChiLightTestPresenter(this, model);
        }

        /// <summary>
        /// Called by framework, prepares plugin for activation.
        /// </summary>
        public void Activate()
        {
            // The presenter clears the warning and notes, activates the model, reloads the channel
            // list and draws all three keys unlit.
            this.presenter.Activate();
        }

        /// <summary>
        /// Called by framework, prepares plugin for deactivation.
        /// </summary>
        public void Deactivate()
        {
            this.presenter.Deactivate();
        }

        /// <summary>
        /// Sets a warning visibility.
        /// </summary>
        /// <param name="visible">Indicates whether a warning should
        /// be visible.</param>
        public void SetWarningVisible(bool visible)
        {
            // When called off the UI thread, the same call is repeated on the overview control's
            // thread through Invoke, which waits for it to finish; the re-entered call then takes
            // the else branch. The setters below follow the same pattern.
            if (this.plugInOverview1.InvokeRequired)
            {
                this.plugInOverview1.Invoke((MethodInvoker)delegate
                {
                    this.SetWarningVisible(visible);
                });
            }
            else
            {
                this.plugInOverview1.WarningVisible = visible;
            }
        }

        /// <summary>
        /// Sets a plugin name.
        /// </summary>
        /// <param name="name">A plugin name.</param>
        public void SetPlugInName(string name)
        {
            this.PlugInName = name;
        }

        /// <summary>
        /// Sets a plugin overview text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetOverviewText(string text)
        {
            if (this.plugInOverview1.InvokeRequired)
            {
                this.plugInOverview1.Invoke((MethodInvoker)delegate
                {
                    this.SetOverviewText(text);
                });
            }
            else
            {
                this.plugInOverview1.OverviewText = text;
            }
        }

        /// <summary>
        /// Sets a plugin overview section header text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetHeaderText(string text)
        {
            if (this.plugInOverview1.InvokeRequired)
            {
                this.plugInOverview1.Invoke((MethodInvoker)delegate
                {
                    this.SetHeaderText(text);
                });
            }
            else
            {
                this.plugInOverview1.Header.Text = text;
            }
        }

        /// <summary>
        /// Sets a plugin overview warning text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetWarningText(string text)
        {
            if (this.plugInOverview1.InvokeRequired)
            {
                this.plugInOverview1.Invoke((MethodInvoker)delegate
                {
                    this.SetWarningText(text);
                });
            }
            else
            {
                // The warning text and the error message both write NoteText, so whichever of
                // SetWarningText and SetErrorMessage ran last is the one shown.
                this.plugInOverview1.NoteText = text;
            }
        }

        /// <summary>
        /// Sets an error message.
        /// </summary>
        /// <param name="errorMessage">A error meesage to set.</param>
        public void SetErrorMessage(string errorMessage)
        {
            if (this.plugInOverview1.InvokeRequired)
            {
                this.plugInOverview1.Invoke((MethodInvoker)delegate
                {
                    this.SetErrorMessage(errorMessage);
                });
            }
            else
            {
                this.plugInOverview1.NoteText = errorMessage;
            }
        }

        /// <summary>
        /// Sets an instruction for lights test.
        /// </summary>
        /// <param name="text">Instruction to set.</param>
        public void SetLightsTestInstruction(string text)
        {
            // The label setters test InvokeRequired on the view itself, which was created on the
            // same UI thread as its child labels.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.SetLightsTestInstruction(text);
                });
            }
            else
            {
                this.labelChannelsInstruction.Text = text;
            }
        }

        /// <summary>
        /// Sets an instruction for flash test.
        /// </summary>
        /// <param name="text">Instruction to set.</param>
        public void SetFlashTestInstruction(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.SetFlashTestInstruction(text);
                });
            }
            else
            {
                this.labelFlashInstructions.Text = text;
            }
        }

        /// <summary>
        /// Sets a channels lights test note.
        /// </summary>
        /// <param name="text">A note content.</param>
        public void SetChannelsNote(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.SetChannelsNote(text);
                });
            }
            else
            {
                this.labelChannelsNote.Text = text;
            }
        }

        /// <summary>
        /// Enables controls operations.
        /// </summary>
        public void EnableControls()
        {
            // Only the channel list and the Flash button change state; the labels and the overview
            // stay as they are.
            this.checkedListBox1.Enabled = true;
            this.buttonFlash.Enabled = true;
        }

        /// <summary>
        /// Disables controls operations.
        /// </summary>
        public void DisableControls()
        {
            this.checkedListBox1.Enabled = false;
            this.buttonFlash.Enabled = false;
        }

        /// <summary>
        /// Removes channels from channels list.
        /// </summary>
        public void ClearChannelsList()
        {
            this.checkedListBox1.Items.Clear();
            // Clearing the items also drops any pending tick, so the index goes back to -1, the
            // value SelectedChannels treats as no pending change.
            this.lastCheckedIndex = -1;
        }

        /// <summary>
        /// Sets a channels list.
        /// </summary>
        /// <param name="channels">Name of channels to set as read only
        /// collection of strings.</param>
        public void SetChannelsList(ReadOnlyCollection<LightChannel> channels)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.SetChannelsList(channels);
                });
            }
            else
            {
                // BeginUpdate and EndUpdate hold off redrawing while the whole list is rebuilt.
                this.checkedListBox1.BeginUpdate();
                this.checkedListBox1.Items.Clear();

                foreach (LightChannel channel in channels)
                {
                    // Each entry is written as number, space, dash, space, name, so channel 3
                    // named "Back key" becomes "3 - Back key" and starts unchecked;
                    // SelectedChannels parses this layout back, so the format and the parsing must
                    // change together.
                    this.checkedListBox1.Items.Add(
                        string.Format(
                        CultureInfo.InvariantCulture,
                        "{0} - {1}",
                        channel.Number,
                        channel.Name),
                        false);
                }

                this.checkedListBox1.EndUpdate();
                // The rebuilt list has no pending tick.
                this.lastCheckedIndex = -1;
            }
        }

        /// <summary>
        /// Returns selected lamps.
        /// </summary>
        /// <returns>List of selected lamps.</returns>
        public ReadOnlyCollection<LightChannel> SelectedChannels()
        {
            Collection<LightChannel> selectedChannels
                = new Collection<LightChannel>();

            LightChannel channel;
            // CheckedItems still shows the state before the tick being handled, because ItemCheck
            // fires before the list applies the change.
            foreach (object item in this.checkedListBox1.CheckedItems)
            {
                channel = new LightChannel();
                // Each entry is split back by position: the first character is parsed as the
                // number and the text from index 4, after the "N - " prefix, becomes the name, so
                // "3 - Back key" gives 3 and "Back key".
                channel.Number = int.Parse(
                    item.ToString().Substring(0, 1),
                    CultureInfo.InvariantCulture);
                channel.Name = item.ToString().Substring(4);

                // An item whose tick is being removed is still in CheckedItems, so when the
                // pending change is an uncheck, the entry whose text matches the last changed item
                // is left out and counts as off.
                if (this.lastCheckedState ||
                    this.lastCheckedIndex < 0 ||
                    item.ToString()
                    != this.checkedListBox1.Items[this.lastCheckedIndex]
                    .ToString())
                {
                    selectedChannels.Add(channel);
                }
            }

            // An item being ticked is not yet in CheckedItems, so it is appended here; with "1 -
            // A" already checked and "2 - B" being ticked, the result is channel 1 A followed by
            // channel 2 B.
            if (this.lastCheckedIndex >= 0 && this.lastCheckedState)
            {
                LightChannel tempChannel;
                tempChannel = new LightChannel();
                tempChannel.Number = int.Parse(
                    this.checkedListBox1.Items[this.lastCheckedIndex]
                    .ToString()
                    .Substring(0, 1),
                    CultureInfo.InvariantCulture);
                tempChannel.Name =
                    this.checkedListBox1.Items[this.lastCheckedIndex]
                    .ToString()
                    .Substring(4);

                selectedChannels.Add(tempChannel);
            }

            // The pending change is used up, so a later call with no new tick reads CheckedItems
            // as they stand.
            this.lastCheckedIndex = -1;

            return new ReadOnlyCollection<LightChannel>(selectedChannels);
        }

        /// <summary>
        /// Sets a softkeys status.
        /// </summary>
        /// <param name="keyBack">Indicates whether back key should be
        /// on.</param>
        /// <param name="keyWindows">Indicates whether windows key should be
        /// on.</param>
        /// <param name="keySearch">Indicates whether search key should be
        /// on.</param>
        public void SetSoftKeysStatus(
            bool keyBack,
            bool keyWindows,
            bool keySearch)
        {
            // The key images are painted straight onto pictureBox1's surface over the phone
            // picture, each 30 by 30 at y 220, with x 10, 60 and 120 for back, start and search; a
            // true flag selects the _1 image and false the _0 image.
            Graphics graphic = this.pictureBox1.CreateGraphics();

            graphic.DrawImage(
                keyBack
                ? Nokia.CareSuite.PlugIns.ChiLightTest.Properties.Resources.keyBack_1
                : Nokia.CareSuite.PlugIns.ChiLightTest.Properties.Resources.keyBack_0,
                10,
                220,
                30,
                30);
            graphic.DrawImage(
                keyWindows
                ? Nokia.CareSuite.PlugIns.ChiLightTest.Properties.Resources.keyWindows_1
                : Nokia.CareSuite.PlugIns.ChiLightTest.Properties.Resources.keyWindows_0,
                60,
                220,
                30,
                30);
            graphic.DrawImage(
                keySearch
                ? Nokia.CareSuite.PlugIns.ChiLightTest.Properties.Resources.keySearch_1
                : Nokia.CareSuite.PlugIns.ChiLightTest.Properties.Resources.keySearch_0,
                120,
                220,
                30,
                30);
            graphic.Dispose();
        }

        /// <summary>
        /// Attaches methods to events of controls.
        /// </summary>
        private void AttachEvents()
        {
            // ItemCheck fires before the check state changes. CheckedListBox1ItemCheck was
            // subscribed earlier, in InitializeComponent, so it records the pending change before
            // this handler asks the presenter to update the lights.
            this.checkedListBox1.ItemCheck += (sender, args) =>
                {
                    this.presenter.UpdateLights();
                };

            this.buttonFlash.Click += (sender, args) =>
                {
                    this.presenter.TestCameraFlash();
                };
        }

        /// <summary>
        /// Saves last checked item and state.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event parameters.</param>
        private void CheckedListBox1ItemCheck(
            object sender,
            ItemCheckEventArgs e)
        {
            // Both values feed SelectedChannels; NewValue is the state the item is about to take,
            // so ticking item 2 stores 2 and true.
            this.lastCheckedIndex = e.Index;
            this.lastCheckedState = (e.NewValue == CheckState.Checked);
        }

        /// <summary>
        /// Component initialization.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelChannelsNote = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.labelChannelsInstruction = new System.Windows.Forms.Label();
            this.buttonFlash = new System.Windows.Forms.Button();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.labelFlashInstructions = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Size = new System.Drawing.Size(527, 476);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 504);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(527, 55);
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(448, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Grey;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(448, 64);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "careSuiteLabel1";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Grey;
            this.plugInOverview1.Size = new System.Drawing.Size(448, 99);
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelChannelsNote);
            this.panel2.Controls.Add(this.pictureBox2);
            this.panel2.Controls.Add(this.labelChannelsInstruction);
            this.panel2.Controls.Add(this.buttonFlash);
            this.panel2.Controls.Add(this.checkedListBox1);
            this.panel2.Controls.Add(this.labelFlashInstructions);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Location = new System.Drawing.Point(40, 141);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(448, 264);
            this.panel2.TabIndex = 1;
            // 
            // labelChannelsNote
            // 
            this.labelChannelsNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelChannelsNote.Location = new System.Drawing.Point(172, 25);
            this.labelChannelsNote.Name = "labelChannelsNote";
            this.labelChannelsNote.Size = new System.Drawing.Size(266, 30);
            this.labelChannelsNote.TabIndex = 3;
            this.labelChannelsNote.Text = "label1";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Nokia.CareSuite.PlugIns.ChiLightTest.Properties.Resources.flash;
            this.pictureBox2.Location = new System.Drawing.Point(262, 179);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(100, 40);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            // 
            // labelChannelsInstruction
            // 
            this.labelChannelsInstruction.AutoSize = true;
            this.labelChannelsInstruction.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelChannelsInstruction.Location = new System.Drawing.Point(166, 0);
            this.labelChannelsInstruction.Name = "labelChannelsInstruction";
            this.labelChannelsInstruction.Size = new System.Drawing.Size(122, 13);
            this.labelChannelsInstruction.TabIndex = 2;
            this.labelChannelsInstruction.Text = "labelChannelsInstruction";
            // 
            // buttonFlash
            // 
            this.buttonFlash.Location = new System.Drawing.Point(172, 179);
            this.buttonFlash.Name = "buttonFlash";
            this.buttonFlash.Size = new System.Drawing.Size(75, 23);
            this.buttonFlash.TabIndex = 1;
            this.buttonFlash.Text = "Flash";
            this.buttonFlash.UseVisualStyleBackColor = true;
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Items.AddRange(new object[] {
            "432423",
            "343242",
            "34324324",
            "2w43243",
            "324324",
            "343242"});
            this.checkedListBox1.Location = new System.Drawing.Point(172, 58);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(214, 64);
            this.checkedListBox1.TabIndex = 1;
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CheckedListBox1ItemCheck);
            // 
            // labelFlashInstructions
            // 
            this.labelFlashInstructions.AutoSize = true;
            this.labelFlashInstructions.Location = new System.Drawing.Point(166, 154);
            this.labelFlashInstructions.Name = "labelFlashInstructions";
            this.labelFlashInstructions.Size = new System.Drawing.Size(35, 13);
            this.labelFlashInstructions.TabIndex = 0;
            this.labelFlashInstructions.Text = "label2";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = global::Nokia.CareSuite.PlugIns.ChiLightTest.Properties.Resources.dummyWP7_160x258;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(166, 264);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // ChiLightTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ChiLightTestView";
            this.Size = new System.Drawing.Size(527, 559);
            this.panel1.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Disposing of components that are not needed anymore.
        /// </summary>
        /// <param name="disposing">Flag indicating whether managed resources
        /// should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and when it is set; the base
            // call then disposes the control and its child controls.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
