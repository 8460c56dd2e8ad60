/*
 * Records shortcut files in one HKLM key. Each subkey names a shortcut location, and each value in
 * it, named "path" plus an application name, holds a full shortcut path. Several applications can
 * record the same path, so a file is reported for deletion only when no other value in that
 * location still refers to it. The single lazily created instance holds no state of its own, and
 * every call opens the keys again.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;

namespace ShortcutCreator
{
    public sealed class RegistryManager
    {
        private const string _shortcutNode = @"SOFTWARE\Nokia\NokiaCareSuite\ShortcutsLocation";

        private static RegistryManager _instance;

        #region Constructors

        private RegistryManager()
        {
            
        }

        #endregion

        #region Properties

        public static RegistryManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RegistryManager();
                }
                return _instance;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Finds shortcut with value specified as a parameter and removes registry key. 
        /// If it's the last path registry the shortcut is added to the list shortcuts that should be deleted.
        /// </summary>
        /// <param name="applicationName">value of registry key to find</param>
        /// <returns>list of shortcut paths that is no more in registry</returns>
        public List<string> RemoveOldShortcuts(string applicationName)
        {
            List<string> shortcutToRemove = new List<string>();
            // CreateSubKey opens the key and creates it if it is missing, so on a first run the
            // loop just finds no subkeys.
            RegistryKey shortcutsLocationKey = Registry.LocalMachine.CreateSubKey(_shortcutNode);

            if (shortcutsLocationKey != null)
            {
                foreach (string nodeName in shortcutsLocationKey.GetSubKeyNames())
                {
                    RegistryKey node = shortcutsLocationKey.CreateSubKey(nodeName);
                    string searchName = "path" + applicationName;
                    string registryValue = (string)node.GetValue(searchName);
                    if (registryValue != null)
                    {
                        node.DeleteValue(searchName);
                        Log.Instance.Write("deleted key with value " + registryValue);
                        bool stillExistInOtherApps = false;
                        foreach (string registryKeyName in node.GetValueNames())
                        {
                            // For example, if MenuStartAL holds pathA and pathB, both set to the
                            // same .lnk, removing pathA leaves pathB matching, so the file is
                            // kept. If pathB is absent, the file is listed for deletion. Value
                            // names that do not start with "path" are ignored.
                            stillExistInOtherApps |= registryKeyName.StartsWith("path") && ((string)node.GetValue(registryKeyName)) == registryValue;
                        }

                        // A path is listed only if its file still exists on disk.
                        if (!stillExistInOtherApps && File.Exists(registryValue))
                        {
                            shortcutToRemove.Add(registryValue);
                        }
                    }
                    node.Close();
                }
                shortcutsLocationKey.Close();
            }
            return shortcutToRemove;
        }

        public void AddRegistryKey(string nodeName, string name, string value)
        {
            // CreateSubKey creates any missing parent keys along the path, and SetValue replaces
            // an existing value with the same name.
            RegistryKey nodeNameKey = Registry.LocalMachine.CreateSubKey(_shortcutNode + @"\" + nodeName);
            nodeNameKey.SetValue(name, value);
            nodeNameKey.Close();
        }

        public void AddRegistryNode(string nodeName)
        {
            RegistryKey shortcutKey = Registry.LocalMachine.CreateSubKey(_shortcutNode);
            RegistryKey nodeKey = shortcutKey.CreateSubKey(nodeName);
            if (nodeKey != null)
            {
                nodeKey.Close();
            }
            shortcutKey.Close();
        }
        #endregion

    }
}
