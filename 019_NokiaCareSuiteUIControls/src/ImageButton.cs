/*
 * A button whose picture follows a checked flag instead of text. Each click flips the flag, and
 * the ButtonChecked setter swaps in the checked or unchecked image and raises CheckedChanged when
 * the value really changes. Mouse enter and leave switch between the hover and plain image for the
 * current state. Image and Text have private setters, so only this state logic assigns the image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>This is a special button based on Image instead of Text.</summary>
    public sealed class ImageButton : Button
    {
        /// <summary>
        /// Starts false, so the constructor's assignment of true counts as a change and runs the
        /// whole setter.
        /// </summary>
        private Boolean buttonChecked;
        private Image checkedImage = Properties.Resources.ImageButtonSelected;
        private Image hoverCheckedImage = Properties.Resources.ImageButtonHoverSelected;
        private Image hoverNotCheckedImage = Properties.Resources.ImageButtonHoverNotSelected;
        private Image notCheckedImage = Properties.Resources.ImageButtonNotSelected;

        /// <summary>Initializes a new instance of the <see cref="ImageButton" /> class.</summary>
        public ImageButton()
        {
            this.BackColor = Color.Transparent;
            this.ImageAlign = ContentAlignment.MiddleCenter;
            this.Padding = new Padding(0);
            this.Margin = new Padding(0);
            // Setting the property rather than the field also assigns CheckedImage to Image, so
            // the size check below sees that image.
            this.ButtonChecked = true;
            if (this.Image != null)
            {
                // The control is sized to the checked image's pixel size.
                this.Size = this.Image.Size;
            }
        }

        /// <summary>Occurs when [checked changed].</summary>
        public event EventHandler<EventArgs> CheckedChanged;

        /// <summary>Gets or sets a value indicating whether [button checked].</summary>
        /// <value><c>true</c> if [button checked]; otherwise, <c>false</c>.</value>
        [DefaultValue(true)]
        public Boolean ButtonChecked
        {
            get
            {
                return this.buttonChecked;
            }
            set
            {
                Boolean oldState = this.buttonChecked;
                this.buttonChecked = value;
                // The image is reassigned even when the value is unchanged, so setting the current
                // value again restores the non-hover image.
                this.Image = this.ButtonChecked ? this.CheckedImage : this.NotCheckedImage;

                // Raised only on a real change; setting true twice in a row raises the event at
                // most once.
                if (oldState != this.buttonChecked)
                {
                    // Copying the handler to a local first means an unsubscribe between the null
                    // check and the call cannot leave a null delegate to invoke.
                    var h = this.CheckedChanged;
                    if (h != null)
                    {
                        h(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>Gets or sets the image.</summary>
        /// <value>The image.</value>
        public Image CheckedImage
        {
            get
            {
                return this.checkedImage;
            }
            set
            {
                this.checkedImage = value;
                // A new image is shown at once only if it belongs to the current state; otherwise
                // it appears at the next toggle.
                if (this.ButtonChecked)
                {
                    this.Image = this.CheckedImage;
                }
            }
        }

        /// <summary>Gets or sets the image.</summary>
        /// <value>The image.</value>
        public Image HoverCheckedImage
        {
            get
            {
                return this.hoverCheckedImage;
            }
            set
            {
                // Hover images are read only in OnMouseEnter, so a new value shows at the next
                // mouse entry.
                this.hoverCheckedImage = value;
            }
        }

        /// <summary>Gets or sets the image.</summary>
        /// <value>The image.</value>
        public Image HoverNotCheckedImage
        {
            get
            {
                return this.hoverNotCheckedImage;
            }
            set
            {
                this.hoverNotCheckedImage = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new Image Image
        {
            get
            {
                return base.Image;
            }
            // The private setter and the designer attributes keep callers and serialization from
            // overriding the state-driven image.
            private set
            {
                base.Image = value;
            }
        }

        /// <summary>Gets or sets the image.</summary>
        /// <value>The image.</value>
        public Image NotCheckedImage
        {
            get
            {
                return this.notCheckedImage;
            }
            set
            {
                this.notCheckedImage = value;
                if (!this.ButtonChecked)
                {
                    this.Image = this.NotCheckedImage;
                }
            }
        }

        [DefaultValue("")]
        [Browsable(false)]
        public new string Text
        {
            get
            {
                return base.Text;
            }
            private set
            {
                base.Text = value;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Toggling after base.OnClick means Click handlers see the old state and
            // CheckedChanged handlers see the new one.
            this.ButtonChecked = !this.ButtonChecked;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.Image = this.ButtonChecked ? this.HoverCheckedImage : this.HoverNotCheckedImage;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // The plain image for whatever state is current is restored, including a state changed
            // by a click while hovering.
            this.Image = this.ButtonChecked ? this.CheckedImage : this.NotCheckedImage;
        }

        /// <summary>Initializes the component.</summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ResumeLayout(false);
        }
    }
}
