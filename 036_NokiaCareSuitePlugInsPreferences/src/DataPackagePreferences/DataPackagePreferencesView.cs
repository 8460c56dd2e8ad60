/*
 * A UserControl that MEF exports as a preferences editor page for data package folders. It shows
 * the download path in a read-only text box and the search paths as rows of a one-column grid. It
 * passes button and grid clicks to the presenter it builds in its constructor, and the presenter
 * calls back into its public methods. Those methods move themselves onto the UI thread with
 * Invoke, so they can be called from any thread. The host calls Initialize to load values, listens
 * to PreferencesChanged, and calls SavePreferences to store what the grid and text box hold.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.Preferences;
using System.IO;

namespace Nokia.CareSuite.PlugIns.PreferencesEditor.DataPackagePreferences
{
    /// <summary>
    /// The user interface for the application preferences DataPackages tabpage.
    /// </summary>
    [Export(typeof(IPreferencesEditorItem))]
    public sealed partial class DataPackagePreferencesView : UserControl,
        IPreferencesEditorItem
    {
        /// <summary>
        /// Coordinates the interaction between the view and the model.
        /// </summary>
        private readonly DataPackagePreferencesPresenter presenter;

        /// <summary>
        /// UI label for the view(ItemName())
        /// </summary>
        private readonly string preferencesName;

        /// <summary>
        /// Create an instance of the DataPackages view
        /// </summary>
        /// <param name="preferences">To access preferences</param>
        /// <param name="name">UI label for the view(ItemName())</param>
        [ImportingConstructor]
        public DataPackagePreferencesView(IPreferences preferences,
            [Import("Nokia.CareSuite.PlugIns.PreferencesEditor.DataPackagePreferences.DataPackagePreferencesView.Name")] string name)
        {
            this.InitializeComponent();
            this.preferencesName = name;
            // The model uses the accessor returned by GetApplicationPreferenceAccessor. Nothing is
            // read until the host calls Initialize.
            this.presenter = new DataPackagePreferencesPresenter(
                new DataPackagePreferencesModel(preferences.GetApplicationPreferenceAccessor()),
                     this);
        }

        #region IPreferencesEditorItem Members

        /// <summary>
        /// Raised through OnPreferencesChanged each time the presenter records an edit.
        /// </summary>
        public event EventHandler<EventArgs> PreferencesChanged;

        public string ItemName
        {
            get { return this.preferencesName; }
        }

        #endregion

        /// <summary>
        /// Gets download path from view
        /// </summary>
        public string DataPackagesDownloadPath
        {
            get
            {
                return this.downloadPathTextBox.Text;
            }
        }

        /// <summary>
        /// Force the method to run on UI thread
        /// </summary>
        /// <param name="dataPackagesSearchPath">A list of data packages search path</param>
        public void SetDataPackagesSearchPath(Collection<string> dataPackagesSearchPath)
        {
            // The delegate calls this same method again. Off the UI thread, Invoke runs it on the
            // UI thread and blocks until it finishes; there InvokeRequired is false, so the grid
            // is updated directly. The other setters below follow the same pattern.
            MethodInvoker inv = delegate
            {
                SetDataPackagesSearchPath(dataPackagesSearchPath);
            };

            if (this.InvokeRequired == true)
            {
                this.Invoke(inv);
            }
            else
            {
                // The grid is rebuilt from scratch, so earlier rows are dropped. Each row takes
                // its cells from the grid's single column before the path is set.
                this.gridView.Rows.Clear();
                foreach (var path in dataPackagesSearchPath)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(this.gridView);
                    row.Cells[0].Value = path;
                    this.gridView.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Force the method to run on UI thread and adds the new path 
        /// if it's not already added.
        /// </summary>
        /// <param name="newPath">New path</param>
        public void AddDataPackagesSearchPath(string newPath)
        {
            MethodInvoker inv = delegate
            {
                AddDataPackagesSearchPath(newPath);
            };

            if (this.InvokeRequired == true)
            {
                this.Invoke(inv);
            }
            else
            {
                var pathList = this.gridView.Rows.Cast<DataGridViewRow>();
                // Rows are compared by exact string equality on the first cell, so the same text
                // is never listed twice, whichever caller adds it.
                var alreadyListed = pathList.Any(dataRow => dataRow.Cells[0].Value.ToString() == newPath);

                if (!alreadyListed)
                {
                    DataGridViewRow gridViewRow = new DataGridViewRow();
                    gridViewRow.CreateCells(this.gridView);
                    gridViewRow.Cells[0].Value = newPath;
                    this.gridView.Rows.Add(gridViewRow);
                }
            }
        }

        /// <summary>
        /// Returns the search paths 
        /// </summary>
        /// <returns>A list of search paths</returns>
        public Collection<string> GetSearchPaths()
        {
            // Returns a new collection in row order, so changing it does not touch the grid.
            return new Collection<string>
                  (this.gridView.Rows.Cast<DataGridViewRow>().
                  Select(r => r.Cells[0].Value.ToString()).ToList());
        }

        /// <summary>
        /// Force the method to run on UI thread and set the download path from 
        /// the back-end
        /// </summary>
        /// <param name="dataPackagesDownloadPath">Download path to be saved in view</param>
        public void SetDataPackagesDownloadPath(string dataPackagesDownloadPath)
        {
            MethodInvoker inv = delegate
            {
                SetDataPackagesDownloadPath(dataPackagesDownloadPath);
            };
            if (this.InvokeRequired == true)
            {
                this.Invoke(inv);
            }
            else
            {
                this.downloadPathTextBox.Text = dataPackagesDownloadPath;
            }
        }

        /// <summary>
        /// Force the method to run on UI thread and displays the folder
        /// browser dialog
        /// </summary>
        /// <param name="downloadPath">Download path used to set
        /// SelectedPath of folder browser dialog</param>
        private delegate string ShowDownloadPathDialog(string downloadPath);
        public string ShowBrowseFolderDialog(string currentDownloadPath)
        {
            if (this.InvokeRequired == true)
            {
                // This method returns a value, so it uses its own delegate type and casts the
                // result of Invoke back to string.
                return (string)this.Invoke(
                    new ShowDownloadPathDialog(ShowBrowseFolderDialog), currentDownloadPath);
            }

            // When the path ends in \Products but that folder does not exist yet, the dialog
            // starts at its parent. This suffix test is case-sensitive.
            if (!Directory.Exists(currentDownloadPath) && currentDownloadPath.EndsWith(@"\Products"))
            {
                // Removing the last 9 characters drops exactly "\Products", so
                // D:\Packages\Products becomes D:\Packages.
                currentDownloadPath = currentDownloadPath.Remove(currentDownloadPath.Length - 9);
            }
            downloadFolderBrowserDialog.SelectedPath = currentDownloadPath;
            // Passing this page as owner makes the dialog modal to it.
            var folderBrowserResult = downloadFolderBrowserDialog.ShowDialog(this);
            if (folderBrowserResult != DialogResult.OK)
            {
                // Any result other than OK gives an empty string, which the presenter treats as no
                // change.
                return string.Empty;
            }
            return this.downloadFolderBrowserDialog.SelectedPath;
        }

        /// <summary>
        /// Save preferences
        /// </summary>
        public void SavePreferences()
        {
            // Collects the grid paths the same way GetSearchPaths does. Whether anything is
            // written depends on the model's PreferenceChanged flag.
            var searchPaths = new Collection< string>(
                this.gridView.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToList());
           
            this.presenter.SavePreferences(
                this.downloadPathTextBox.Text,
                searchPaths);
        }

        /// <summary>
        /// Notify the Preferences framework that the preferences has changed. 
        /// Saving button should be enabled.
        /// </summary>
        public void OnPreferencesChanged()
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null reference.
            EventHandler<EventArgs> handler = this.PreferencesChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Checks if the contents in the user interface are valid.
        /// </summary>
        /// <returns>true if contents in the view are valid; false otherwise.</returns>
        public bool IsValid()
        {
            // Always reports valid, since nothing on this page is checked here.
            return true;
        }

        /// <summary>
        /// Force the method to run on UI thread and enables Remove Button
        /// </summary>
        public void EnableRemoveButton()
        {
            MethodInvoker inv = delegate
            {
                EnableRemoveButton();
            };
            if (this.InvokeRequired == true)
            {
                this.Invoke(inv);
            }
            else
            {
                this.removeButton.Enabled = true;
            }
        }

        /// <summary>
        /// This method is called by the host when the item is selected in 
        /// the preferences editor.
        /// </summary>
        void IPreferencesEditorItem.Initialize()
        {
            // Each call reloads both values from preferences and replaces what the page shows,
            // unsaved edits included.
            this.presenter.Initialize();
        }

        /// <summary>
        /// Force the method to run on UI thread and disables Remove Button
        /// </summary>
        public void DisableRemoveButton()
        {
            MethodInvoker inv = delegate
            {
                DisableRemoveButton();
            };
            if (this.InvokeRequired == true)
            {
                this.Invoke(inv);
            }
            else
            {
                this.removeButton.Enabled = false;
            }
        }

        /// <summary>
        /// Force the method to run on UI thread and remove the Selected row
        /// </summary>
        public void RemoveDataPackageSearchPath(DataGridViewRow selectedRow)
        {
            MethodInvoker inv = delegate
            {
                RemoveDataPackageSearchPath(selectedRow);
            };
            if (this.InvokeRequired == true)
            {
                this.Invoke(inv);
            }
            else
            {
                // The row must belong to this grid. The presenter passes the row read from its
                // selection.
                gridView.Rows.Remove(selectedRow);
            }
        }

        /// <summary>
        /// Handle BrowseButton click
        /// </summary>
        private void HandleBrowseButtonClick(object sender, EventArgs e)
        {
            this.presenter.HandleBrowseButtonClick();
        }

        /// <summary>
        /// Handle AddButton click
        /// </summary>
        private void HandleAddButtonClick(object sender, EventArgs e)
        {
            // The row count is taken before the presenter acts, so the presenter works from the
            // grid as it was at the click.
            this.presenter.HandleAddButtonClick(this.gridView.Rows.Count);
        }

        /// <summary>
        /// Handles GridView cell click
        /// </summary>
        private void HandleGridViewCellClick(object sender, DataGridViewCellEventArgs e)
        {
            this.presenter.HandleGridViewCellClick(this.gridView.Rows.Count);
        }

        /// <summary>
        /// Handles Remove Button click
        /// </summary>
        private void HandleRemoveButtonClick(object sender, EventArgs e)
        {
            // The grid allows only one selected row, selected as a whole, so the first selected
            // row is the one to remove.
            this.presenter.HandleRemoveButtonClick(
                this.gridView.SelectedRows[0],
                this.gridView.Rows.Count);
        }
    }
}
