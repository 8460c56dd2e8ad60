using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.CareSuite.Applications.ApplicationLauncher.Model;

using Nokia.CareSuite.Applications.ApplicationLauncher.Controls;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.View
{
    /// <summary>
    /// Represents the launch list view.
    /// </summary>
    public interface ILaunchListView
    {
        /// <summary>
        /// Event indicating that a list view event has occurred.
        /// </summary>
        event System.EventHandler<ListViewEventArgs> ListViewEventOccurred;
        /// <summary>
        /// Method to initilalize the list view.
        /// </summary>
        /// <param name="applicationInfos">Application informations for intializing list view.</param>
        /// <returns>List of application launch displays.</returns>
        List<IApplicationLaunchDisplay> Initialize(ReadOnlyCollection<ApplicationSoftwareInfo> applicationInfos);
    }

    /// <summary>
    /// Represents update list view.
    /// </summary>
    public interface IUpdateListView
    {
        /// <summary>
        /// Method to initialize the update list view.
        /// </summary>
        /// <param name="applicationInfos">List of updates for initilaizing the list view.</param>
        /// <returns>List of update displays.</returns>
        List<IApplicationUpdateDisplay> Initialize(ReadOnlyCollection<ApplicationUpdateInfo> applicationInfos);        
    }

    /// <summary>
    /// Specifies the list view event types.
    /// </summary>
    public enum ListViewEventType
    {
        /// <summary>
        /// When mouse has been entered.
        /// </summary>
        MouseEnter,

        /// <summary>
        /// When mouse has been leaved.
        /// </summary>
        MouseLeave,

        /// <summary>
        /// When double clicked.
        /// </summary>
        DoubleClick,

        /// <summary>
        /// Key down occurred.
        /// </summary>
        KeyDown,

        /// <summary>
        /// When enter has been pressed.
        /// </summary>
        Enter
    }
}
