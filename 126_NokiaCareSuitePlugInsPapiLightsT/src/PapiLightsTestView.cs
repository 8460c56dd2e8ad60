/*
 * Hosts the light-test user interface: five channel check boxes, a camera-flash box and an ALL box
 * sit in a panel below an overview note that can show a warning. The constructor builds the model
 * and the presenter around this view, and activation and view-state changes are moved onto the UI
 * thread first. WhatDisplaysAreSupported labels the boxes from the model's channel names, and the
 * entry, exit and clear methods later treat a non-empty label as "channel present". Each box
 * starts or stops its channel through the model, while the ALL box copies its state to the others,
 * guarded by a one-shot flag.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Buttons;
using Nokia.CareSuite.PlugIns.PapiLightsTest.Properties;
using Nokia.RD.PlugIn.Attributes;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.PapiLightsTest
{
    [PlugIn]
    [Feature("Light Test", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("PAPI")]
    [ExcludeFromCodeCoverage]
    public sealed class PapiLightsTestView : PlugInArea, IActivatable, IPapiLightsTestView
    {
        /// <summary>
        /// Created once in the constructor with this view and the model, and receives this view's
        /// Activate and Deactivate calls.
        /// </summary>
        private readonly PapiLightsTestPresenter presenter;
        /// <summary>
        /// Built in the constructor with this view passed in; every light and torch call in this
        /// class goes through it.
        /// </summary>
        private IPapiLightsTestModel model;
        private IContainer components;
        private PlugInOverview plugInOverview1;
        /// <summary>
        /// Switches the torch rather than a light channel; WhatDisplaysAreSupported replaces its
        /// label.
        /// </summary>
        private CheckBox checkBoxFlash;
        /// <summary>
        /// Copies its checked state onto every enabled channel box and the flash box, unless
        /// LooseCheckBoxAllEvent tells it to skip.
        /// </summary>
        private CheckBox checkBoxAll;
        private CheckBox checkBoxLight2;
        /// <summary>
        /// The five light boxes take entries 0 to 4 of GetLightChannels in order, with Light1 as
        /// entry 0; each box's label is also the name used for its LightTarget.
        /// </summary>
        private CheckBox checkBoxLight1;
        private Panel panelButtons;
        private CheckBox checkBoxLight4;
        private CheckBox checkBoxLight3;
        private CheckBox checkBoxLight5;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiLightsTestView" /> class.
        /// </summary>
        /// <param name="papi">The papi.</param>
        /// <param name="actionReporting">The action reporting.</param>
        /// <param name="productModeManager">Product and mode manager</param>
        public PapiLightsTestView(IPapi papi, IActionReporting actionReporting, IPapiProductModeManager productModeManager)
        {
            // The arguments are checked before InitializeComponent, so no controls are built when
            // any of them is null; each check throws with that parameter's name.
            if (papi == null) throw new ArgumentNullException("papi");
            if (actionReporting == null) throw new ArgumentNullException("actionReporting");
            if (productModeManager == null) throw new ArgumentNullException("productModeManager");
            
            InitializeComponent();
            PlugInName = Resources.Feature_DisplayName;
            // Order matters here: the controls exist before the model receives this view, and the
            // model exists before the presenter, which takes both.
            this.model = new PapiLightsTestModel(papi, this, actionReporting, productModeManager);
            this.presenter = new PapiLightsTestPresenter(this, this.model);
        }

        #region IActivatable implentation

        /// <summary>
        /// Activates this instance.
        /// </summary>
        void IActivatable.Activate()
        {
            // Activate can be called from another thread; Invoke re-enters this method on the
            // control's UI thread and waits for it, and the return stops the body from running
            // twice.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable)this).Activate));
                return;
            }

            // Clears the one-shot flag, so a value left at true cannot swallow the next ALL click
            // after reactivation.
            LooseCheckBoxAllEvent = false;

            presenter.Activate();
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        void IActivatable.Deactivate()
        {
            // Uses the same UI-thread hand-off as Activate before calling the presenter.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable)this).Deactivate));
                return;
            }

            presenter.Deactivate();
        }

        #endregion

        #region IPapiLightsTestView Members

        /// <summary>
        /// Set View state.
        /// </summary>
        /// <param name="viewState">Current view state.</param>
        public void SetViewState(ViewState viewState)
        {
            // Passes null as the message; only Warning and WarningWithoutProperties read it.
            this.SetViewState(viewState, null);
        }
        
        /// <summary>
        /// Set View state.
        /// </summary>
        /// <param name="viewState">Current view state.</param>
        /// <param name="warningMessage">Warning message.</param>
        public void SetViewState(ViewState viewState, string warningMessage)
        {
            // The lambda captures both arguments, so the same call is repeated on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SetViewState(viewState, warningMessage)));
                return;
            }

            // Each state sets whether the warning shows, the note text, and whether the box panel
            // is visible; a value outside the five listed leaves the controls as they are.
            switch (viewState)
            {
                case ViewState.Inactivated:
                    plugInOverview1.WarningVisible = false;
                    plugInOverview1.NoteText = string.Empty;

                    panelButtons.Visible = false;
                    break;
                    
                // Unlike Inactivated, Blank hides the panel but keeps the current NoteText.
                case ViewState.Blank:
                    plugInOverview1.WarningVisible = false;

                    panelButtons.Visible = false;
                    break;
                    
                case ViewState.Normal:
                    plugInOverview1.WarningVisible = false;
                    plugInOverview1.NoteText = string.Empty;

                    panelButtons.Visible = true;
                    break;
                    
                // Warning shows the message and keeps the boxes usable; WarningWithoutProperties
                // shows the same message with the panel hidden.
                case ViewState.Warning:
                    plugInOverview1.NoteText = warningMessage;
                    plugInOverview1.WarningVisible = true;

                    panelButtons.Visible = true;
                    break;
                    
                case ViewState.WarningWithoutProperties:
                    plugInOverview1.NoteText = warningMessage;
                    plugInOverview1.WarningVisible = true;

                    panelButtons.Visible = false;
                    break;
            }
        }

        
        /// <summary>
        /// Get available outputs from config and show button
        /// </summary>
        public void WhatDisplaysAreSupported()
        {
            // Indexes 0 to 4 are read without a guard, so the model must return at least five
            // non-null names; an empty name means that channel is absent.
            string[] displays = model.GetLightChannels();

            if (displays[0].Length > 0)
            {
                checkBoxLight1.Enabled = true;
                checkBoxLight1.Text = displays[0];
                checkBoxLight1.Visible = true;
            }
            else
            {
                // The box is disabled and unchecked before its label is cleared. If it was
                // checked, unchecking raises its handler, which stops the channel named by the old
                // label. The empty label is later read as "no channel" by the entry, exit and
                // clear methods.
                checkBoxLight1.Enabled = false;
                checkBoxLight1.Checked = false;
                checkBoxLight1.Text = string.Empty;
                checkBoxLight1.Visible = false;
            }
                
            if (displays[1].Length > 0)
            {
                checkBoxLight2.Enabled = true;
                checkBoxLight2.Text = displays[1];
                checkBoxLight2.Visible = true;
            }
            else
            {
                checkBoxLight2.Enabled = false;
                checkBoxLight2.Checked = false;
                checkBoxLight2.Text = string.Empty;
                checkBoxLight2.Visible = false;
            }
            
            if (displays[2].Length > 0)
            {
                checkBoxLight3.Enabled = true;
                checkBoxLight3.Text = displays[2];
                checkBoxLight3.Visible = true;
            }
            else
            {
                checkBoxLight3.Enabled = false;
                checkBoxLight3.Checked = false;
                checkBoxLight3.Text = string.Empty;
                checkBoxLight3.Visible = false;
            }

            if (displays[3].Length > 0)
            {
                checkBoxLight4.Enabled = true;
                checkBoxLight4.Text = displays[3];
                checkBoxLight4.Visible = true;
            }
            else
            {
                checkBoxLight4.Enabled = false;
                checkBoxLight4.Checked = false;
                checkBoxLight4.Text = string.Empty;
                checkBoxLight4.Visible = false;
            }

            if (displays[4].Length > 0)
            {
                checkBoxLight5.Enabled = true;
                checkBoxLight5.Text = displays[4];
                checkBoxLight5.Visible = true;
            }
            else
            {
                checkBoxLight5.Enabled = false;
                checkBoxLight5.Checked = false;
                checkBoxLight5.Text = string.Empty;
                checkBoxLight5.Visible = false;
            }

            // Torch capability decides the flash box in the same way; its non-empty label is what
            // marks the flash as present elsewhere.
            bool torch = model.GetTorch();
                
            if (torch)
            {
                checkBoxFlash.Enabled = true;
                checkBoxFlash.Text = "CAMERA FLASH";
                checkBoxFlash.Visible = true;
            }
            else
            {
                checkBoxFlash.Enabled = false;
                checkBoxFlash.Checked = false;
                checkBoxFlash.Text = string.Empty;
                checkBoxFlash.Visible = false;
            }

            // The ALL box appears when at least one box is enabled. For example, if only entry 2
            // is non-empty and there is no torch, ALL still shows and acts on checkBoxLight3
            // alone.
            if (!(checkBoxLight1.Enabled|checkBoxLight2.Enabled|checkBoxLight3.Enabled|checkBoxLight4.Enabled|checkBoxLight5.Enabled|checkBoxFlash.Enabled))
            {
                checkBoxAll.Enabled = false;
                checkBoxAll.Checked = false;
                checkBoxAll.Text = string.Empty;
                checkBoxAll.Visible = false;
            }
            else
            {
                checkBoxAll.Enabled = true;
                // ALL always starts unchecked. If it was checked and the flag is clear, this
                // raises its handler, which sets false on the enabled boxes and stops their
                // channels.
                checkBoxAll.Checked = false;
                checkBoxAll.Text = "ALL";
                checkBoxAll.Visible = true;
            }
        }
        

        /// <summary>
        /// Stops all lights and switches the camera flash off
        /// </summary>
        public void SetLightsToEntryState()
        {
            // A non-empty label marks a channel as present. This method leaves the check states
            // unchanged; ClearLightButtons resets them.
            if (checkBoxLight1.Text.Length > 0)
            {
                LightTarget target1 = new LightTarget(checkBoxLight1.Text);
                model.StopLightTest(target1);
            }

            if (checkBoxLight2.Text.Length > 0)
            {
                LightTarget target2 = new LightTarget(checkBoxLight2.Text);
                model.StopLightTest(target2);
            }

            if (checkBoxLight3.Text.Length > 0)
            {
                LightTarget target3 = new LightTarget(checkBoxLight3.Text);
                model.StopLightTest(target3);
            }

            if (checkBoxLight4.Text.Length > 0)
            {
                LightTarget target4 = new LightTarget(checkBoxLight4.Text);
                model.StopLightTest(target4);
            }

            if (checkBoxLight5.Text.Length > 0)
            {
                LightTarget target5 = new LightTarget(checkBoxLight5.Text);
                model.StopLightTest(target5);
            }

            // The torch is switched off only when the flash box has a label, meaning the model
            // reported torch capability.
            if (checkBoxFlash.Text.Length > 0)
            {
                model.SetTorch(false);
            }
        }


        /// <summary>
        /// Clears all buttons when device is connected and resets the UI state to default
        /// </summary>
        public void ClearLightButtons()
        {
            // Unchecking a checked box raises its handler, which stops that channel or the torch.
            // If ALL was checked, the handler also unchecks ALL through the flag, so ALL does not
            // copy its state to the other boxes.
            if (checkBoxLight1.Text.Length > 0)
            {
                checkBoxLight1.Checked = false;
            }

            if (checkBoxLight2.Text.Length > 0)
            {
                checkBoxLight2.Checked = false;
            }

            if (checkBoxLight3.Text.Length > 0)
            {
                checkBoxLight3.Checked = false;
            }

            if (checkBoxLight4.Text.Length > 0)
            {
                checkBoxLight4.Checked = false;
            }

            if (checkBoxLight5.Text.Length > 0)
            {
                checkBoxLight5.Checked = false;
            }

            if (checkBoxFlash.Text.Length > 0)
            {
                checkBoxFlash.Checked = false;
            }
        }

        /// <summary>
        /// Puts each present channel into a fixed end state. A channel labelled exactly DISPLAY
        /// (case-sensitive comparison) is restarted in white at intensity 10000, the others are
        /// stopped, and the torch is switched off. For example, labels DISPLAY and KEYPAD give one
        /// StartLightTest and one StopLightTest call.
        /// </summary>
        public void SetLightsToExitState()
        {
            if (checkBoxLight1.Text.Length > 0)
            {
                LightTarget target1 = new LightTarget(checkBoxLight1.Text);

                if (checkBoxLight1.Text == "DISPLAY")
                {
                    model.StartLightTest(target1, 10000, Color.White);
                }
                else
                {
                    model.StopLightTest(target1);
                }
            }

            if (checkBoxLight2.Text.Length > 0)
            {
                LightTarget target2 = new LightTarget(checkBoxLight2.Text);

                if (checkBoxLight2.Text == "DISPLAY")
                {
                    model.StartLightTest(target2, 10000, Color.White);
                }
                else
                {
                    model.StopLightTest(target2);
                }
            }

            if (checkBoxLight3.Text.Length > 0)
            {
                LightTarget target3 = new LightTarget(checkBoxLight3.Text);

                if (checkBoxLight3.Text == "DISPLAY")
                {
                    model.StartLightTest(target3, 10000, Color.White);
                }
                else
                {
                    model.StopLightTest(target3);
                }
            }

            if (checkBoxLight4.Text.Length > 0)
            {
                LightTarget target4 = new LightTarget(checkBoxLight4.Text);

                if (checkBoxLight4.Text == "DISPLAY")
                {
                    model.StartLightTest(target4, 10000, Color.White);
                }
                else
                {
                    model.StopLightTest(target4);
                }
            }

            if (checkBoxLight5.Text.Length > 0)
            {
                LightTarget target5 = new LightTarget(checkBoxLight5.Text);

                if (checkBoxLight5.Text == "DISPLAY")
                {
                    model.StartLightTest(target5, 10000, Color.White);
                }
                else
                {
                    model.StopLightTest(target5);
                }
            }

            if (checkBoxFlash.Text.Length > 0)
            {
                model.SetTorch(false);
            }

        }

        /// <summary>
        /// The label is the channel name: checking starts the channel in white at the fixed
        /// intensity 10000, and unchecking stops it.
        /// </summary>
        private void CheckBoxLight1CheckedChanged(object sender, EventArgs e)
        {
            LightTarget target = new LightTarget(checkBoxLight1.Text);
            if (checkBoxLight1.Checked)
            {
                model.StartLightTest(target, 10000, Color.White);
            }
            else
            {
                model.StopLightTest(target);

                // Turning one light off while ALL is checked also unchecks ALL. The flag tells
                // ALL's handler not to copy its state, so the other lights stay on.
                if (checkBoxAll.Checked)
                {
                    LooseCheckBoxAllEvent = true;
                    checkBoxAll.Checked = false;
                }
            }
        }

        /// <summary>
        /// The Light2 to Light5 handlers repeat Light1's logic, each for its own box and label.
        /// </summary>
        private void CheckBoxLight2CheckedChanged(object sender, EventArgs e)
        {
            LightTarget target = new LightTarget(checkBoxLight2.Text);
            if (checkBoxLight2.Checked)
            {
                model.StartLightTest(target, 10000, Color.White);
            }
            else
            {
                model.StopLightTest(target);

                if (checkBoxAll.Checked)
                {
                    LooseCheckBoxAllEvent = true; 
                    checkBoxAll.Checked = false;
                }
            }
        }

        private void CheckBoxLight3CheckedChanged(object sender, EventArgs e)
        {
            LightTarget target = new LightTarget(checkBoxLight3.Text);
            if (checkBoxLight3.Checked)
            {
                model.StartLightTest(target, 10000, Color.White);
            }
            else
            {
                model.StopLightTest(target);

                if (checkBoxAll.Checked)
                {
                    LooseCheckBoxAllEvent = true;
                    checkBoxAll.Checked = false;
                }
            }
        }

        private void CheckBoxLight4CheckedChanged(object sender, EventArgs e)
        {
            LightTarget target = new LightTarget(checkBoxLight4.Text);
            if (checkBoxLight4.Checked)
            {
                model.StartLightTest(target, 10000, Color.White);
            }
            else
            {
                model.StopLightTest(target);

                if (checkBoxAll.Checked)
                {
                    LooseCheckBoxAllEvent = true;
                    checkBoxAll.Checked = false;
                }
            }
        }

        private void CheckBoxLight5CheckedChanged(object sender, EventArgs e)
        {
            LightTarget target = new LightTarget(checkBoxLight5.Text);
            if (checkBoxLight5.Checked)
            {
                model.StartLightTest(target, 10000, Color.White);
            }
            else
            {
                model.StopLightTest(target);

                if (checkBoxAll.Checked)
                {
                    LooseCheckBoxAllEvent = true;
                    checkBoxAll.Checked = false;
                }
            }
        }

        /// <summary>
        /// The flash box maps directly to SetTorch; unchecking it clears ALL the same way the light
        /// handlers do.
        /// </summary>
        private void CheckBoxFlashCheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxFlash.Checked)
            {
                model.SetTorch(true);
            }
            else
            {
                model.SetTorch(false);

                if (checkBoxAll.Checked)
                {
                    LooseCheckBoxAllEvent = true;
                    checkBoxAll.Checked = false;
                }
            }
        }
        
        /// <summary>
        /// Runs on every change to ALL, whether the user or the code made it.
        /// </summary>
        private void CheckBoxAllCheckedChanged(object sender, EventArgs e)
        {
            // One-shot skip: a single box that turned off set the flag before unchecking ALL, so
            // the flag is cleared here and the other boxes are left alone.
            if (LooseCheckBoxAllEvent)
            {
                LooseCheckBoxAllEvent = false;
            }
            else
            {
                // Only enabled boxes follow ALL, so absent channels never get a start call.
                // Setting a box to the value it already has raises no CheckedChanged, so lights
                // that are already on are not started again.
                if (checkBoxLight1.Enabled)
                {
                    checkBoxLight1.Checked = checkBoxAll.Checked;
                }

                if (checkBoxLight2.Enabled)
                {
                    checkBoxLight2.Checked = checkBoxAll.Checked;
                }

                if (checkBoxLight3.Enabled)
                {
                    checkBoxLight3.Checked = checkBoxAll.Checked;
                }

                if (checkBoxLight4.Enabled)
                {
                    checkBoxLight4.Checked = checkBoxAll.Checked;
                }

                if (checkBoxLight5.Enabled)
                {
                    checkBoxLight5.Checked = checkBoxAll.Checked;
                }

                if (checkBoxFlash.Enabled)
                {
                    checkBoxFlash.Checked = checkBoxAll.Checked;
                }
            }
        }

        #endregion
        
        /// <summary>
        /// True only from the moment a single box unchecks ALL until ALL's handler clears it;
        /// Activate also clears it.
        /// </summary>
        private bool LooseCheckBoxAllEvent { get; set; }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when disposing is true; base disposal runs
            // in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.checkBoxFlash = new System.Windows.Forms.CheckBox();
            this.checkBoxLight1 = new System.Windows.Forms.CheckBox();
            this.checkBoxLight2 = new System.Windows.Forms.CheckBox();
            this.checkBoxAll = new System.Windows.Forms.CheckBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.checkBoxLight5 = new System.Windows.Forms.CheckBox();
            this.checkBoxLight4 = new System.Windows.Forms.CheckBox();
            this.checkBoxLight3 = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelButtons);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(378, 298);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 326);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(378, 55);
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
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(50, 0, 0, 0);
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(305, 35);
            this.plugInOverview1.Header.Style = default(HeaderSectionStyle);
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(305, 64);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "Suggested device mode for light test is 'Test' or 'Local'.";
            this.plugInOverview1.OverviewText = "The light test allows to test phone lights functionality.";
            this.plugInOverview1.SectionStyle = default(HeaderSectionStyle);
            this.plugInOverview1.Size = new System.Drawing.Size(305, 99);
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = true;
            // 
            // checkBoxFlash
            // 
            this.checkBoxFlash.AutoSize = true;
            this.checkBoxFlash.Location = new System.Drawing.Point(16, 62);
            this.checkBoxFlash.Name = "checkBoxFlash";
            this.checkBoxFlash.Size = new System.Drawing.Size(90, 17);
            this.checkBoxFlash.TabIndex = 1;
            this.checkBoxFlash.Text = "Camera Flash";
            this.checkBoxFlash.UseVisualStyleBackColor = true;
            this.checkBoxFlash.CheckedChanged += new System.EventHandler(this.CheckBoxFlashCheckedChanged);
            // 
            // checkBoxLight1
            // 
            this.checkBoxLight1.AutoSize = true;
            this.checkBoxLight1.Location = new System.Drawing.Point(16, 16);
            this.checkBoxLight1.Name = "checkBoxLight1";
            this.checkBoxLight1.Size = new System.Drawing.Size(80, 17);
            this.checkBoxLight1.TabIndex = 2;
            this.checkBoxLight1.Text = "checkBox1";
            this.checkBoxLight1.UseVisualStyleBackColor = true;
            this.checkBoxLight1.CheckedChanged += new System.EventHandler(this.CheckBoxLight1CheckedChanged);
            // 
            // checkBoxLight2
            // 
            this.checkBoxLight2.AutoSize = true;
            this.checkBoxLight2.Location = new System.Drawing.Point(16, 39);
            this.checkBoxLight2.Name = "checkBoxLight2";
            this.checkBoxLight2.Size = new System.Drawing.Size(80, 17);
            this.checkBoxLight2.TabIndex = 3;
            this.checkBoxLight2.Text = "checkBox2";
            this.checkBoxLight2.UseVisualStyleBackColor = true;
            this.checkBoxLight2.CheckedChanged += new System.EventHandler(this.CheckBoxLight2CheckedChanged);
            // 
            // checkBoxAll
            // 
            this.checkBoxAll.AutoSize = true;
            this.checkBoxAll.Location = new System.Drawing.Point(16, 95);
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.Size = new System.Drawing.Size(37, 17);
            this.checkBoxAll.TabIndex = 4;
            this.checkBoxAll.Text = "All";
            this.checkBoxAll.UseVisualStyleBackColor = true;
            this.checkBoxAll.CheckedChanged += new System.EventHandler(this.CheckBoxAllCheckedChanged);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.checkBoxLight5);
            this.panelButtons.Controls.Add(this.checkBoxLight4);
            this.panelButtons.Controls.Add(this.checkBoxLight3);
            this.panelButtons.Controls.Add(this.checkBoxFlash);
            this.panelButtons.Controls.Add(this.checkBoxAll);
            this.panelButtons.Controls.Add(this.checkBoxLight1);
            this.panelButtons.Controls.Add(this.checkBoxLight2);
            this.panelButtons.Location = new System.Drawing.Point(40, 153);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(305, 125);
            this.panelButtons.TabIndex = 5;
            // 
            // checkBoxLight5
            // 
            this.checkBoxLight5.AutoSize = true;
            this.checkBoxLight5.Location = new System.Drawing.Point(152, 62);
            this.checkBoxLight5.Name = "checkBoxLight5";
            this.checkBoxLight5.Size = new System.Drawing.Size(80, 17);
            this.checkBoxLight5.TabIndex = 7;
            this.checkBoxLight5.Text = "checkBox5";
            this.checkBoxLight5.UseVisualStyleBackColor = true;
            this.checkBoxLight5.CheckedChanged += new System.EventHandler(this.CheckBoxLight5CheckedChanged);
            // 
            // checkBoxLight4
            // 
            this.checkBoxLight4.AutoSize = true;
            this.checkBoxLight4.Location = new System.Drawing.Point(152, 39);
            this.checkBoxLight4.Name = "checkBoxLight4";
            this.checkBoxLight4.Size = new System.Drawing.Size(80, 17);
            this.checkBoxLight4.TabIndex = 6;
            this.checkBoxLight4.Text = "checkBox4";
            this.checkBoxLight4.UseVisualStyleBackColor = true;
            this.checkBoxLight4.CheckedChanged += new System.EventHandler(this.CheckBoxLight4CheckedChanged);
            // 
            // checkBoxLight3
            // 
            this.checkBoxLight3.AutoSize = true;
            this.checkBoxLight3.Location = new System.Drawing.Point(152, 16);
            this.checkBoxLight3.Name = "checkBoxLight3";
            this.checkBoxLight3.Size = new System.Drawing.Size(80, 17);
            this.checkBoxLight3.TabIndex = 5;
            this.checkBoxLight3.Text = "checkBox3";
            this.checkBoxLight3.UseVisualStyleBackColor = true;
            this.checkBoxLight3.CheckedChanged += new System.EventHandler(this.CheckBoxLight3CheckedChanged);
            // 
            // PapiLightsTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PapiLightsTestView";
            this.Size = new System.Drawing.Size(378, 381);
            this.panel1.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.ResumeLayout(false);
        }
        
    }
}
