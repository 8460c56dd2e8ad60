/*
 * Region kinds CombineRgn returns; ERROR, zero, means it failed.
 */
namespace Nokia.CareSuite.UI.Controls
{
    public enum CombineRgnResult
    {
        COMPLEXREGION = 3,
        ERROR = 0,
        NULLREGION = 1,
        SIMPLEREGION = 2,
    }
}
