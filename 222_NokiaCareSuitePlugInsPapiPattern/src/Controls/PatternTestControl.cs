/*
 * Windows Forms control with two drop-down lists, one of display entries and one of pattern tests,
 * that exposes the selected items and raises change notifications. Callers fill the lists with
 * SetProductDisplayInformations and SetPatternTests. Each of these binds its combo box while
 * SuppressRaisingEvents is set, so the binding itself raises no events. After that, a selection
 * change in either list raises DisplayChanged or PatternChanged. Every access to the combo boxes
 * goes through Utilities.InvokeIfNeeded, so these members may be called from any thread and the
 * work runs on the control's UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiS40PatternTest;
using Nokia.CareSuite.PlugIns.PapiPatternTest.Utils;

namespace Nokia.CareSuite.PlugIns.PapiPatternTest.Controls
{
    internal class PatternTestControl : UserControl, IPatternTestControl
    {
        /// <summary>
        /// Backing delegates for the explicit event accessors. They stay null while nobody
        /// subscribes, and TryHandleEvent then raises nothing.
        /// </summary>
        private EventHandler m_DisplayChanged;
        private EventHandler m_PatternChanged;

        public PatternTestControl()
        {
            InitializeComponent();
        }

        public event EventHandler DisplayChanged
        {
            add { m_DisplayChanged += value; }
            remove { m_DisplayChanged -= value; }
        }

        public event EventHandler PatternChanged
        {
            add { m_PatternChanged += value; }
            remove { m_PatternChanged -= value; }
        }

        public Pattern Pattern
        {
            // Returns null when nothing is selected, such as before SetPatternTests has bound any
            // items.
            get { return Utilities.InvokeIfNeeded(this, () => (Pattern)patternComboBox.SelectedItem); }
        }

        public ProductDisplayInfo Display
        {
            get
            {
                return
                    Utilities.InvokeIfNeeded(this, () => (ProductDisplayInfo)displayComboBox.SelectedItem);
            }
        }

        /// <summary>
        /// True only while a combo box is being rebound. Both selection handlers check it before
        /// raising their events.
        /// </summary>
        private bool SuppressRaisingEvents { get; set; }

        public void SetPatternTests(IEnumerable<Pattern> patternTests)
        {
            Utilities.InvokeIfNeeded(this, () =>
                                               {
                                                   // Setting DataSource moves the selection and fires
                                                   // SelectedValueChanged. Raising the flag first keeps
                                                   // that from reaching PatternChanged. If the bind
                                                   // throws, the flag is still cleared.
                                                   SuppressRaisingEvents = true;
                                                   try
                                                   {
                                                       patternComboBox.DisplayMember = "Name";
                                                       patternComboBox.ValueMember = "Id";
                                                       patternComboBox.DataSource = patternTests;
                                                   }
                                                   finally
                                                   {
                                                       SuppressRaisingEvents = false;
                                                   }
                                               });
        }

        public void SetProductDisplayInformations(IEnumerable<ProductDisplayInfo> productDisplayInfomations)
        {
            Utilities.InvokeIfNeeded(this, () =>
            {
                // Same suppression window as in SetPatternTests, here keeping DisplayChanged quiet
                // while the display list is rebound.
                SuppressRaisingEvents = true;
                try
                {
                    // The list shows each item's Id and also uses Id as the item's value.
                    displayComboBox.DisplayMember = "Id";
                    displayComboBox.ValueMember = "Id";
                    displayComboBox.DataSource = productDisplayInfomations;
                }
                finally
                {
                    SuppressRaisingEvents = false;
                }
            });
        }

        private void PatternComboBoxSelectedValueChanged(object sender,
                                                         EventArgs e)
        {
            // Only the flag read goes through InvokeIfNeeded. The PatternChanged call runs after
            // it, outside the marshalled block, on the current thread.
            if (!Utilities.InvokeIfNeeded(this, () => SuppressRaisingEvents))
            {
                Utilities.TryHandleEvent(sender, e, m_PatternChanged);
            }   
        }

        private void DisplayComboBoxSelectedValueChanged(object sender,
                                                         EventArgs e)
        {
            // Unlike the pattern handler, both the flag check and the DisplayChanged call run
            // inside the marshalled block, so subscribers run on the UI thread.
            Utilities.InvokeIfNeeded(this, () =>
                                               {
                                                   if (!SuppressRaisingEvents)
                                                   {
                                                       Utilities.TryHandleEvent(sender, e, m_DisplayChanged);
                                                   }   
                                               });
        }

        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on explicit disposal. When disposing
            // is false, the method just defers to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            selectPatternLabel = new Label();
            patternComboBox = new ComboBox();
            headerLabel = new Label();
            displayComboBox = new ComboBox();
            displayLabel = new Label();
            SuspendLayout();
            // 
            // selectPatternLabel
            // 
            selectPatternLabel.AutoSize = true;
            selectPatternLabel.Location = new System.Drawing.Point(41, 86);
            selectPatternLabel.Name = "selectPatternLabel";
            selectPatternLabel.Size = new System.Drawing.Size(44, 13);
            selectPatternLabel.TabIndex = 5;
            selectPatternLabel.Text = "Pattern:";
            // 
            // patternComboBox
            // 
            patternComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            patternComboBox.Location = new System.Drawing.Point(101, 83);
            patternComboBox.Name = "patternComboBox";
            patternComboBox.Size = new System.Drawing.Size(211, 21);
            patternComboBox.TabIndex = 2;
            patternComboBox.SelectedValueChanged += PatternComboBoxSelectedValueChanged;
            // 
            // headerLabel
            // 
            headerLabel.AutoSize = true;
            headerLabel.Font = new System.Drawing.Font("Arial",
                                                       14F,
                                                       System.Drawing.FontStyle.Bold,
                                                       System.Drawing.GraphicsUnit.Pixel,
                                                       ((byte)(238)));
            headerLabel.Location = new System.Drawing.Point(40, 30);
            headerLabel.Margin = new Padding(0, 0, 3, 10);
            headerLabel.Name = "headerLabel";
            headerLabel.Size = new System.Drawing.Size(92, 16);
            headerLabel.TabIndex = 3;
            headerLabel.Text = "Pattern Test";
            // 
            // displayComboBox
            // 
            displayComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            displayComboBox.Location = new System.Drawing.Point(101, 56);
            displayComboBox.Name = "displayComboBox";
            displayComboBox.Size = new System.Drawing.Size(211, 21);
            displayComboBox.TabIndex = 1;
            displayComboBox.SelectedValueChanged += DisplayComboBoxSelectedValueChanged;
            // 
            // displayLabel
            // 
            displayLabel.AutoSize = true;
            displayLabel.Location = new System.Drawing.Point(41, 59);
            displayLabel.Name = "displayLabel";
            displayLabel.Size = new System.Drawing.Size(44, 13);
            displayLabel.TabIndex = 4;
            displayLabel.Text = "Display:";
            // 
            // PatternTestControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(displayLabel);
            Controls.Add(displayComboBox);
            Controls.Add(selectPatternLabel);
            Controls.Add(patternComboBox);
            Controls.Add(headerLabel);
            MaximumSize = new System.Drawing.Size(352, 134);
            MinimumSize = new System.Drawing.Size(352, 134);
            Name = "PatternTestControl";
            Size = new System.Drawing.Size(352, 134);
            ResumeLayout(false);
            PerformLayout();

        }

        /// <summary>
        /// Child controls created by the designer. The two combo boxes hold the bound lists, and
        /// their SelectedValueChanged events are wired in InitializeComponent.
        /// </summary>
        private Label selectPatternLabel;
        private ComboBox patternComboBox;
        private Label headerLabel;
        private ComboBox displayComboBox;
        private Label displayLabel;

        #endregion
    }
}
