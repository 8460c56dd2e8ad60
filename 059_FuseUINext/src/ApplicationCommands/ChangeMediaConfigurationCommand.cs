/*
 * Lets the user rescan and replace a media configuration. The given configuration is pushed into
 * the shared media configuration context, and then a device scan dialog is shown modally. Whatever
 * configuration the context holds once the dialog closes is returned to the caller.
 * SetConfiguration must therefore run before the dialog opens.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Nokia.Fuse;

namespace FuseUINext.ApplicationCommands
{
    [Export]
    public class ChangeMediaConfigurationCommand
    {
        private readonly IWindowManager windowManager;
        private readonly IMediaConfigurationContext mediaConfigurationContext;

        [ImportingConstructor]
        public ChangeMediaConfigurationCommand(IWindowManager windowManager,
            IMediaConfigurationContext mediaConfigurationContext)
        {
            this.windowManager = windowManager;
            this.mediaConfigurationContext = mediaConfigurationContext;
        }

        public FuseMediaConfiguration Execute(FuseMediaConfiguration existingConfiguration)
        {
            try
            {
                // If the context rejects the configuration with a FuseException, the user is told
                // a scan is unavailable and the input is returned unchanged, so the caller never
                // gets null from this path.
                mediaConfigurationContext.SetConfiguration(existingConfiguration);
            }
            catch (FuseException)
            {
                MessageBox.Show("Scan not available for given connection type", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return existingConfiguration; 
            }

            using (var deviceScanContext = windowManager.CreateWindow<DeviceScanView>())
            {
                var dialog = deviceScanContext.Value;
                dialog.ShowDialog();
            }
            // The context is read back after the dialog closes, so the result may still equal the
            // input if nothing changed it.
            return mediaConfigurationContext.GetConfiguration();
        }
    }
}
