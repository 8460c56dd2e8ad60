/*
 * The caption element for the icon, which is read from the owner form each time.
 */
namespace Nokia.CareSuite.UI.Controls {
    using System.Drawing;

    public sealed class CaptionIcon : CaptionElement {
        internal CaptionIcon(CareSuiteForm ownerForm) : base(ownerForm) {
        }

        public Icon Icon {
            get {
                return base.OwnerForm.Icon;
            }
        }
    }
}
