/*
 * A checkbox editor that exposes its checked state as an object value and raises
 * XEditorValueChanged after every checked change, whether from the user or from the XEditorValue
 * setter. It is kept out of the tab order and uses the shared checkbox adapter.
 */
using System;
using System.ComponentModel;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// XEditorCheckBox.
    /// </summary>
    [ToolboxItem(false)]
    public sealed class XEditorCheckBox : CareSuiteCheckBox, IXEditorControl
    {
        /// <summary>
        /// Create <see cref="XEditorCheckBox"/> instance.
        /// </summary>
        public XEditorCheckBox()
        {
            TabStop = false;
            Adapter = CareSuiteCheckBoxAdapter.Instance;
        }

        /// <summary>
        /// Gets called when checkbox value has changed.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnCheckedChanged(EventArgs e)
        {
            // The base call runs first, so ordinary CheckedChanged subscribers are notified before
            // XEditorValueChanged.
            base.OnCheckedChanged(e);
            RaiseXEditorValueChanged(e);
        }

        /// <summary>
        /// Raise XEditorValueChanged event.
        /// </summary> 
        /// <param name="e">Event arguments</param>
        internal void RaiseXEditorValueChanged(EventArgs e)
        {
            // Copying the delegate to a local keeps it from becoming null if the last handler
            // unsubscribes between the check and the call.
            var handler = XEditorValueChanged;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Gets called when value of this editor is changed so that plugin implementator's code is signaled.
        /// </summary>
        public event EventHandler XEditorValueChanged;

        /// <summary>
        /// Editor value.
        /// </summary>
        public Object XEditorValue
        {
            get { return Checked; }
            set
            {
                // A non-bool value goes through BooleanConverter, so "true" or "False" parses,
                // while other non-string types throw. A null value throws at GetType. Assigning
                // the current state raises no change event.
                if (value.GetType() != typeof(bool))
                {
                    Checked = (bool) new BooleanConverter().ConvertFrom(value);
                }
                else
                {
                    Checked = (bool) value;
                }
            }
        }

        /// <summary>
        /// Required method for designer support.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            ResumeLayout(false);
        }
    }
}
