/*
 * Caption element whose icon is read from the owner form on each access, so it follows later icon
 * changes.
 */
namespace Nokia.CareSuite.WinForms.Forms
{
    using System.Drawing;
    using System.Windows.Forms;

    public sealed class CaptionIcon : CaptionElement
    {
        public Icon Icon
        {
            get { return this.OwnerForm.Icon; }
        }

        internal CaptionIcon(CareSuiteForm ownerForm)
            : base(ownerForm)
        {
        }
    }
}
