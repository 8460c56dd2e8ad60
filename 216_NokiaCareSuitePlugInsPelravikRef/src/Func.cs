/*
 * Declares a parameterless delegate that returns a value of type TResult.
 */
namespace Nokia.CareSuite.PlugIns.PelravikRefurbish
{
    public delegate TResult Func<out TResult>();
}
