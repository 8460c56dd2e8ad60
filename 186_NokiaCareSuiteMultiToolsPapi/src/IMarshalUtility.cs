/*
 * Abstracts the COM object check and release behind an injectable interface.
 */
namespace Nokia.CareSuite.MultiTools.Papi
{
    internal interface IMarshalUtility
    {
        bool IsComObject(object o);

        int ReleaseComObject(object o);
    }
}
