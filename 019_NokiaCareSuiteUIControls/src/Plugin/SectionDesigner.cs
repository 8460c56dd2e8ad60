namespace Nokia.CareSuite.UI.Controls.Plugin
{
    using System.ComponentModel.Design;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    using Nokia.CareSuite.UI.Controls.Plugin;

    /// <summary>
    /// Designer for Section class.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class SectionDesigner : ParentControlDesigner
    {
        #region Fields

        private SectionContent internalPanel;

        private IDesignerHost designerHost;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SectionDesigner"/> class.
        /// </summary>
        public SectionDesigner()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Handles designer initialization.
        /// </summary>
        /// <param name="component">All custom design time behavior of a component associated with the designer.</param>
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);

            Section section = component as Section;
            this.internalPanel = section.InternalPanel;

            this.EnableDesignMode(section.InternalPanel, "InternalPanel");

            this.designerHost = (IDesignerHost)component.Site.GetService(typeof(IDesignerHost));
        }

        /// <summary>
        /// Determines if control can be parent for another control.
        /// </summary>
        /// <param name="control">The control that would be a parent of this designer's component.</param>
        /// <returns>True if this control could be parent; otherwise, false.</returns>
        public override bool CanParent(Control control)
        {
            return false;
        }

        /// <summary>
        /// Gets the number of control designers.
        /// </summary>
        /// <returns>Number of control designers.</returns>
        public override int NumberOfInternalControlDesigners()
        {
            return 1;
        }

        /// <summary>
        /// Gets a specified control designer.
        /// </summary>
        /// <param name="internalControlIndex">Index of control designer.</param>
        /// <returns>Control designer or null if index is invalid.</returns>
        public override ControlDesigner InternalControlDesigner(int internalControlIndex)
        {
            System.Windows.Forms.Panel control;
            switch (internalControlIndex)
            {
                case 0:
                    {
                        control = this.internalPanel;
                        break;
                    }

                default:
                    return null;
            }

            return designerHost.GetDesigner(control) as ControlDesigner;
        }

        /// <summary>
        /// Gets the parent control for a given component.
        /// </summary>
        /// <param name="component">The component whose parent control is being retrieved.</param>
        /// <returns>The parent control for this designer's component.</returns>
        protected override Control GetParentForComponent(System.ComponentModel.IComponent component)
        {
            return this.internalPanel;
        }

        #endregion
    }
}
