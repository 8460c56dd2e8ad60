namespace Nokia.RD.PlugIn
{
    using System;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// Finds the plug-ins, the classes marked with <see cref="PlugInAttribute"/>, in the assemblies of a folder.
    /// </summary>
    public sealed class PlugInManager : IDisposable
    {
        private readonly Collection<PlugInItem> plugIns = new Collection<PlugInItem>();

        /// <summary>
        /// Gets or sets the folder that <see cref="Scan"/> searches.
        /// </summary>
        public string PlugInScanPath { get; set; }

        /// <summary>
        /// Gets the plug-ins found so far.
        /// </summary>
        public Collection<PlugInItem> PlugIns
        {
            get { return plugIns; }
        }

        /// <summary>
        /// Loads the assemblies in <see cref="PlugInScanPath"/> and adds their plug-in classes to <see cref="PlugIns"/>.
        /// </summary>
        public void Scan()
        {
            if (string.IsNullOrEmpty(PlugInScanPath) || !Directory.Exists(PlugInScanPath))
            {
                return;
            }

            foreach (string file in Directory.GetFiles(PlugInScanPath, "*.dll"))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetTypes();
                }
                catch (BadImageFormatException)
                {
                    // Not a managed assembly.
                    continue;
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }

                foreach (Type type in types)
                {
                    if (Attribute.IsDefined(type, typeof(PlugInAttribute), false) && !plugIns.Any(p => p.PlugInType == type))
                    {
                        plugIns.Add(new PlugInItem(type));
                    }
                }
            }
        }

        /// <summary>
        /// Releases the found plug-ins.
        /// </summary>
        public void Dispose()
        {
            plugIns.Clear();
        }
    }
}
