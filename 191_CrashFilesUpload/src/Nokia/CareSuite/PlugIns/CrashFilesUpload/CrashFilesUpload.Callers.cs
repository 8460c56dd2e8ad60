namespace Nokia.CareSuite.PlugIns.CrashFilesUpload
{
    using Nokia.CareSuite.Net.SelectedProxy;

    /// <summary>Provides the system <see cref="System.Net.IWebProxy"/> to use with the <see cref="CrashFilesUpload"/> class.</summary>
    /// <returns>A <see cref="System.Net.IWebProxy"/> for use with the 
    /// <see cref="CrashFilesUpload"/> class.</returns>
    internal delegate System.Net.IWebProxy DefaultWebProxyProvider();
}
