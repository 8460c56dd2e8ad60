/*
 * A titled group of the product code change view: its Text is the header, and the controls of the
 * group go into ControlsContainer below it (the designer lets them be placed there).
 */
namespace Nokia.CareSuite.UI.Controls
{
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

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return this.header.Text; }
            set { this.header.Text = value; }
        }
    }
}
