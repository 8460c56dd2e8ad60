/*
 * A flat button shown as an image that toggles between checked and not checked on each click.
 * Each state has its own image and its own image while the mouse is over the button;
 * CheckedChanged is raised whenever the state changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    public class ImageButton : Button
    {
        private bool isChecked;
        private Image checkedImage;
        private Image notCheckedImage;

        public ImageButton()
        {
            FlatStyle = FlatStyle.Flat;
            ImageAlign = ContentAlignment.MiddleCenter;
            Padding = new Padding(0);
            Margin = new Padding(0);
        }

        public event EventHandler<EventArgs> CheckedChanged;

        [DefaultValue(false)]
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                bool changed = isChecked != value;
                isChecked = value;
                Image = isChecked ? CheckedImage : NotCheckedImage;
                if (changed)
                {
                    EventHandler<EventArgs> handler = CheckedChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public Image CheckedImage
        {
            get { return checkedImage; }
            set
            {
                checkedImage = value;
                if (isChecked)
                {
                    Image = value;
                }
            }
        }

        public Image NotCheckedImage
        {
            get { return notCheckedImage; }
            set
            {
                notCheckedImage = value;
                if (!isChecked)
                {
                    Image = value;
                }
            }
        }

        public Image HoverCheckedImage { get; set; }

        public Image HoverNotCheckedImage { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Checked = !Checked;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Image = (isChecked ? HoverCheckedImage : HoverNotCheckedImage) ?? Image;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Image = isChecked ? CheckedImage : NotCheckedImage;
        }
    }
}
