/*
 * A properties area: a Properties header label above a fill-docked panel, plus a form designer
 * that lets controls be dropped into that panel. PluginProperties exposes the panel as
 * ControlsContainer. During Initialize the designer enables the panel for design mode under that
 * name and locks it. It then reports the panel as the single internal control designer and refuses
 * to parent controls on the outer control. Toolbox creation is redirected to the panel's own
 * designer, so new controls land inside the panel.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel.Design;



namespace Nokia.CareSuite.UI.Controls
{
    [Designer(typeof(PluginPropertiesDesigner))]
    public partial class PluginProperties : UserControl
    {
        /// <summary>
        /// Supress Autosize Mode Browsable
        /// </summary>
        [Browsable(true),
         EditorBrowsableAttribute(EditorBrowsableState.Always),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new System.Windows.Forms.AutoScaleMode AutoScaleMode
        {
            get { return base.AutoScaleMode; }
            set { base.AutoScaleMode = value; }
        }

        /// <summary>
        /// Content serialization writes the panel's children under ControlsContainer; Browsable
        /// false keeps the property out of the grid, while EnableDesignMode still exposes the panel
        /// by this name.
        /// </summary>
        [Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public System.Windows.Forms.Panel ControlsContainer
        {
            get { return internalPanel; }
        }

        public PluginProperties()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Designer class that enables component able to host another components.
    /// This is done by adding internal container into shell. PROPERTIES -> Controls -> Drag and drop to enable property browse into container.
    /// </summary>
    internal class PluginPropertiesDesigner : ParentControlDesigner
    {
        /// <summary>
        /// Set in Initialize; InternalControlDesigner and CreateToolCore use it, so they rely on
        /// Initialize having run first.
        /// </summary>
        private IDesignerHost designerHost;

        /// <summary>
        /// Gets user control.
        /// </summary>
        public PluginProperties UserControl
        {
            // Null when the designed component is not a PluginProperties, which Initialize checks
            // before touching the container.
            get { return Control as PluginProperties; }
        }

        public override void Initialize(System.ComponentModel.IComponent component)
        {
            // Always call the base class Initialize method
            base.Initialize(component);
            designerHost = (IDesignerHost)GetService(typeof(IDesignerHost));

            if (UserControl != null)
            {
                // Connect the internal container control to its designer
                EnableDesignMode(UserControl.ControlsContainer, "ControlsContainer");
                // Lock the internal container control (prevent resizing)
                PropertyDescriptor pd = TypeDescriptor.GetProperties(UserControl.ControlsContainer)["Locked"];
                // The Locked lookup can return null, so the lock is applied only when the property
                // exists.
                if (pd != null)
                    pd.SetValue(UserControl.ControlsContainer, true);
            }

        }

        /// <summary>
        /// Provide the Property Browser with access to the correct Controls Collection
        /// </summary>
        public override int NumberOfInternalControlDesigners()
        {
            // Return one since there is only one internal control
            return 1;
        }
        /// <summary>
        /// Only index 0 is valid, matching the count of one; any other index yields null.
        /// </summary>
        public override System.Windows.Forms.Design.ControlDesigner InternalControlDesigner(int internalControlIndex)
        {
            if (internalControlIndex == 0)
                return designerHost.GetDesigner(UserControl.ControlsContainer) as ControlDesigner;
            return null;
        }

        /// <summary>
        /// Forbid the base UserControl from holding child controls
        /// </summary>
        public override bool CanParent(System.Windows.Forms.Control control)
        {
            // Both CanParent overloads return false, so nothing can be dropped directly onto the
            // outer control; children can only go into the container.
            return false;
        }
        public override bool CanParent(System.Windows.Forms.Design.ControlDesigner controlDesigner)
        {
            return false;
        }

        /// <summary>
        /// Ensure that components will be correctly parented to the internal container control
        /// </summary>
        protected override System.ComponentModel.IComponent[] CreateToolCore(System.Drawing.Design.ToolboxItem tool,
                            int x, int y, int width, int height,
                            bool hasLocation, bool hasSize)
        {
            // The container's designer is fetched through the host and cast to
            // ParentControlDesigner so that tool creation can be delegated to it.
            ParentControlDesigner containerControlDesigner =
                (ParentControlDesigner)designerHost.GetDesigner(UserControl.ControlsContainer);

            // InvokeCreateTool creates the toolbox item inside the container, and null is returned
            // because this designer created no components of its own.
            ParentControlDesigner.InvokeCreateTool(containerControlDesigner, tool);
            return null;
        }
    }
}
