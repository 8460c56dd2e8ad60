/*
 * Parameterless delegate returning TResult; Utilities.InvokeIfNeeded takes one to bring a value
 * back from the UI thread.
 */
namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    internal delegate TResult Func<TResult>();
}
