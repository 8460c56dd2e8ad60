/*
 * Creates windows of any Window subtype, each returned wrapped in a WindowLifetimeContext.
 */
using System.Windows;

namespace FuseUINext
{
    public interface IWindowManager
    {
        WindowLifetimeContext<T> CreateWindow<T>() where T : Window;
    }
}
