/*
 * Declares a parameterless delegate that returns a TResult, for use within this plug-in.
 */
namespace Nokia.CareSuite.PlugIns.PapiLightTest.Tools
{
    delegate TResult Func<TResult>();
}
