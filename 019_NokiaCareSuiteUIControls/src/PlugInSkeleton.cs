/*
 * A plugin page template derived from PlugInArea. Inside panel1 it stacks, from the top, an
 * overview, a spacer, the properties area, a second spacer and the status area, with the button
 * panel below. The properties expose these parts so that a plugin can fill them in.
 */
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls.Buttons;


namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>
    /// Plugin skeleton, contains area where user can put controls for GUI.
    /// </summary>
    public partial class PlugInSkeleton : PlugInArea
    {
        #region ctor
        public PlugInSkeleton()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Returns the same object as the public PlugInOverview field.
        /// </summary>
        public PlugInOverview Overview
        { get { return this.PlugInOverview; } }

        public PluginProperties Properties
        {
            get
            {
                return this.pluginProperties;
            }
        }

        public PlugInStatus Status
        {
            get
            {
                return this.plugInStatus;
            }
        }
        /// <summary>
        /// Returns the button panel that the layout places below panel1.
        /// </summary>
        public CareSuiteButtonPanel ButtonPanel
        {
            get
            {
                return this.careSuiteButtonPanel;
            }
        }

        /// <summary>
        /// Gets the space panels
        /// </summary>
        public Panel SpacePanelTop
        {
            get
            {
                return spaceTop;
            }
        }

        /// <summary>
        /// Gets the space panels
        /// </summary>
        public Panel SpacePanelBottom
        {
            get
            {
                return spaceBottom;
            }
        }
        #endregion
    }
}
