namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// This delegate is used to couple events with corresponding event methods.
    /// </summary>
    public delegate void PanelRenderEventHandler(object sender, PanelRenderEventArgs args);
}
