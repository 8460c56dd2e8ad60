/*
 * Marked obsolete; it declares only access to an IViewRepository, which is itself obsolete.
 */
using System.Windows;

namespace FuseUINext
{
    [System.Obsolete]
    public interface IMainWindowModel
    {
        IViewRepository ViewRepository { get; }
    }
}
