/*
 * A titled group of the product code change view: its Text is the header, and the controls of the
 * group go into ControlsContainer below it (the designer lets them be placed there). Sized to its
 * content where AutoSize is set, so that nothing of the group is cut off.
 */
namespace Nokia.CareSuite.UI.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [Designer(typeof(PluginPropertiesDesigner))]
    public class ProductCodeChangeProperties : UserControl
    {
        private readonly Label header = new Label();
        private readonly Panel controlsContainer = new Panel();

        public ProductCodeChangeProperties()
        {
            this.header.Dock = DockStyle.Top;
            this.header.Height = 31;
            this.header.Font = new Font("Arial", 10F, FontStyle.Bold);
            this.controlsContainer.Dock = DockStyle.Fill;
            this.Controls.Add(this.controlsContainer);
            this.Controls.Add(this.header);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel ControlsContainer
        {
            get { return this.controlsContainer; }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            int contentHeight = 0;
            foreach (Control control in this.controlsContainer.Controls)
            {
                contentHeight = Math.Max(
                    contentHeight,
                    control.Dock == DockStyle.Fill ? control.GetPreferredSize(new Size(this.Width, 0)).Height : control.Bottom);
            }

            return new Size(this.Width, this.header.Height + contentHeight + this.Padding.Vertical);
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return this.header.Text; }
            set { this.header.Text = value; }
        }
    }
}
