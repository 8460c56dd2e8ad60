using System.Windows.Forms;
using Nokia.CareSuite.PlugIns;

namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    /// <summary>
    /// Wrapper object for PlugIns that can be shown/hidden when switching 
    /// between different phone mode adaptations. 
    /// </summary>
    internal sealed class SwitchablePlugIn
    {
        readonly Control controlInstance;

        /// <summary>
        /// Initializes a new instance of the SwitchablePlugIn class. 
        /// </summary>
        public SwitchablePlugIn(string adaptationName, Control controlInstance)
        {
            this.AdaptationName = adaptationName;
            this.controlInstance = controlInstance;
            this.controlInstance.Visible = false;
            this.controlInstance.Dock = DockStyle.Fill;
            this.IsActive = false;
        }

        /// <summary>
        /// Gets whether plug-in is currently showing up in the UI. 
        /// </summary>
        public bool IsActive { get; private set; }

        /// <summary>
        /// Gets the adaptation name.
        /// </summary>
        public string AdaptationName { get; private set; }

        /// <summary>
        /// Makes the plug-in to appear in UI. 
        /// </summary>
        public void Activate()
        {
            this.controlInstance.Visible = true;
            IActivatable activatable = this.controlInstance as IActivatable;
            if (activatable != null)
            {
                activatable.Activate();
                this.IsActive = true;
            }
        }

        /// <summary>
        /// Makes the plug-in to disappear from the UI.
        /// </summary>
        public void Deativate()
        {
            this.controlInstance.Visible = false;
            IActivatable activatable = this.controlInstance as IActivatable;
            if (activatable != null)
            {
                activatable.Deactivate();
                this.IsActive = false;
            }
        }
    }
}
