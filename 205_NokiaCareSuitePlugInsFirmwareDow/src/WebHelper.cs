using System.Net;

namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    /// <summary>
    /// Downloads small files (such as a variant packing list) over HTTP.
    /// </summary>
    internal interface IWebHelper
    {
        byte[] DownloadData(string address, IWebProxy proxy);
    }

    /// <summary>
    /// Downloads small files over HTTP with a web client.
    /// </summary>
    internal class WebHelper : IWebHelper
    {
        public byte[] DownloadData(string address, IWebProxy proxy)
        {
            using (var client = new WebClient { Proxy = proxy })
            {
                return client.DownloadData(address);
            }
        }
    }

    /// <summary>
    /// Unzips files and runs work in the background.
    /// </summary>
    internal interface ISystemHelper
    {
        void Unzip(string zipFilePath, string outputDirectoryPath);

        bool QueueUserWorkItem(System.Action action);
    }
}
