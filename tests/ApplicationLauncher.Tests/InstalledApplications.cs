using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using IWshRuntimeLibrary;
using Microsoft.CSharp;
using Nokia.CareSuite.Applications.ApplicationLauncher.Application;

namespace ApplicationLauncher.Tests
{
    /// <summary>
    /// Applications installed beside the launcher: a shortcut record written the way the
    /// shortcut creator writes it (through the script host stand-in) into the folder the
    /// launcher scans, an application information file beside it and the program it starts.
    /// Everything is removed again on dispose.
    /// </summary>
    internal sealed class InstalledApplications : IDisposable
    {
        private readonly List<string> files = new List<string>();

        public InstalledApplications()
        {
            this.Folder = Path.Combine(Path.GetTempPath(), "ApplicationLauncher_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.Folder);
            this.ShortcutFolder = EnvironmentVariableExpander.Expand("$(UserApplicationLocation)");
            Directory.CreateDirectory(this.ShortcutFolder);
        }

        public string Folder { get; private set; }

        public string ShortcutFolder { get; private set; }

        /// <summary>
        /// Builds a small program that writes "marker.txt" beside itself when it runs.
        /// </summary>
        public static void BuildMarkerProgram(string path, string version)
        {
            string source =
                "[assembly: System.Reflection.AssemblyFileVersion(\"" + version + "\")]" +
                "class Program { static void Main() { System.IO.File.WriteAllText(System.IO.Path.Combine(" +
                "System.IO.Path.GetDirectoryName(typeof(Program).Assembly.Location), \"marker.txt\"), \"ran\"); } }";
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = path }, source);
            if (results.Errors.HasErrors)
            {
                throw new InvalidOperationException(results.Errors[0].ToString());
            }
        }

        /// <summary>
        /// Installs an application and returns its name as the launcher lists it.
        /// </summary>
        public string Install(string applicationId, string uniqueId, string description)
        {
            string name = "Tool" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string target = Path.Combine(this.Folder, name + ".exe");
            BuildMarkerProgram(target, "1.0.0.0");

            string shortcut = Path.Combine(this.ShortcutFolder, name + ".lnk");
            var link = (IWshShortcut)new WshShellClass().CreateShortcut(shortcut);
            link.TargetPath = target;
            link.WorkingDirectory = this.Folder;
            link.Description = description;
            link.Save();
            this.files.Add(shortcut);

            string info = Path.Combine(this.ShortcutFolder, name + ".info");
            System.IO.File.WriteAllText(
                info,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><ApplicationInfo>" +
                "<ApplicationId>" + applicationId + "</ApplicationId>" +
                "<Description>" + description + "</Description>" +
                "<ApplicationUniqueId>" + uniqueId + "</ApplicationUniqueId></ApplicationInfo>");
            this.files.Add(info);
            return name;
        }

        public void Dispose()
        {
            foreach (string file in this.files)
            {
                System.IO.File.Delete(file);
            }

            Directory.Delete(this.Folder, true);
        }
    }
}
