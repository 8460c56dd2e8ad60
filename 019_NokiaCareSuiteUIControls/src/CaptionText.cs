/*
 * The caption element whose text is always the owner form's current Text.
 */
namespace Nokia.CareSuite.UI.Controls {
    public class CaptionText : CaptionElement {
        internal CaptionText(CareSuiteForm ownerForm) : base(ownerForm) {
        }

        public string Text {
            get {
                return base.OwnerForm.Text;
            }
        }
    }
}
