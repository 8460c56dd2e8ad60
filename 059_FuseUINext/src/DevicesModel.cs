/*
 * MEF exports this class as IDevicesModel, but the class itself declares no members.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Threading;
using Nokia.Fuse;
using Microsoft.Win32;
using Button = System.Windows.Controls.Button;

namespace FuseUINext
{
    [Export(typeof(IDevicesModel))]
    public class DevicesModel : IDevicesModel
    {

    }
}
