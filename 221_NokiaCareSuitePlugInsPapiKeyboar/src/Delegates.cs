/*
 * Parameterless delegate types: Action returns nothing, Func returns a TResult value.
 */
namespace Nokia.CareSuite.PlugIns.PapiKeyboardTest
{
    internal delegate void Action();

    internal delegate TResult Func<TResult>();
}
