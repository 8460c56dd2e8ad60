/*
 * Fills the update list with rows only for applications whose update info is marked Updateable,
 * and wires no event handlers to those rows.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Nokia.CareSuite.Applications.ApplicationLauncher.Controls;
using Nokia.CareSuite.Applications.ApplicationLauncher.Model;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.View
{
    /// <summary>
    /// UpdateListVIew class
    /// </summary>
    public partial class UpdateListView : UserControl, IUpdateListView
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UpdateListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the UI controls
        /// </summary>
        /// <param name="applicationInfos">Collection of app launch infos</param>
        /// <returns>Collection of app launch display controls</returns>
        public List<IApplicationUpdateDisplay> Initialize(ReadOnlyCollection<ApplicationUpdateInfo> applicationInfos)
        {
            // The returned list holds displays only for updateable infos, in input order, so it
            // can be shorter than the input. For example, three infos whose second is not
            // updateable yield two displays and two rows. Rows are appended without clearing any
            // existing ones.
            List<IApplicationUpdateDisplay> displays = new List<IApplicationUpdateDisplay>();
            foreach (ApplicationUpdateInfo applicationInfo in applicationInfos)
            {
                if (applicationInfo.Updateable)
                {
                    ApplicationUpdateDisplay display = new ApplicationUpdateDisplay(applicationInfo);
                    displays.Add(display);

                    // A plain UserControlListItem is used here, and no mouse, key or focus
                    // handlers are attached to it.
                    UserControlListItem userControlListItem = new UserControlListItem(display);
                    applicationsControlList.Items.Add(userControlListItem);
                }
            }
            return displays;
        }
    }
}
