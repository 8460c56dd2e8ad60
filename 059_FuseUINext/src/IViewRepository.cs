/*
 * Marked obsolete; it resolves a FrameworkElement view from its string name.
 */
using System.Windows;

namespace FuseUINext
{
    [System.Obsolete]
    public interface IViewRepository 
    {
        FrameworkElement GetView(string viewName);
    }
}
