using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.FiRe.FiReIntegration;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.MandatoryFileUpdater;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.FiReReporting;
using Xunit;

namespace TestSupport
{
    /// <summary>
    /// Drives a plug-in view as a user does, over the services that the shell gives it, offline.
    /// </summary>
    internal static class ViewDriver
    {
        public static DataPackageDownload CreateDownload(IPreferences preferences)
        {
            return new DataPackageDownload(new DownloadManager(new FiReManager(), ApplicationInfo.FromAssembly(typeof(ViewDriver).Assembly)), preferences, null);
        }

        /// <summary>The data packages, with the preferences' search folders as the local ones.</summary>
        public static DataPackageAccess CreateAccess(IPreferences preferences)
        {
            var fiReManager = new FiReManager();
            var downloadManager = new DownloadManager(fiReManager, ApplicationInfo.FromAssembly(typeof(ViewDriver).Assembly));
            var fire = new Nokia.CareSuite.PlugIns.FiRe.FiRe(fiReManager, new FiReConverter());
            return new DataPackageAccess(fire, new ApplicationNetworkMode(), preferences, new LocalDataPackageAccess(), downloadManager, new MandatoryFileUpdater(fire, downloadManager, preferences));
        }

        /// <summary>Shows the view in a form, as the shell's plug-in area does, and activates it.</summary>
        public static Form Show(Control view)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var form = new Form { Width = 640, Height = 480 };
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            form.Show();
            ((Nokia.CareSuite.PlugIns.IActivatable)view).Activate();
            return form;
        }

        /// <summary>Lists the packages with the view's update button and starts with the first.</summary>
        public static void StartWithFirstPackage(Control view, int packages)
        {
            Find<Button>(view, "Update list").PerformClick();
            var list = Find<ListBox>(view, null);
            WaitUntil(() => list.Items.Count == packages);
            list.SelectedIndex = 0;
            Find<Button>(view, "Start").PerformClick();
        }

        /// <summary>The view's control of the type with the text (any text where none is given).</summary>
        public static T Find<T>(Control view, string text) where T : Control
        {
            return Descendants(view).OfType<T>().Single(c => text == null || c.Text == text);
        }

        public static void WaitUntil(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "Timed out.");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(Descendants));
        }
    }

    /// <summary>A simulated phone from the given keys, not connected.</summary>
    internal sealed class PhoneFile : IDisposable
    {
        private readonly string path = Path.GetTempFileName();

        public PhoneFile(params string[] keys)
        {
            File.WriteAllLines(this.path, keys);
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, this.path);
            StandInPhone.Reset();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
            StandInPhone.Reset();
            File.Delete(this.path);
        }
    }

    /// <summary>The product type that the user opened in the product selection.</summary>
    internal sealed class OpenedProduct : ISelectedProduct
    {
        public OpenedProduct(string productType)
        {
            this.ProductType = productType;
        }

        public event EventHandler<SelectedProductEventArgs> ProductTypeChanged
        {
            add { }
            remove { }
        }

        public string ProductType { get; private set; }

        public string ProductName { get { return "Nokia X"; } }

        public bool IsProductTypeForced { get { return true; } }
    }

    /// <summary>The reports sent to the firmware repository, kept.</summary>
    internal sealed class FiReReports : List<FiReReport>, IFiReReporting
    {
        public Task SendAsync(FiReReport report)
        {
            lock (this)
            {
                this.Add(report);
            }

            return Task.Factory.StartNew(() => { });
        }
    }
}
