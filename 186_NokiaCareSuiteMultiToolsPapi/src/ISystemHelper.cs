namespace Nokia.CareSuite.MultiTools.Papi
{
    using System.IO;

    internal interface ISystemHelper
    {
        string ReadRegistryKey(string registryPath, string key);

        bool FileExists(string path);

        Stream GetStream(string path);
    }
}
