/*
 * Provides a user control made of a header label and a fill panel, plus a designer that lets
 * controls be dropped into that panel at design time while the control itself takes no children.
 * The designer reports the panel as its single internal control designer and forwards toolbox
 * drops to the panel's designer.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.UI.Controls
{
    [Designer(typeof(Nokia.CareSuite.UI.Controls.PluginPropertiesDesigner))]
    internal partial class CustomPluginProperties : UserControl
    {

        public CustomPluginProperties()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Content serialization makes the designer save the panel's child controls with the form;
        /// the panel is kept out of the property grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public Panel ControlsContainer
        {
            get { return this.internalPanel; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public override string Text
        {
            // Text reads from and writes to the header label, so editing Text in the designer
            // changes the heading.
            get { return this.sectionHeaderLabel1.Text; }
            set { this.sectionHeaderLabel1.Text = value; }
        }

    }

    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Target = "Nokia.CareSuite.UI.Controls.PluginPropertiesDesigner")]
    internal class PluginPropertiesDesigner : ParentControlDesigner
    {

        public CustomPluginProperties UserControl
        {
            get { return this.Control as CustomPluginProperties; }
        }

        private IDesignerHost designerHost;

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            // The host is kept so InternalControlDesigner and CreateToolCore can look up the
            // panel's designer.
            this.designerHost = (IDesignerHost)GetService(typeof(IDesignerHost));

            if (UserControl != null)
            {
                // Lets the panel be designed as a child named ControlsContainer; locking it stops
                // it being moved or resized in the designer.
                EnableDesignMode(UserControl.ControlsContainer, "ControlsContainer");
                PropertyDescriptor lockedContainerProperty = TypeDescriptor.GetProperties(UserControl.ControlsContainer)["Locked"];
                if (lockedContainerProperty != null)
                {
                    lockedContainerProperty.SetValue(UserControl.ControlsContainer, true);
                }
            }
        }

        public override int NumberOfInternalControlDesigners()
        {
            return 1;
        }

        public override ControlDesigner InternalControlDesigner(int internalControlIndex)
        {
            if (internalControlIndex == 0)
            {
                return this.designerHost.GetDesigner(UserControl.ControlsContainer) as ControlDesigner;
            }
            return null;
        }

        /// <summary>
        /// Both CanParent overloads refuse children on the control itself, so dropped controls must
        /// land in the panel.
        /// </summary>
        public override bool CanParent(Control control)
        {
            return false;
        }

        public override bool CanParent(ControlDesigner controlDesigner)
        {
            return false;
        }

        protected override IComponent[] CreateToolCore(ToolboxItem tool, int x, int y, int width, int height, bool hasLocation, bool hasSize)
        {
            // Passes the toolbox item to the panel's designer, which creates the components, and
            // returns null because none are created here.
            ParentControlDesigner designer = (ParentControlDesigner)this.designerHost.GetDesigner(UserControl.ControlsContainer);
            ParentControlDesigner.InvokeCreateTool(designer, tool);
            return null;
        }

    }
}
