/*
 * Shows a small busy indicator: an image in a 20-pixel first column with a text label beside it.
 * The image is assigned once the picture box's window handle exists. The setters for ActivityText,
 * ActivityTextAutoSize and AnimationVisible, when called from another thread, queue the change
 * with BeginInvoke and return at once, so the new value may not be applied yet when the call
 * returns. The getters read the child controls directly.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Properties;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// This is a small busy animation (possibly to be used mainly for busy animation over one control only). 
    /// Most members of this class can be accessed also from non-GUI-threads (the calls are automatically
    /// marshalled to the GUI, if called from a non-GUI-thread - this can however lead to slower overall 
    /// operation due to thread marshalling).
    /// </summary>
    public class BusyAnimationSmall : UserControl
    {
        #region COMPONENT DESIGNER GENERATED CODE

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Generated designer cyclomatic  complexity")]
        private void InitializeComponent()
        {
            pnlAnimation = new TableLayoutPanel();
            pbAnimation = new PictureBox();
            lblAnimation = new Label();
            pnlAnimation.SuspendLayout();
            ((ISupportInitialize) (pbAnimation)).BeginInit();
            SuspendLayout();
            // 
            // pnlAnimation
            // 
            pnlAnimation.AutoSize = true;
            pnlAnimation.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlAnimation.BackColor = Color.White;
            pnlAnimation.ColumnCount = 2;
            pnlAnimation.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            pnlAnimation.ColumnStyles.Add(new ColumnStyle());
            pnlAnimation.Controls.Add(pbAnimation, 0, 0);
            pnlAnimation.Controls.Add(lblAnimation, 1, 0);
            pnlAnimation.Dock = DockStyle.Fill;
            pnlAnimation.Location = new Point(0, 0);
            pnlAnimation.Margin = new Padding(0);
            pnlAnimation.Name = "pnlAnimation";
            pnlAnimation.RowCount = 1;
            pnlAnimation.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            pnlAnimation.Size = new Size(126, 22);
            pnlAnimation.TabIndex = 0;
            // 
            // pbAnimation
            // 
            pbAnimation.BackColor = Color.White;
            pbAnimation.Dock = DockStyle.Fill;
            pbAnimation.InitialImage = null;
            pbAnimation.Location = new Point(0, 2);
            pbAnimation.Margin = new Padding(0, 2, 3, 0);
            pbAnimation.Name = "pbAnimation";
            pbAnimation.Padding = new Padding(3);
            pbAnimation.Size = new Size(17, 20);
            pbAnimation.TabIndex = 1;
            pbAnimation.TabStop = false;
            // 
            // lblAnimation
            // 
            lblAnimation.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom |
                                   AnchorStyles.Left | AnchorStyles.Right);
            lblAnimation.BackColor = Color.White;
            lblAnimation.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte) (238)));
            lblAnimation.Location = new Point(23, 3);
            lblAnimation.Margin = new Padding(3);
            lblAnimation.Name = "lblAnimation";
            lblAnimation.Size = new Size(100, 16);
            lblAnimation.TabIndex = 2;
            lblAnimation.Text = "<animation text>";
            lblAnimation.TextAlign = ContentAlignment.TopCenter;
            // 
            // BusyAnimationSmall
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.White;
            Controls.Add(pnlAnimation);
            Margin = new Padding(0);
            Name = "BusyAnimationSmall";
            Size = new Size(126, 22);
            pnlAnimation.ResumeLayout(false);
            ((ISupportInitialize) (pbAnimation)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region CONSTRUCTOR
        public BusyAnimationSmall()
        {
            // Needed for Windows Form Designer support.
            InitializeComponent();
            // The image is not assigned in the constructor. It is assigned only after the picture
            // box has a window handle.
            pbAnimation.HandleCreated += OnHandleCreated;
        }

        #endregion

        #region EVENT HANDLERS
        private void OnHandleCreated(object sender, System.EventArgs args)
        {
            // InvokeRequired is checked on this control, not on the picture box. If the handle was
            // created off this control's thread, the same handler is queued again to run on it.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnHandleCreated(sender, args)));
                return;
            }

            pbAnimation.Image = Resources.current_icon;
        }
        #endregion

        #region PROPERTIES
        // Note: Property contents are directly accessed and invoked only if needed
        // (Invoke causes the application to hang, if the GUI thread is blocked).
        public string ActivityText
        {
            // The getter reads the label without marshalling, so a read from another thread does
            // not wait for any queued set.
            get
            {
                return lblAnimation.Text;
            }
            set
            {
                if (InvokeRequired)
                {
                    // The value is captured by the lambda, and queued sets run in posting order,
                    // so the last value posted is the one left on the label.
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        lblAnimation.Text = value;
                    }));
                    return;
                }

                lblAnimation.Text = value;
            }
        }

        public ContentAlignment ActivityTextAlign
        {
            get
            {
                return lblAnimation.TextAlign;
            }
            set
            {
                // This setter has no InvokeRequired check, so it must be called from the GUI
                // thread, unlike its neighbours.
                lblAnimation.TextAlign = value;
            }
        }

        public bool ActivityTextAutoSize
        {
            get
            {
                return lblAnimation.AutoSize;
            }
            set
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        // The call re-enters this setter on the GUI thread, where InvokeRequired
                        // is false, so the assignment then runs directly.
                        ActivityTextAutoSize = value;
                    }));
                    return;
                }

                lblAnimation.AutoSize = value;
            }
        }

        public bool AnimationVisible
        {
            get
            {
                // The image counts as visible whenever the first column is wider than zero. The
                // setter only ever uses 20 or 0.
                if (pnlAnimation.ColumnStyles[0].Width != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        AnimationVisible = value;
                    }));
                    return;
                }

                // Setting the width to 0 collapses the image column without removing the picture
                // box, and the auto-sized label column keeps its place. Setting true restores the
                // designer's 20-pixel width.
                pnlAnimation.ColumnStyles[0].Width = value ? 20 : 0;
            }
        }
        #endregion

        #region FIELDS
        private TableLayoutPanel pnlAnimation;
        private PictureBox pbAnimation;
        private Label lblAnimation;
        #endregion
    }
}
