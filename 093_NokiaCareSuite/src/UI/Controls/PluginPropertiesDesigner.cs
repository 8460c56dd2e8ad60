/*
 * Makes the internal panel of CustomPluginProperties the only design surface. Initialize enables
 * design mode for the panel and locks it. The internal-designer overrides expose that one panel
 * designer, and CanParent together with CreateToolCore sends toolbox drops to the panel instead of
 * the outer control.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>
    /// Adds a designer to the CustomPluginProperties
    /// </summary>
    internal class PluginPropertiesDesigner : ParentControlDesigner
    {
        /// <summary>
        /// Set in Initialize. InternalControlDesigner and CreateToolCore use it, so they depend on
        /// Initialize having run.
        /// </summary>
        private IDesignerHost designerHost;

        public CustomPluginProperties UserControl
        {
            get { return Control as CustomPluginProperties; }
        }

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            designerHost = (IDesignerHost)GetService(typeof(IDesignerHost));

            if (UserControl != null)
            {
                // The name matches the ControlsContainer property, so serialized code reaches the
                // panel's children through that property.
                EnableDesignMode(UserControl.ControlsContainer, "ControlsContainer");
                PropertyDescriptor propertyDescriptorLocked = TypeDescriptor.GetProperties(UserControl.ControlsContainer)["Locked"];
                if (propertyDescriptorLocked != null)
                {
                    // Locked keeps the panel from being moved or resized by the designer user.
                    propertyDescriptorLocked.SetValue(UserControl.ControlsContainer, true);
                }
            }
        }

        public override int NumberOfInternalControlDesigners()
        {
            // Exactly one internal designer is reported: the panel's designer at index 0. Every
            // other index gets null.
            return 1;
        }

        public override ControlDesigner InternalControlDesigner(int internalControlIndex)
        {
            if (internalControlIndex == 0)
            {
                return designerHost.GetDesigner(UserControl.ControlsContainer) as ControlDesigner;
            }

            return null;
        }

        /// <summary>
        /// Both overloads refuse parenting, so no control can be placed directly on the outer
        /// control.
        /// </summary>
        public override bool CanParent(System.Windows.Forms.Control control) {
            return false;
        }

        public override bool CanParent(ControlDesigner controlDesigner)
        {
            return false;
        }

        protected override IComponent[] CreateToolCore(System.Drawing.Design.ToolboxItem tool, int x, int y, int width, int height, bool hasLocation, bool hasSize)
        {
            // Overrides default behavior (add controls to the root control)
            // Instead, when the user adds controls from the ToolBox they are parented to the internal panel
            ParentControlDesigner designer = (ParentControlDesigner)designerHost.GetDesigner(UserControl.ControlsContainer);
            // The tool is created through the panel's designer, so the new components become
            // children of the panel.
            ParentControlDesigner.InvokeCreateTool(designer, tool);
            // No components are returned, because the panel's designer has already created them.
            return null;
        }
    }
}
