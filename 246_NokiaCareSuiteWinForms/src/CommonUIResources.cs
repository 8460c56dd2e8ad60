using System.Drawing;
using Nokia.CareSuite.WinForms.Properties;

namespace Nokia.CareSuite.WinForms
{
    /// <summary>
    /// Contains common images and icons for better user experience
    /// </summary>
    public static class CommonUIResources
    {
        /// <summary>
        /// Warning icon 
        /// </summary>
        public static Icon WarningIcon
        {
            get { return Resources.Warning_Icon; }
        }

        /// <summary>
        /// Error icon
        /// </summary>
        public static Icon ErrorIcon
        {
            get { return Resources.Error_Icon; }
        }

        /// <summary>
        /// Confirmation icon
        /// </summary>
        public static Icon ConfirmationIcon
        {
            get { return Resources.Confirmation_Icon; }
        }

        /// <summary>
        /// Information icon.
        /// </summary>
        public static Icon InformationIcon
        {
            get { return SystemIcons.Information; }
        }

    }
}
