namespace Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo.HVBatteryInfoDialog
{
    /// <summary>
    /// Shows the error of a read, with a title and no image.
    /// </summary>
    internal class MessageDialog : Nokia.CareSuite.UI.Controls.MessageDialog
    {
        public MessageDialog(string message, string title)
            : base(message, title, null)
        {
        }
    }
}
