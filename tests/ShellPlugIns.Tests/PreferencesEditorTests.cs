using System;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.PlugIns.PreferencesEditor;
using Nokia.CareSuite.PlugIns.PreferencesEditor.DataPackagePreferences;
using Nokia.CareSuite.PlugIns.PreferencesEditor.LogPreferences;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Xunit;

namespace ShellPlugIns.Tests
{
    public class PreferencesEditorTests
    {
        // The application preferences the four pages read, in their plainest working form.
        private const string Defaults =
            "<Preference Name='StartsInOnlineMode'>False</Preference>" +
            "<Preference Name='DataPackagesDownloadPath'>$(CommonApplicationData)\\DataPackages</Preference>" +
            "<Preference Name='DataPackagesSearchPath'><Item>$(CommonApplicationData)\\DataPackages</Item></Preference>" +
            "<Preference Name='DiagnosticLogEnabled'>False</Preference>" +
            "<Preference Name='DiagnosticLogPath'>$(CommonApplicationData)\\Logs</Preference>" +
            "<Preference Name='EnableRefurbishLog'>False</Preference>" +
            "<Preference Name='RefurbishLogFormat'>Default (Csv)</Preference>" +
            "<Preference Name='AttRefurbishLogPath'>$(CommonApplicationData)\\Logs</Preference>" +
            "<Preference Name='ProxyType'>None</Preference>" +
            "<Preference Name='ProxyAddress'>127.0.0.1</Preference>" +
            "<Preference Name='ProxyPort'>80</Preference>" +
            "<Preference Name='ProxyUserName'></Preference>" +
            "<Preference Name='ProxyPassword'></Preference>";

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static string AllText(Control control)
        {
            return control.Text + " " + string.Join(" ", control.Controls.Cast<Control>().Select(AllText));
        }

        /// <summary>
        /// Builds the editor as ProductSupportToolForStore does and shows it.
        /// </summary>
        private static PreferencesEditorView ShowEditor(IPreferences preferences)
        {
            IPreferencesEditorModel model = new PreferencesEditorModel();
            model.AddPreferencesTab(new NetworkPreferencesView(preferences, "Network"));
            model.AddPreferencesTab(new DataPackagePreferencesView(preferences, "Data packages"));
            model.AddPreferencesTab(new LogPreferencesView(preferences, "Logs"));
            model.AddPreferencesTab(new ProxyPreferencesView(preferences, "Proxy"));

            var editor = new PreferencesEditorView();
            editor.Initialize(model);
            editor.Show();
            Application.DoEvents();
            return editor;
        }

        [Fact]
        public void ChangedStartupModeIsSavedAndReadAfterRestart()
        {
            using (var store = new ShellPreferences(Defaults))
            using (PreferencesEditorView editor = ShowEditor(store.Open()))
            {
                var tabs = Find<TabControl>(editor, "mainTabControl");
                Assert.Equal(new[] { "Network", "Data packages", "Logs", "Proxy" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                var apply = Find<Button>(editor, "applyButton");
                Assert.False(apply.Enabled);

                Find<ComboBox>(editor, "appModeComboBox").SelectedItem = "Online";
                Assert.True(apply.Enabled);
                apply.PerformClick();

                Assert.False(apply.Enabled);
                Assert.True(store.Open().GetApplicationPreferenceAccessor().Read<bool>("StartsInOnlineMode"));
            }
        }

        [Fact]
        public void ManualProxyWithoutAddressIsRefusedAndNotSaved()
        {
            using (var store = new ShellPreferences(Defaults))
            using (PreferencesEditorView editor = ShowEditor(store.Open()))
            {
                Find<RadioButton>(editor, "manualProxyRadioButton").Checked = true;
                Find<TextBox>(editor, "addressTextBox").Text = string.Empty;

                string warning = null;
                EventHandler closeWarning = null;
                closeWarning = (sender, e) =>
                {
                    WarningDialog dialog = Application.OpenForms.OfType<WarningDialog>().FirstOrDefault();
                    if (dialog != null)
                    {
                        Application.Idle -= closeWarning;
                        warning = AllText(dialog);
                        dialog.Close();
                    }
                };
                Application.Idle += closeWarning;
                Find<Button>(editor, "applyButton").PerformClick();

                Assert.Contains("Address cannot be empty.", warning);
                Assert.True(Find<Button>(editor, "applyButton").Enabled);
                Assert.Equal(ProxyType.None, store.Open().GetApplicationPreferenceAccessor().Read<ProxyType>("ProxyType"));
            }
        }
    }
}
