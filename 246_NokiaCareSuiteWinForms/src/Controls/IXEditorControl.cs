/*
 * Contract for a control exposing one untyped value and a change notification.
 */
using System;

namespace Nokia.CareSuite.WinForms.Controls
{
    public interface IXEditorControl
    {
        object XEditorValue { get; set; }
        event EventHandler XEditorValueChanged;
    }
}
