/*
 * Shows a section header label above a fill-docked panel. Text reads and writes the header label,
 * and ControlsContainer exposes the panel so PluginPropertiesDesigner can make it the surface
 * where child controls are designed.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>
    /// Displays CareSuite plugin properties
    /// </summary>
    [Designer(typeof(PluginPropertiesDesigner))] 
    internal partial class CustomPluginProperties : UserControl
    {
        #region Constructors

        public CustomPluginProperties()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties
        /// <summary>
        /// The property is hidden from the property grid, but Content serialization still writes
        /// out the panel's child controls.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] // This line serializes the control's contents
        [Browsable(false)]
        public Panel ControlsContainer
        {
            get { return internalPanel; }
        }

        /// <summary>
        /// Text is redirected to the header label. These attributes return it to the property grid
        /// and to serialized designer code, which UserControl hides by default.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text 
        {
            get { return sectionHeaderLabel1.Text; }
            set { sectionHeaderLabel1.Text = value; }
        }  
        #endregion       
    }
}
