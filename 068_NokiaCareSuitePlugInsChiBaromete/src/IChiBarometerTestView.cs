/*
 * Holds the setters the presenter uses to update the screen; extending ISynchronizeInvoke lets
 * those calls be marshalled onto the control's thread.
 */
using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.ChiBarometerTest
{
    public interface IChiBarometerTestView : ISynchronizeInvoke
    {
        void SetTestResult(string result);

        void SetWarningVisible(bool visible);

        void SetBarometerVisible(bool visible);

        void SetWarningText(string message);
    }
}
