/*
 * Exposes a NumericUpDown's decimal value as a plain object and re-raises each value change as
 * XEditorValueChanged, after the base ValueChanged handlers have run.
 */
namespace Nokia.CareSuite.WinForms.Controls
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;


    public class XEditorNumericUpDown : NumericUpDown, IXEditorControl
    {
        public XEditorNumericUpDown()
        {
            this.TabStop = false;
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            // Runs after base.OnValueChanged, so ValueChanged subscribers see the new value before
            // XEditorValueChanged subscribers do.
            this.FireXEditorValueChanged(e);
        }

        /// <summary>
        /// Raises the <see cref="XEditorValueChanged"  /> event.
        /// </summary>
        /// <param name="e"><see cref="EventArgs" /> that contains the event
        /// data.</param>
        protected void FireXEditorValueChanged(EventArgs e)
        {
            if (this.XEditorValueChanged != null)
            {
                this.XEditorValueChanged(this, e);
            }
        }



        public event EventHandler XEditorValueChanged;


        public object XEditorValue
        {
            get
            {
                return Value;
            }
            set
            {
                // The value goes through ToString, so an int, a double or a numeric string all
                // parse; a null value throws, and a result outside Minimum to Maximum is rejected
                // by the Value setter.
                Value = (decimal)new System.ComponentModel.DecimalConverter().ConvertFrom(value.ToString());
            }
        }




        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
