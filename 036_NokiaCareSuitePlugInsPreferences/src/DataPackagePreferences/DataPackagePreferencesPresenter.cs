/*
 * Runs the data package preferences page: it fills the view from the model and reacts to the
 * Browse, Add and Remove buttons and to grid clicks. The Remove button is enabled only while more
 * than one search path is listed, so the last path is kept. Every edit goes through
 * SetPreferenceChanged, which raises the view's change event and flags the model, so a later save
 * really writes.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Nokia.CareSuite.PlugIns.PreferencesEditor.DataPackagePreferences
{
    /// <summary>
    /// User interactions from the view go through the presenter who coordinates 
    /// the interaction between the view and the model.
    /// </summary>
    internal class DataPackagePreferencesPresenter
    {
        /// <summary>
        /// For operations that read and write preferences.
        /// </summary>
        private readonly DataPackagePreferencesModel model;
        /// <summary>
        /// The user interface for the application preferences DataPackages tabpage.
        /// </summary>
        private readonly DataPackagePreferencesView view;

        /// <summary>
        /// Create an instance of the DataPackages presenter
        /// </summary>
        /// <param name="model">For performing operations that read and write
        /// preferences</param>
        /// <param name="view">The user interface for the application preferences 
        /// DataPackages tabpage.</param>
        public DataPackagePreferencesPresenter(DataPackagePreferencesModel model, 
                                     DataPackagePreferencesView view)
        {
            this.model = model;
            this.view = view;
        }

        /// <summary>
        /// Initializes the preferences in the view
        /// </summary>
        internal void Initialize()
        {
            this.view.SetDataPackagesDownloadPath(this.model.GetDownloadPath());
            this.view.SetDataPackagesSearchPath(this.model.GetSearchPaths());
        }

        /// <summary>
        /// Invoke the folder browser dialog for download path textbox
        /// </summary>
        internal void HandleBrowseButtonClick()
        { 
            // The view returns an empty string when the dialog is cancelled, and then nothing
            // changes.
            string newDownloadPath = this.view.ShowBrowseFolderDialog(view.DataPackagesDownloadPath);
             if (!string.IsNullOrEmpty(newDownloadPath))
             {
                 // A chosen folder is made to end in Products. D:\Packages becomes
                 // D:\Packages\Products, while D:\Packages\products is kept as is because the
                 // check ignores case.
                 if (!newDownloadPath.EndsWith("Products", StringComparison.OrdinalIgnoreCase))
                 {
                     newDownloadPath = Path.Combine(newDownloadPath, "Products");
                 }
                 // Choosing the path already shown does nothing. A new download path is also added
                 // to the search paths if the grid does not hold it yet, so packages downloaded
                 // there are found without a separate Add.
                 if (newDownloadPath != this.view.DataPackagesDownloadPath)
                 {
                     this.view.SetDataPackagesDownloadPath(newDownloadPath);
                     if (!this.view.GetSearchPaths().Contains(newDownloadPath))
                     {
                         this.view.AddDataPackagesSearchPath(newDownloadPath);
                         this.view.EnableRemoveButton();
                     }
                     SetPreferenceChanged(); 
                 }
             } 
        }

        /// <summary>
        /// Invoke the folder browser dialog for search path grid view
        /// </summary>
        internal void HandleAddButtonClick(int searchPathsCount)
        {
            // The dialog opens at the current download path, not at a selected search path, and
            // the same Products suffix rule as for Browse applies.
            string pathToBeAdded = this.view.ShowBrowseFolderDialog(view.DataPackagesDownloadPath);

            if (!string.IsNullOrEmpty(pathToBeAdded))
            {
                if (!pathToBeAdded.EndsWith("Products", StringComparison.OrdinalIgnoreCase))
                {
                    pathToBeAdded = Path.Combine(pathToBeAdded, "Products");
                }
                    // Duplicates are rejected by exact, case-sensitive matching, and the view's
                    // add repeats the same check.
                    if (!this.view.GetSearchPaths().Contains(pathToBeAdded))
                    {
                       this.view.AddDataPackagesSearchPath(pathToBeAdded);
                       SetPreferenceChanged();
                       // searchPathsCount is the row count before this add, so 1 or more means the
                       // grid now holds at least two rows and one of them may be removed.
                       if (searchPathsCount >= 1)
                       {
                           this.view.EnableRemoveButton();
                       }
                    }
                } 
        }

        /// <summary>
        /// Save all the preferences in the view
        /// </summary>
        internal void SavePreferences(string downloadPath, Collection<string> searchPaths)
        {
            this.model.SaveAllPreferences(downloadPath, searchPaths);
        }

        /// <summary>
        /// Invoke when a cell in the grid view is selected
        /// </summary>
        internal void HandleGridViewCellClick(int searchPathsCount)
        {
            // A row click enables Remove only when there are at least two rows.
            if (searchPathsCount > 1)
            {
                this.view.EnableRemoveButton();
            }
        }

        /// <summary>
        /// Invoke when Remove Button is clicked
        /// </summary>
        internal void HandleRemoveButtonClick(DataGridViewRow selectedRow, int rowsCount)
        {
            
                // rowsCount is taken before the removal. With 2 rows, one remains afterwards, so
                // the button is disabled to keep that last path.
                if (rowsCount <= 2)
                {
                    this.view.DisableRemoveButton();
                }
                this.view.RemoveDataPackageSearchPath(selectedRow);
                SetPreferenceChanged();
            }

        /// <summary>
        /// Invoke view.OnPreferencesChanged() was invoked 
        /// to inform the Preferences editor that preferences have changed.
        /// </summary>
        private void SetPreferenceChanged()
        { 
                // Both steps are needed: the event lets the editor offer saving, and the model
                // flag is what SaveAllPreferences checks.
                this.view.OnPreferencesChanged();
                this.model.PreferenceChanged = true;
        }

    }
}
