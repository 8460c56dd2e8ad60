/*
 * Base for the parts of a caption that belong to one form: it requires a non-null owner and holds
 * the layout rectangle and the visibility flag.
 */
namespace Nokia.CareSuite.UI.Controls {
    using System;
    using System.Drawing;

    public abstract class CaptionElement {
        private readonly CareSuiteForm ownerForm;

        internal CaptionElement(CareSuiteForm ownerForm) {
            if (ownerForm == null) {
                throw new ArgumentNullException("ownerForm");
            }
            this.ownerForm = ownerForm;
        }

        public RectangleF DisplayRectangle { get; set; }

        public bool IsVisible { get; internal set; }

        public CareSuiteForm OwnerForm {
            get {
                return this.ownerForm;
            }
        }
    }
}
