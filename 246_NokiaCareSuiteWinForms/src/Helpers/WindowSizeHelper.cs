/*
 * Saves and restores where a form sat on screen and how big it was. Each form's WindowInformation
 * is kept as an XML file per form name, under the local application data folder of the
 * application the form names in EnvironmentInfoAppName (the product name when that is empty).
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Nokia.CareSuite.WinForms.Forms;
using Nokia.CareSuite.WinForms.Model;

namespace Nokia.CareSuite.WinForms.Helpers
{
    public sealed class WindowSizeHelper
    {
        private static readonly WindowSizeHelper instance = new WindowSizeHelper();

        private WindowSizeHelper()
        {
        }

        /// <summary>Gets the one helper of the application.</summary>
        public static WindowSizeHelper Instance
        {
            get { return instance; }
        }

        /// <summary>Reads the saved position and size of a form; Empty when none was saved.</summary>
        public WindowInformation GetWindowInformation(CareSuiteForm form)
        {
            string path = GetFilePath(form);
            if (!File.Exists(path))
            {
                return WindowInformation.Empty;
            }
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    return (WindowInformation)new XmlSerializer(typeof(WindowInformation)).Deserialize(stream);
                }
            }
            catch (InvalidOperationException)
            {
                return WindowInformation.Empty;
            }
        }

        /// <summary>Saves the position and size the form has in its normal window state.</summary>
        public void SaveWindowInformation(CareSuiteForm form)
        {
            var bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            var information = new WindowInformation { Location = bounds.Location, Size = bounds.Size };
            string path = GetFilePath(form);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var stream = File.Create(path))
            {
                new XmlSerializer(typeof(WindowInformation)).Serialize(stream, information);
            }
        }

        private static string GetFilePath(CareSuiteForm form)
        {
            string appName = string.IsNullOrEmpty(form.EnvironmentInfoAppName) ? Application.ProductName : form.EnvironmentInfoAppName;
            string name = string.IsNullOrEmpty(form.Name) ? form.GetType().Name : form.Name;
            return Path.Combine(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), appName),
                Path.Combine("WindowInformation", name + ".xml"));
        }
    }
}
