namespace Nokia.CareSuite.PlugIns.PapiSelftest.ProgressDialog
{
    using Nokia.CareSuite.PlugIns.DracoSelftest.ProgressDialog;

    /// <summary>
    /// The self test progress dialog: the selftest plug-ins' progress dialog, which starts the run
    /// once it is shown and is closed when the run is ready.
    /// </summary>
    internal sealed class PapiSelftestProgressView : DracoSelftestProgressView, IPapiSelftestProgressView
    {
    }
}
