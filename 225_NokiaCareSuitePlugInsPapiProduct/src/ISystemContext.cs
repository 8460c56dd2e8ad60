/*
 * Puts thread sleeping behind an interface so that callers can be given another implementation.
 */
namespace Nokia.CareSuite.PlugIns.PapiProductModeSelection
{
    internal interface ISystemContext
    {
        #region ISystemContext members

        void Sleep(int millisecondsTimeout);

        #endregion ISystemContext members
    }
}
