/*
 * Parameterless delegate with no return value, declared inside this plug-in's namespace.
 */
namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    internal delegate void Action();
}
