/*
 * Implements a grid cell editor on top of a text box: IXEditorControl sees the text as an object
 * value through XEditorValue, and every text change, whether typed or set in code, is reported
 * through XEditorValueChanged.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    public sealed class XEditorTextBox : TextBox, IXEditorControl
    {
        #region CONSTRUCTORS
        public XEditorTextBox()
        {
            // don't allow the focus to be set to the textbox in grid
            TabStop = false;
        }
        #endregion

        #region OVERRIDE
        /// <summary>
        /// The base call comes first, so ordinary TextChanged subscribers run before
        /// XEditorValueChanged subscribers.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            RaiseXEditorValueChanged(e);
        }
        #endregion

        #region EVENTS
        public event EventHandler XEditorValueChanged;
        #endregion

        #region EVENT FIRING
        internal void RaiseXEditorValueChanged(EventArgs e)
        {
            if (XEditorValueChanged != null)
            {
                XEditorValueChanged(this, e);
            }
        }
        #endregion

        #region PROPERTIES
        public object XEditorValue
        {
            get
            {
                return Text;
            }
            set
            {
                // Any value that is not a string throws InvalidCastException here.
                Text = (string)value;
            }
        }
        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // XEditorTextBox
            // 
            this.ResumeLayout(false);

        }
    }
}
