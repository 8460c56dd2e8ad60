/*
 * Declares where the connection being edited is recorded; ChangeConnectionSettingsCommand sets it
 * before opening its dialog.
 */
using System.Windows;
using Nokia.Fuse;
using System.Windows.Controls;

namespace FuseUINext
{
    public interface IChangeConnectionSettingsContext
    {
        void SetActiveConnectionIdentifier(ConnectionIdentifier connectionToEdit);
    }
}
