namespace Nokia.CareSuite.PlugIns.WezenRecovery.Controls
{
    using System.Windows.Forms;

    /// <summary>
    /// This class defines a marquee progress bar with a loading text, shown while the list of data
    /// packages loads.
    /// </summary>
    public sealed class LoadingProgress : FlowLayoutPanel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoadingProgress"/> class.
        /// </summary>
        public LoadingProgress()
        {
            this.WrapContents = false;
            this.Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Width = 60, Height = 16 });
            this.Controls.Add(new Label { Text = "Loading...", AutoSize = true });
        }
    }
}
