/*
 * Design-time support for ProductCodeChangeProperties. It lets the inner ControlsContainer be
 * edited, while nothing can be dropped on the outer control. Initialize exposes the container and
 * locks it in place. The internal-designer members report the container's designer as the only
 * one. Toolbox items dropped on the outer control are created in the container instead.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Nokia.CareSuite.PlugIns.PapiProductCodeChange;

namespace Nokia.CareSuite.UI.Controls
{
/// <summary>
/// Designer for ProductCodeChangeProperties; allows editing the controls container
/// </summary>
internal class PluginPropertiesDesigner : ParentControlDesigner
{
    private IDesignerHost designerHost;
    public ProductCodeChangeProperties UserControl
    {
        get { return base.Control as ProductCodeChangeProperties; }
    }

    public override void Initialize(IComponent component)
    {
        base.Initialize(component);
        // The designer host is cached here because InternalControlDesigner and CreateToolCore both
        // use it to find the container's designer.
        designerHost = (IDesignerHost)this.GetService(typeof(IDesignerHost));
        if (UserControl != null)
        {
            this.EnableDesignMode(UserControl.ControlsContainer, "ControlsContainer");
            var controlsContainerDescriptor = TypeDescriptor.GetProperties(UserControl.ControlsContainer)["Locked"];
            // Locking stops the container from being moved or resized on the design surface. The
            // null check skips this if the Locked property is not found.
            controlsContainerDescriptor?.SetValue(UserControl.ControlsContainer, true);
        }
    }

    public override int NumberOfInternalControlDesigners()
    {
        // The count must match the indexes InternalControlDesigner handles, and only index 0
        // returns a designer.
        return 1;
    }

    public override ControlDesigner InternalControlDesigner(int internalControlIndex)
    {
        if (internalControlIndex == 0)
        {
            Control filterContainer = UserControl.ControlsContainer;
            return designerHost.GetDesigner(filterContainer) as ControlDesigner;
        }
        return null;
    }

    public override bool CanParent(Control control)
    {
        // Prevent controls from being dropped onto the user control itself
        return false;
    }

    public override bool CanParent(ControlDesigner controlDesigner)
    {
        // Prevent controls from being dropped onto the user control itself
        return false;
    }

    protected override IComponent[] CreateToolCore(ToolboxItem tool, int x, int y, int width, int height, bool hasLocation, bool hasSize)
    {
        // The cast requires the container's designer to be a ParentControlDesigner. The tool is
        // created there, and null is returned so the outer control adds no components of its own.
        var filterContainer = (ParentControlDesigner)designerHost.GetDesigner(UserControl.ControlsContainer);
        ParentControlDesigner.InvokeCreateTool(filterContainer, tool);
        return null;
    }
}
}
