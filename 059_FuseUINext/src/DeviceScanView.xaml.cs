/*
 * Code-behind for the device-scan window; the NonShared creation policy gives each import its own
 * new window rather than one shared instance.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using FuseUINext.Infrastructure;

namespace FuseUINext
{
    /// <summary>
    /// Interaction logic for DeviceScanView.xaml
    /// </summary>
    [WindowExport(typeof(DeviceScanView), "DeviceScan")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DeviceScanView : Window
    {
        public DeviceScanView()
        {
            InitializeComponent();
        }
    }
}
