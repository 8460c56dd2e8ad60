/*
 * The Multi IMEI Reader program that the shell's Tools menu starts: it joins the Windows Phone 7
 * and 8 connectivities of the USB connectivity server into a connection manager, and shows the
 * multi IMEI reader view with the Wezen and Pelravik IMEI readers and the program's preferences.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.MultiTools.FuseConnectionManager;
using Nokia.CareSuite.MultiTools.Pelravik;
using Nokia.CareSuite.MultiTools.Wezen;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.MultiImeiReader.Forms;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.MultiImeiReaderApplication
{
    internal static class MultiImeiReaderApplication
    {
        [STAThread]
        internal static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var fuseConnectivity = new FuseConnectivity();
            fuseConnectivity.LoadFuse();
            var wp7Connectivity = new Wp7Connectivity(fuseConnectivity, new DefaultWp7ConnectivityFilter());
            var wp8Connectivity = new Wp8Connectivity(fuseConnectivity, new DefaultWp8ConnectivityFilter());
            wp7Connectivity.Initialize();
            wp8Connectivity.Initialize();

            using (var connectionManager = new ConnectionManager())
            {
                connectionManager.Initialize(new List<IConnectivity> { wp7Connectivity, wp8Connectivity });
                var fuseConnectionManager = new FuseConnectionManager();
                var preferences = new Preferences.Preferences(ApplicationInfo.CurrentApplicationInfo)
                {
                    ReadErrorPolicy = ReadErrorPolicy.ReadDefault,
                    WriteErrorPolicy = WriteErrorPolicy.CreateNewFile
                };

                var view = new MultiImeiReaderView(
                    connectionManager,
                    new MultiWezenImeiReader(new MultiWezen(fuseConnectionManager)),
                    new MultiPelravikImeiReader(new MultiPelravik(fuseConnectionManager)),
                    preferences) { Dock = DockStyle.Fill };
                var form = new Form { Text = ApplicationInfo.CurrentApplicationInfo.ApplicationDisplayName, ClientSize = view.Size };
                form.Controls.Add(view);
                form.Shown += (sender, e) => ((IActivatable)view).Activate();
                form.FormClosing += (sender, e) => ((IActivatable)view).Deactivate();
                Application.Run(form);
            }
        }
    }
}
