namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// This delegate is used to couple events with corresponding event methods.
    /// </summary>
    public delegate void ButtonRenderEventHandler(object sender, ButtonRenderEventArgs args);
}
