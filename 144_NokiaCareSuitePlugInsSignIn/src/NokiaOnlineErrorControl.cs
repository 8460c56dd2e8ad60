namespace Nokia.CareSuite.PlugIns.SignIn
{
    /// <summary>
    /// Shows why signing in to a Nokia Online user group failed.
    /// </summary>
    public class NokiaOnlineErrorControl : GeneralErrorControl
    {
    }
}
