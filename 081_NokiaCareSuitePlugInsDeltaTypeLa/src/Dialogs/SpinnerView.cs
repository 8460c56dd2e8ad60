/*
 * Shows a modal busy dialog with an animated image and a centred status line while an operation
 * runs. The constructor wraps the operation in a SpinnerModel and passes it, with the view itself,
 * to a SpinnerPresenter. When the form first appears the presenter is notified, and it can drive
 * the view through StatusMessage and CloseDialog, both of which move onto the UI thread, so they
 * can be called from a worker thread.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.Properties;
using Nokia.CareSuite.UI.Controls.Dialogs;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.Dialogs
{
    internal class SpinnerView<T> : WorkerDialog, ISpinnerView<T>
    {
        private readonly SpinnerPresenter<T> presenter;

        private System.ComponentModel.IContainer components;
        private PictureBox SpinnerPictureBox;
        private Label StatusLabel;

        /// <summary>
        /// The presenter is built before InitializeComponent, so it receives this view while
        /// StatusLabel is still null; StatusMessage cannot be used from the presenter's
        /// constructor.
        /// </summary>
        public SpinnerView(Operation<T> operation)
        {
            ISpinnerModel<T> model = new SpinnerModel<T>(operation);
            presenter = new SpinnerPresenter<T>(this, model);

            InitializeComponent();
            Icon = Resources.TypeLabelPrintingIcon;
        }

        public T Result { get; set; }

        /// <summary>
        /// A call from a thread other than the UI thread re-enters this property through Invoke,
        /// which blocks until the UI thread has read or written the label text.
        /// </summary>
        public string StatusMessage
        {
            get
            {
                PropertyInvoker<string> getPropertyHandler = null;
                if (InvokeRequired)
                {
                    if (getPropertyHandler == null)
                    {
                        getPropertyHandler = new PropertyInvoker<string>(() => StatusMessage);
                    }

                    return (string)Invoke(getPropertyHandler);
                }

                return StatusLabel.Text;
            }

            set
            {
                MethodInvoker setPropertyHandler = null;
                if (InvokeRequired)
                {
                    if (setPropertyHandler == null)
                    {
                        setPropertyHandler = () => { StatusMessage = value; };
                    }

                    Invoke(setPropertyHandler);
                    return;
                }

                StatusLabel.Text = value;
            }
        }

        /// <summary>
        /// Re-invokes itself on the UI thread when needed, so CloseWorkerDialog runs on the thread
        /// that owns the form.
        /// </summary>
        public void CloseDialog()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(CloseDialog));
                return;
            }

            CloseWorkerDialog();
        }

        DialogResult ISpinnerView<T>.ShowDialog()
        {
            return ShowDialog();
        }

        DialogResult ISpinnerView<T>.ShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs when the form is first shown; this is where the view hands control to the
        /// presenter.
        /// </summary>
        private void HandleSpinnerViewShown(object sender, EventArgs e)
        {
            presenter.HandleFormShown();
        }

        /// <summary>
        /// Centres the label horizontally each time its text changes, using the measured text
        /// width: with a 250-pixel client area and text 50 pixels wide, Left becomes (250 - 50) / 2
        /// + 0 = 100.
        /// </summary>
        private void HandleStatusLabelTextChanged(object sender, EventArgs e)
        {
            int left = ClientRectangle.Left;
            int right = ClientRectangle.Right;
            int length = right - left;
            using (System.Drawing.Graphics graphics = StatusLabel.CreateGraphics())
            {
                System.Drawing.SizeF labelSize = graphics.MeasureString(StatusLabel.Text, StatusLabel.Font);
                StatusLabel.Left = ((length - (int)labelSize.Width) / 2) + left;
                StatusLabel.Refresh();
            }
        }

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
            this.SpinnerPictureBox.Image = Resources.busyanimation;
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
    }
}
