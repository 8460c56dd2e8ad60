/*
 * Declares setters for a confirmation dialog's title and message text.
 */
namespace FuseUINext
{
    public interface IConfirmationDialogContext
    {
        void SetDialogTitle(string title);

        void SetDialogMessage(string message);
    }
}
