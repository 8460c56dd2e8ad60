/*
 * Lets reset-password logic drive the dialog through calls only: it can toggle input, the change
 * button, a wait indicator, and the error and note labels, then close with a result.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SignIn.ResetPassword
{
    internal interface IResetPasswordView
    {
        void SetEnabled(bool enabled);

        void SetChangeButtonEnabled(bool enabled);
        void SetWaitControlVisible(bool visible);

        void SetErrorLabelVisible(bool visible);
        void SetErrorLabelText(string text);

        void SetNoteLabelVisible(bool visible);

        void Close(DialogResult dialogResult);
    }
}
