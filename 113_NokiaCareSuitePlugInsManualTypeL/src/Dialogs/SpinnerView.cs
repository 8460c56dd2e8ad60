namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Properties;
    using Nokia.CareSuite.UI.Controls.Dialogs;

    /// <summary>
    /// <placeholder>
    /// Represents a dialog displayed inside printing spinner.
    /// </placeholder>
    /// </summary>
    /// <typeparam name="T">Return type of a background task executed inside printing spinner.</typeparam>
    internal class SpinnerView<T> : WorkerDialog, ISpinnerView<T>
    {
        /// <summary>
        /// <placeholder>
        /// Needed for Windows Form Designer support.
        /// </placeholder>
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// <placeholder>
        /// Reference to the dialog presenter.
        /// </placeholder>
        /// </summary>
        private readonly SpinnerPresenter<T> presenter;

        /// <summary>
        /// <placeholder>
        /// Picture box showing the busy animation.
        /// </placeholder>
        /// </summary>
        private PictureBox SpinnerPictureBox;

        /// <summary>
        /// <placeholder>
        /// Label showing the status message.
        /// </placeholder>
        /// </summary>
        private Label StatusLabel;

        /// <summary>
        /// <placeholder>
        /// Initializes a new instance of the <see cref="SpinnerView{T}"/> class.
        /// </placeholder>
        /// </summary>
        /// <param name="operation">Operation to run in the printing spinner.</param>
        public SpinnerView(Operation<T> operation)
        {
            // The presenter is built before InitializeComponent, so it exists before any
            // designer-wired event such as Shown can reach it.
            ISpinnerModel<T> model = new SpinnerModel<T>(operation);
            this.presenter = new SpinnerPresenter<T>(this, model);

            this.InitializeComponent();
            this.Icon = Resources.TypeLabelPrintingIcon;
        }

        /// <summary>
        /// <placeholder>
        /// Gets or sets the return object of the background task.
        /// </placeholder>
        /// </summary>
        public T Result { get; set; }

        /// <summary>
        /// <placeholder>
        /// Gets or sets the message displayed when background task is running.
        /// </placeholder>
        /// </summary>
        public string StatusMessage
        {
            get
            {
                if (this.InvokeRequired)
                {
                    PropertyInvoker<string> method = null;
                    // Reads from a worker thread are marshalled to the UI thread and re-enter this
                    // getter there, where InvokeRequired is false.
                    return (string)this.Invoke(method ?? (method = () => this.StatusMessage));
                }
                else
                {
                    return this.StatusLabel.Text;
                }
            }

            set
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker method = null;
                    // Invoke blocks the calling worker until the label text has been set on the UI
                    // thread.
                    this.Invoke(method ?? (method = () => this.StatusMessage = value));
                }
                else
                {
                    this.StatusLabel.Text = value;
                }
            }
        }

        /// <summary>
        /// <placeholder>
        /// Closes the printing spinner.
        /// </placeholder>
        /// </summary>
        public void CloseDialog()
        {
            if (this.InvokeRequired)
            {
                // Re-enters this method on the UI thread; Invoke waits, so the caller returns only
                // after the dialog has been closed.
                this.Invoke(new MethodInvoker(this.CloseDialog));
            }
            else
            {
                this.CloseWorkerDialog();
            }
        }

        /// <summary>
        /// <placeholder>
        /// Handles the spinner view shown.
        /// </placeholder>
        /// </summary>
        /// <param name="sender">Spinner view.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleSpinnerViewShown(object sender, EventArgs e)
        {
            // Starting work from Shown rather than the constructor ensures the form is visible
            // before the operation begins.
            this.presenter.HandleFormShown();
        }

        /// <summary>
        /// <placeholder>
        /// Handles the status label text changed.
        /// </placeholder>
        /// </summary>
        /// <param name="sender">Status label.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleStatusLabelTextChanged(object sender, EventArgs e)
        {
            // Centres the label horizontally in client coordinates of the form. For example, Left
            // 0, Right 250 and text 50 wide give 0 + (250 - 50) / 2 = 100.
            int left = this.ClientRectangle.Left;
            int right = this.ClientRectangle.Right;
            int width = right - left;
            using (Graphics g = this.StatusLabel.CreateGraphics())
            {
                SizeF size = g.MeasureString(this.StatusLabel.Text, this.StatusLabel.Font);
                // The measured width is truncated to an int, so odd differences round the label
                // one pixel left.
                this.StatusLabel.Left = ((width - (int)size.Width) / 2) + left;
                this.StatusLabel.Refresh();
            }
        }

        /// <summary>
        /// <placeholder>
        /// Clean up any resources being used.
        /// </placeholder>
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// <placeholder>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </placeholder>
        /// </summary>
        private void InitializeComponent()
        {
            this.SpinnerPictureBox = new System.Windows.Forms.PictureBox();
            this.StatusLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.SpinnerPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // SpinnerPictureBox
            // 
            this.SpinnerPictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.SpinnerPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.SpinnerPictureBox.Image = global::Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Properties.Resources.busyanimation;
            this.SpinnerPictureBox.Location = new System.Drawing.Point(102, 39);
            this.SpinnerPictureBox.Name = "SpinnerPictureBox";
            this.SpinnerPictureBox.Size = new System.Drawing.Size(46, 46);
            this.SpinnerPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.SpinnerPictureBox.TabIndex = 0;
            this.SpinnerPictureBox.TabStop = false;
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.Location = new System.Drawing.Point(108, 98);
            this.StatusLabel.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(35, 13);
            this.StatusLabel.TabIndex = 0;
            this.StatusLabel.Text = "label1";
            this.StatusLabel.TextChanged += new System.EventHandler(this.HandleStatusLabelTextChanged);
            // 
            // SpinnerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(250, 150);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.SpinnerPictureBox);
            this.DoubleBuffered = true;
            this.Name = "SpinnerView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Type Label Printing";
            this.TransparencyKey = System.Drawing.Color.Red;
            this.Shown += new System.EventHandler(this.HandleSpinnerViewShown);
            ((System.ComponentModel.ISupportInitialize)(this.SpinnerPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// <placeholder>See <see cref="Form.ShowDialog()"/>.</placeholder>
        /// </summary>
        DialogResult ISpinnerView<T>.ShowDialog()
        {
            // Explicit interface implementations forward to Form so the presenter can show the
            // dialog through ISpinnerView without seeing the Form type.
            return base.ShowDialog();
        }

        /// <summary>
        /// <placeholder>See <see cref="Form.ShowDialog(IWin32Window)"/>.</placeholder>
        /// </summary>
        DialogResult ISpinnerView<T>.ShowDialog(IWin32Window owner)
        {
            return base.ShowDialog(owner);
        }
    }
}
