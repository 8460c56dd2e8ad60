/*
 * Implementers expose their ImageButton instances as a ReadOnlyCollection, so callers can read but
 * not add or remove items through it.
 */
using System.Collections.ObjectModel;
using Nokia.CareSuite.WinForms.Controls;

namespace Nokia.CareSuite.WinForms.Interfaces
{
    public interface IHeadingLabelButtonsProvider
    {
        ReadOnlyCollection<ImageButton> HeadingLabelButtons { get; }
    }
}
