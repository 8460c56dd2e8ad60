/*
 * Event data of a user action that the product code change asks for, with the text and image to
 * show; the handler sets ContinueAction.
 */
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange.EventArgs
{
    public class UserActionRequestEventArgs : System.EventArgs
    {
        public UserActionRequestEventArgs(ProductCodeChangeActionRequest actionRequest)
        {
            this.ActionRequest = actionRequest;
            this.ContinueAction = true;
        }

        public ProductCodeChangeActionRequest ActionRequest { get; private set; }

        public bool ContinueAction { get; set; }

        public string ActionText { get; set; }

        public Image Image { get; set; }
    }
}
