/*
 * Describes one shell shortcut and writes it to disk through the Windows Script Host shell object.
 * Save builds the .lnk in the temp folder under ShortcutName and grants read-and-execute access to
 * the Everyone group. It then moves the file into ShortcutPath, replacing any file with the same
 * name, and returns the final path. ShortcutName, ShortcutPath and the target properties must be
 * set before Save is called.
 */
using System;
using IWshRuntimeLibrary;
using File = System.IO.File;
using Path = System.IO.Path;

namespace ShortcutCreator
{
    public class Shortcut
    {
        /// <summary>
        /// These are the window-style codes the shortcut hands to the started program. None means
        /// the style is left unset.
        /// </summary>
        public enum WindowStyle
        {
            None = 0,
            Normal = 1,
            Maximize = 3,
            Minimize = 7
        };

        public string ShortcutPath { get; set; }
        public string ExecutableFilePath { get; set; }
        public string ShortcutName { get; set; }
        public string IcoFilePath { get; set; }
        public string Description { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }
        public WindowStyle WindowOpenStyle { get; set; }

        public Shortcut()
        {
            
        }

        public string Save()
        {
            // The temp file is named only after ShortcutName. Each Save moves its temp file away
            // before returning, so consecutive saves with the same name do not collide.
            string newPathInTemp = Path.Combine(Path.GetTempPath(), ShortcutName);
            WshShellClass wshShell = new WshShellClass();
            IWshShortcut shortcut = (IWshShortcut)wshShell.CreateShortcut(newPathInTemp);

            // Create the shortcut

            shortcut.TargetPath = ExecutableFilePath;
            shortcut.Description = Description;
            shortcut.Arguments = Arguments;
            shortcut.WorkingDirectory = WorkingDirectory;

            Log.Instance.Write(String.Format("shortcut.TargetPath: {0}", ExecutableFilePath));
            Log.Instance.Write(String.Format("shortcut.Description: {0}", Description));
            Log.Instance.Write(String.Format("shortcut.WorkingDirectory: {0}", WorkingDirectory));
            Log.Instance.Write(String.Format("shortcut.Arguments: {0}", Arguments));
            
            // With an empty icon path no icon is set, and the shell shows the target's own icon.
            if (!String.IsNullOrEmpty(IcoFilePath))
            {
                shortcut.IconLocation = IcoFilePath;                
            }
            if (WindowOpenStyle != WindowStyle.None)
            {
                shortcut.WindowStyle = (int)WindowOpenStyle;
            }

            Log.Instance.Write(String.Format("Saving shortcut into temp directory: {0}", newPathInTemp));
            shortcut.Save();
            
            //get fileName for shortcut
            string fileName = Path.Combine(ShortcutPath, ShortcutName);
            //if file exists remove it
            if (File.Exists(fileName))
            {
                // File.Move throws when the destination already exists, so an older shortcut with
                // the same name is deleted first.
                File.Delete(fileName);
                Log.Instance.Write(String.Format("Remove old one: {0}", fileName));
            }
            // admin creates shortcut and assigns it to hes account, so user might not have access to it in the future: this fixes it
            Log.Instance.Write("Setting read and execute rights to file for everyone.");
            // Rights are set on the temp file before the move. If this step fails, the error is
            // only logged and the move still happens.
            SetFullControlForEveryone(newPathInTemp);

            //move shortcut to destination path
            Log.Instance.Write(String.Format("Moving shortcut into directory: {0}", fileName));
            File.Move(newPathInTemp, fileName);
            return fileName;
        }

        /// <summary>
        /// Looks up the Everyone group through its well-known SID, so the account name matches the
        /// system language. It then adds an allow rule for ReadAndExecute to the file's existing
        /// ACL and writes the ACL back. Every exception is logged and swallowed.
        /// </summary>
        public static void SetFullControlForEveryone(string fileName)
        {
            try
            {
                Log.Instance.Write(String.Format("sfc for {0} getAccesControl", fileName));
                System.Security.AccessControl.FileSecurity fSecurity = File.GetAccessControl(fileName);

                Log.Instance.Write(String.Format("sfc for {0} creatingSecurityIdentifier", fileName));
                var everyone = new System.Security.Principal.SecurityIdentifier(
                        System.Security.Principal.WellKnownSidType.WorldSid, null);
                Log.Instance.Write(String.Format("sfc for {0} translate", fileName));
                var everyoneAccount = everyone.Translate(typeof(System.Security.Principal.NTAccount)) as System.Security.Principal.NTAccount;
                Log.Instance.Write(String.Format("sfc for {0} before if", fileName));

                // The as-cast gives null if the translation is not an NTAccount, and then the ACL
                // is left unchanged.
                if (everyoneAccount != null)
                {
                    Log.Instance.Write(String.Format("sfc for {0} Creating far", fileName));
                    System.Security.AccessControl.FileSystemAccessRule everyoneFileAccessRule = new System.Security.AccessControl.FileSystemAccessRule(everyoneAccount, System.Security.AccessControl.FileSystemRights.ReadAndExecute, System.Security.AccessControl.AccessControlType.Allow);
                    Log.Instance.Write(String.Format("sfc for {0} AddAccessRule", fileName));
                    fSecurity.AddAccessRule(everyoneFileAccessRule);
                    Log.Instance.Write(String.Format("sfc for {0} SetAccessControl", fileName));
                    File.SetAccessControl(fileName, fSecurity);
                }
            }
            catch (Exception exc)
            {
                Log.Instance.Write(String.Format("Exception in SetFullControlForEveryone: {0}\n{1}", exc.Message, exc.StackTrace));
            }
        }
    }
}
