/*
 * Tile for an ApplicationLaunchDisplay that stops exceptions thrown by mouse down and mouse up
 * subscribers from escaping and writes them to the tracer instead. When the base class reports a
 * drag, the application's shortcut is loaded and serialized into an in-memory stream. It is then
 * offered through the shell's FileGroupDescriptorW and FileContents formats as one virtual file
 * with a link effect. Any failure while building or running the drag is traced and the drag is
 * abandoned.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Controls
{
    using System;
    using System.Windows.Forms;
    using Nokia.CareSuite.Applications.ApplicationLauncher;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Shell32;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Shell32.ShellLinkCreator;

    /// <summary>  
    /// Adds to the base represetation of page user control list items  
    /// </summary>  
    public class ApplicationLaunchDisplayItem : UserControlListItem
    {
        /// <summary>  
        /// Initializes a new instance of the ApplicationLaunchDisplayItem class  
        /// </summary>  
        /// <param name="control"></param>  
        public ApplicationLaunchDisplayItem(ApplicationLaunchDisplay control)
            : base(control)
        {
        }

        /// <summary>  
        /// Gets the NPLDI User Control Representation  
        /// </summary>  
        public ApplicationLaunchDisplay Control
        {
            get
            {
                // Casts the base Control, which the constructor sets to an
                // ApplicationLaunchDisplay.
                return (ApplicationLaunchDisplay)base.Control;
            }
        }

        protected override void OnMouseDown(MouseEventArgs ea)
        {
            try
            {
                base.OnMouseDown(ea);
            }
            catch (Exception ex)
            {
                Nokia.CareSuite.Diagnostics.Tracer<ApplicationLaunchDisplayItem>.WriteInformation("OnMouseDown" + ex);
            }
        }

        protected override void OnMouseUp(MouseEventArgs ea)
        {
            try
            {
                base.OnMouseUp(ea);
            }
            catch (Exception ex)
            {
                Nokia.CareSuite.Diagnostics.Tracer<ApplicationLaunchDisplayItem>.WriteInformation("OnMouseUp" + ex);
            }

        }

        protected override void OnItemDrag(MouseEventArgs ea)
        {
            // Called outside the try, so ItemDrag subscribers run before the drag starts and their
            // exceptions are not caught here.
            base.OnItemDrag(ea);

            try
            {
                WinStream winStream = new WinStream();
                ShellLink link = new ShellLink();
                // Reads the shortcut file named by ApplicationInfo.Shortcut and writes its
                // serialized form into winStream, whose length becomes the virtual file's size.
                link.Load(this.Control.ApplicationInfo.Shortcut);
                link.Save(winStream);

                ulong nWinStreamLen = (ulong)winStream.Length;
                // Only the file name is kept, so a shortcut in any folder whose path ends in
                // Tool.lnk is offered as Tool.lnk.
                string path = System.IO.Path.GetFileName(this.Control.ApplicationInfo.Shortcut);

                FileDescriptor descriptor = new FileDescriptor(path, nWinStreamLen, DateTime.Now, false, true);
                FileGroupDescriptor fileGroupDescriptor = new FileGroupDescriptor(new FileDescriptor[] { descriptor });
                DataObject dataObject = new DataObject();
                // A drop target reads the file name and size from the descriptor and then the
                // bytes from the FileContents stream.
                dataObject.SetData("FileGroupDescriptorW", new System.IO.MemoryStream(fileGroupDescriptor.ToArray()));
                dataObject.SetData("FileContents", (System.Runtime.InteropServices.ComTypes.IStream)winStream);
                // DoDragDrop returns when the drag operation ends, and only the Link effect is
                // offered.
                this.Control.DoDragDrop(dataObject, DragDropEffects.Link);

            }
            catch (Exception ex)
            {
                Nokia.CareSuite.Diagnostics.Tracer<ApplicationLaunchDisplayItem>.WriteInformation("OnItemDrag" + ex);
            }
        }
    }
}
