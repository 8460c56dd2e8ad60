/*
 * Lets the user pick an ambient light sensor mode from a list and shows a read-only luminance
 * number. The mode list is built from the AmbientLightSensorMode enum, and both values pass
 * through Utilities.InvokeIfNeeded.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Tools;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Controls
{
    [ExcludeFromCodeCoverage]
    internal partial class BasicSensorTestControl : UserControl, IBasicSensorTestControl
    {
        public BasicSensorTestControl()
        {
            InitializeComponent();

            // Bind the enumeration values to the comboboxes
            alsModeComboBox.DataSource = new BindingSource(Utilities.GetEnumDescription<AmbientLightSensorMode>(), null);
            // Each bound item shows its Key as text, and SelectedValue returns its Value, which
            // the Mode property casts back to the enum.
            alsModeComboBox.DisplayMember = "Key";
            alsModeComboBox.ValueMember = "Value";

        }

        public int Luminance
        {
            // The designer caps the box at 9999999, so the decimal value always fits in an int.
            get { return Utilities.InvokeIfNeeded(this, () => Convert.ToInt32(luminanceNumericTextBox.Value)); }
            set { Utilities.InvokeIfNeeded(this, () => luminanceNumericTextBox.Value = value); }
        }

        public AmbientLightSensorMode Mode
        {
            get { return Utilities.InvokeIfNeeded(this, () => (AmbientLightSensorMode)alsModeComboBox.SelectedValue); }
            set { Utilities.InvokeIfNeeded(this, () => alsModeComboBox.SelectedValue = value); }
        }
    }
}
