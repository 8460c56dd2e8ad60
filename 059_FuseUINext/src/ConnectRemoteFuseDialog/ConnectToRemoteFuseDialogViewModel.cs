/*
 * Backs the prompt for a remote server URL. Setting FuseServerUrl raises IsOkEnabledChanged, and
 * IsOkEnabled is true for any non-empty text. ConnectRemoteFuseCommand is enabled by the same test
 * and sets CloseWindow to true, which raises CloseWindowChanged.
 */
using System;
using System.ComponentModel.Composition;

namespace FuseUINext.ConnectRemoteFuseDialog
{
    [Export("ConnectToRemoteFuseService")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ConnectToRemoteFuseDialogViewModel
    {
        private string fuseServerUrl;
        private bool? closeWindow;
        
        public ConnectToRemoteFuseDialogViewModel()
        {
            // The command's enabled state is re-queried through CommandManager.RequerySuggested,
            // not through IsOkEnabledChanged.
            this.ConnectRemoteFuseCommand = new RelayCommand(() => CloseWindow = true, () => IsOkEnabled);
        }

        public event EventHandler IsOkEnabledChanged;

        public event EventHandler CloseWindowChanged;

        public System.Windows.Input.ICommand ConnectRemoteFuseCommand
        {
            get;
            private set;
        }

        public bool? CloseWindow
        {
            get
            {
                return this.closeWindow;
            }

            set
            {
                // Raises CloseWindowChanged only on a real change, so running the command a second
                // time raises nothing.
                if (closeWindow != value)
                {
                    closeWindow = value;

                    this.OnCloseWindowChanged();
                }
            }
        }

        public string FuseServerUrl
        {
            get
            {
                return this.fuseServerUrl;
            }

            set
            {
                // No equality check or trimming here: every assignment raises IsOkEnabledChanged,
                // and a URL of only spaces still enables OK, because string.IsNullOrEmpty("  ") is
                // false.
                this.fuseServerUrl = value;
                this.OnIsOkEnabledChanged();
            }
        }

        public bool IsOkEnabled
        {
            get
            {
                return !string.IsNullOrEmpty(this.fuseServerUrl);
            }
        }

        private void OnIsOkEnabledChanged()
        {
            if (this.IsOkEnabledChanged != null)
            {
                this.IsOkEnabledChanged.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnCloseWindowChanged()
        {
            if (this.CloseWindowChanged != null)
            {
                this.CloseWindowChanged.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
