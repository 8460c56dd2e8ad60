/*
 * Finds the nearest control that implements IView, starting with the given control itself and
 * climbing its Parent links.
 */
using Nokia.CareSuite.WinForms.Views;

namespace Nokia.CareSuite.WinForms.Views {
    internal sealed class ViewManagementUtilities {

        // Description:
        //  Gets parent view from given child control.
        public static IView GetParentView(IView view, System.Windows.Forms.Control control) {
            System.Windows.Forms.Control current = control;

            while (current != null) {
                if (current is IView) {
                    return current as IView;
                }
                current = current.Parent;
            }
            // Reached when no control in the chain is an IView; the view the caller passed in is
            // returned instead.
            return view;
        }
    }
}
