/*
 * Wraps a ComboBox as an editor control that takes no tab stop. It turns both text changes and
 * committed list selections into one XEditorValueChanged notification. XEditorValue exposes the
 * box's Text as an object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nokia.CareSuite.Framework;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// Provides a combobox control without a tab stop for use with the editor controls.
    /// </summary>
    public sealed class XEditorComboBox : ComboBox, IXEditorControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XEditorComboBox"/> class.
        /// </summary>
        public XEditorComboBox()
        {
            // disable tab stop for combobox editor
            TabStop = false;
        }

        /// <summary>
        /// Raises the <see cref="Control.TextChanged"/> event.
        /// </summary>
        /// <remarks>From MSDN: "When the Text property value changes, the TextChanged event occurs."</remarks>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
        protected override void OnTextChanged(EventArgs e)
        {
            // TextChanged covers typing and programmatic Text changes, including the XEditorValue
            // setter, so setting the value also raises XEditorValueChanged.
            base.OnTextChanged(e);

            RaiseXEditorValueChanged(EventArgs.Empty);
        }


        /// <summary>
        /// Raises the <see cref="ComboBox.SelectionChangeCommitted"/> event.
        /// </summary>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
        /// <remarks>From MSDN: "The SelectionChangeCommitted event only occurs when the selected item changes ... Data validation cannot be performed in the event handler for 
        /// this event.</remarks>
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            // Committed list selections are reported here too; handlers should tolerate repeated
            // notifications, since a selection that also changes Text reaches them through both
            // overrides.
            base.OnSelectionChangeCommitted(e);

            RaiseXEditorValueChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="XEditorValueChanged"/> event.
        /// </summary>
        internal void RaiseXEditorValueChanged(EventArgs e)
        {
            // The argument is forwarded unchanged; both callers in this class pass
            // EventArgs.Empty.
            if ( XEditorValueChanged != null )
            {
                XEditorValueChanged(this, e);
            }
        }

        /// <summary>
        /// Occurs when <see cref="XEditorValue"/> changes.
        /// </summary>
        public event EventHandler XEditorValueChanged;

        #region IXEditorControl members

        /// <summary>
        /// Gets or sets the data value, which is the text of the combobox.
        /// </summary>
        /// <value>The value.</value>
        public object XEditorValue
        {
            get
            {
                return Text;
            }
            set
            {
                // The value must be a string or null. Any other type throws InvalidCastException
                // from the cast, and a successful change raises XEditorValueChanged through
                // OnTextChanged.
                Text = (string)value;
            }
        }

        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }
    }
}
