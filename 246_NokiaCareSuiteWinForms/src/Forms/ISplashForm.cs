/*
 * Contract for a form that shows a message and fades out before closing.
 */
namespace Nokia.CareSuite.WinForms.Forms
{
    public interface ISplashForm
    {
        void SetMessage(string message);

        void FadeOutAndClose(int fadeOutTime);
    }
}
