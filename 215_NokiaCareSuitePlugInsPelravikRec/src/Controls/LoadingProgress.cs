namespace Nokia.CareSuite.PlugIns.PelravikRecovery.Controls
{
    using System.Windows.Forms;

    /// <summary>
    /// A marquee progress bar with a loading text, shown while the list of data packages loads.
    /// </summary>
    public sealed class LoadingProgress : FlowLayoutPanel
    {
        public LoadingProgress()
        {
            this.WrapContents = false;
            this.Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Width = 60, Height = 16 });
            this.Controls.Add(new Label { Text = "Loading...", AutoSize = true });
        }
    }
}
