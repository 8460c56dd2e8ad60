/*
 * Uploads crash files that the tool keeps in one folder per device under a configured root.
 * ReadAndUploadCrashFiles walks those folders under a lock. For each folder it gathers the .bin
 * and .xf files and asks the SOAP service for exactly one upload URL per file. It then posts each
 * file as a hand-built multipart body through the proxy chosen in settings, deletes each file the
 * server accepts with status 200, and finally tries to remove the folder. All file and HTTP work
 * goes through ISystemHelper, whose single stored request must be created, written and read in
 * that order.
 */
namespace Nokia.CareSuite.PlugIns.CrashFilesUpload
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using Applications;
    using Diagnostics;
    using Nokia.CareSuite.Net.SelectedProxy;
    using Preferences;

    /// <summary>
    /// Class implement crash files upload.
    /// </summary>
    [Export(typeof(ICrashFilesUpload))]
    public sealed class CrashFilesUpload : ICrashFilesUpload
    {
        /// <summary>
        /// Called only when the selected proxy is the system proxy; the public constructor supplies
        /// WebRequest.GetSystemWebProxy, while the internal constructor accepts any provider.
        /// </summary>
        internal readonly DefaultWebProxyProvider DefaultWebProxyProvider;
        /// <summary>
        /// Guards the whole directory scan, so calls on one instance run one at a time, and the
        /// helper's single stored HTTP request is never used by two uploads at once.
        /// </summary>
        private readonly object lockObject;
        private readonly IPreferences preferences;
        private readonly IApplicationInfo applicationInfo;
        private readonly ISelectedProxy selectedProxy;

        private readonly ISystemHelper systemHelper;
        private readonly string crashFilePath;

        /// <summary>
        /// Both settings are read once in the constructor, so a later change in preferences takes
        /// effect only for a new instance.
        /// </summary>
        private readonly string crashFileServerUrl;

        /// <summary>Initializes a new instance of the <see cref="CrashFilesUpload"/> class.</summary>
        /// <param name="preferences">The preferences.</param>
        /// <param name="applicationInfo">The application information.</param>
        /// <param name="selectedProxy">The selected proxy.</param>
        [ImportingConstructor]
        public CrashFilesUpload(IPreferences preferences, IApplicationInfo applicationInfo,
            ISelectedProxy selectedProxy)
            : this(preferences, applicationInfo, selectedProxy, new SystemHelper(), () => WebRequest.GetSystemWebProxy())
        {
        }

        /// <summary>Initializes a new instance of the <see cref="CrashFilesUpload" /> class.</summary>
        /// <param name="preferences">The preferences.</param>
        /// <param name="applicationInfo">The application information.</param>
        /// <param name="selectedProxy">The selected proxy.</param>
        /// <param name="systemHelper">The system helper.</param>
        /// <param name="defaultWebProxyProvider">The default web proxy provider.</param>
        internal CrashFilesUpload(IPreferences preferences, IApplicationInfo applicationInfo,
            ISelectedProxy selectedProxy, ISystemHelper systemHelper, DefaultWebProxyProvider defaultWebProxyProvider)
        {
            this.preferences = preferences;
            this.systemHelper = systemHelper;
            this.applicationInfo = applicationInfo;
            this.selectedProxy = selectedProxy;
            DefaultWebProxyProvider = defaultWebProxyProvider;
            lockObject = new object();
            crashFileServerUrl = this.preferences.GetApplicationPreferenceAccessor().Read<string>(Properties.Resources.CrashServerPreferencesName);
            crashFilePath = this.preferences.GetApplicationPreferenceAccessor().Read<string>(Properties.Resources.CrashFilePathPreferencesName);
            // Expands the placeholder token: "$(CommonApplicationData)\X" becomes
            // "C:\ProgramData\X" on a machine where that is the common application data folder. A
            // path without the token is kept as read.
            crashFilePath = crashFilePath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        /// Upload the crash files.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <exception cref="System.OperationCanceledException"> If the cancellation is requested then this exception is thrown when <see cref="CancellationToken.ThrowIfCancellationRequested"/> is called.</exception>
        public void ReadAndUploadCrashFiles(CancellationToken cancellationToken)
        {
            // Only one thread can read from the directory at a time
            lock (lockObject)
            {
                // Get the directories where crash files are saved based on phone's IMEI
                var directories = systemHelper.GetDirectories(crashFilePath, "*_*_*_*");

                // Process each directory (based on IMEI)
                foreach (var directory in directories)
                {
                    Tracer<CrashFilesUpload>.WriteInformation("Handling crash files for {0}.", directory);
                    UploadCrashFilesFromDirectory(directory, new[] { "*.bin", "*.xf" });
                    // Checked only after a folder is fully handled, so cancelling never interrupts
                    // an upload in progress; the OperationCanceledException leaves the remaining
                    // folders for a later call.
                    cancellationToken.ThrowIfCancellationRequested();
                }
            }
        }

        /// <summary>
        /// Retrieve the client information.
        /// </summary>
        /// <returns>Client information</returns>
        private clientInfo GetClientInfo()
        {
            // LocalTime carries only the long date in the current culture's format, with no time
            // of day.
            var clientInformation = new clientInfo
            {
                ClientName = applicationInfo.ApplicationName,
                ClientVersion = applicationInfo.ApplicationVersion,
                Company = applicationInfo.CompanyName,
                LocalTime = DateTime.Now.ToLongDateString()
            };

            return clientInformation;
        }

        /// <summary>
        /// Upload the crash files of a directory, using the upload URLs returned by the crash file server.
        /// </summary>
        /// <param name="path">Full path to crash file directory.</param>
        /// <param name="filters">Crash file filters</param>
        private void UploadCrashFilesFromDirectory(string path, params string[] filters)
        {
            // Files for every filter go into one list in filter order, so two .bin files and one
            // .xf file give three entries with the .bin files first; the list index is what pairs
            // each file with a URL later.
            var files = new List<string>();

            foreach (var filter in filters)
            {
                files.AddRange(systemHelper.GetFiles(path, filter));
            }

            // A folder with no matching files makes no server call and is left in place.
            if (files.Count <= 0)
            {
                return;
            }

            // Only the folder name, not the full path, is sent, because GetDeviceInfo parses it
            // into product, variant, software and IMEI.
            IList<string> uploadUrlList = GetUploadUrlListFromCrashFileServer(files.Count, Path.GetFileName(path));

            // An empty list is what the URL lookup returns on any failure; since files.Count is
            // positive here, the next check also returns, so nothing is uploaded or deleted.
            if (uploadUrlList.Count == 0)
            {
                Tracer<CrashFilesUpload>.WriteError("Unable to get URL server.");
            }

            // URLs are matched to files by position, so any count difference aborts the whole
            // folder: three files and two URLs upload nothing.
            if (uploadUrlList.Count != files.Count)
            {
                Tracer<CrashFilesUpload>.WriteWarning("Upload URL count returned by the server is different than crash file count.");
                return;
            }

            // Start to upload crash files from the list based on upload url
            for (var i = 0; i < files.Count; i++)
            {
                var fileName = Path.GetFileName(files[i]);
                // A failed upload is logged inside UploadCrashFile, and the loop goes on with the
                // next file.
                UploadCrashFile(fileName, files[i], uploadUrlList[i]);
            }

            // Directory.Delete is not recursive and throws while any file remains, such as a file
            // whose upload failed or one matching neither filter. In that case the folder stays
            // for a later run and the error is only logged.
            try
            {
                systemHelper.DeleteDirectory(path);
            }
            catch (Exception ex)
            {
                Tracer<CrashFilesUpload>.WriteWarning(ex);
            }
        }

        /// <summary>
        /// Upload crash file to the server.
        /// </summary>
        /// <param name="fileName">File base name</param>
        /// <param name="fullName">Full path with file name</param>
        /// <param name="serverUrl">Crash file upload server URL</param>
        private void UploadCrashFile(string fileName, string fullName, string serverUrl)
        {
            // The whole file and its multipart framing are built in memory before the request is
            // opened; this call is outside the try, so a file read error is not caught here.
            MemoryStream data = PrepareData(fileName, fullName);

            try
            {
                Tracer<CrashFilesUpload>.WriteInformation("Start uploading the crash file {0}, size ({2}), to the server: {1}", fileName, serverUrl, data.Length);
                // The proxy is resolved again for each file from the current selection, so a
                // setting changed during a run applies to the next file.
                var proxy = ConvertToWebProxy(selectedProxy.Proxy);
                Tracer<CrashFilesUpload>.WriteInformation("Proxy server for crash file Uri {0} : ", proxy != null ? proxy.GetProxy(new Uri(serverUrl)).ToString() : "(no proxy)");
                // The boundary named in the content type must equal the AaB03x marker written by
                // PrepareData. The length given here must equal the bytes that
                // SendDataUsingHttpWebRequest writes.
                systemHelper.CreateHttpRequest(serverUrl, "POST", "multipart/form-data; boundary=AaB03x", data.Length, proxy);
                // The order matters because the helper stores the request made by
                // CreateHttpRequest, and the send and response calls both use it.
                systemHelper.SendDataUsingHttpWebRequest(data);

                // Check whether file is successfully uploaded
                using (var httpResponse = systemHelper.GetHttpWebRequestResponse())
                {
                    // HttpWebRequest throws WebException for error statuses, so this branch sees
                    // other non-error codes such as 201; only exactly 200 counts as uploaded.
                    if (httpResponse.StatusCode != HttpStatusCode.OK)
                    {
                        Tracer<CrashFilesUpload>.WriteWarning("Upload of crash file '" + fileName + "' failed.");
                        return;
                    }
                }

                Tracer<CrashFilesUpload>.WriteInformation("Upload of crash file '" + fileName + "' succeded.");
                // The file is deleted only after a 200 response, so failed files stay on disk,
                // which also makes the later folder deletion fail.
                systemHelper.DeleteFile(fullName);
            }
            catch (WebException ex)
            {
                // Network errors and HTTP error statuses end here; the file is kept and the caller
                // moves on to the next file.
                Tracer<CrashFilesUpload>.WriteWarning(ex);
            }
        }

        /// <summary>
        /// Get the list of upload URLs from the crash file server.
        /// </summary>
        /// <param name="crashFilesCount">Number of crash files to be uploaded</param>
        /// <param name="deviceInfo">Device information which is used to get the product name</param>
        /// <returns>List of URLs for crash file uploads available on the server</returns>
        private List<string> GetUploadUrlListFromCrashFileServer(int crashFilesCount, string deviceInfo)
        {
            var uploadUrlList = new List<string>();

            try
            {
                Tracer<CrashFilesUpload>.WriteInformation("Getting client info.");
                clientInfo clientInfo = GetClientInfo();
                Tracer<CrashFilesUpload>.WriteInformation("Getting device info.");
                // Throws InvalidOperationException for a folder name with fewer than four parts;
                // the catch below turns that into an empty list.
                deviceInfo device = GetDeviceInfo(crashFilesCount, deviceInfo);
                Tracer<CrashFilesUpload>.WriteInformation("Getting crash file server Url.");

                // The object initializer replaces the generated placeholder address with the
                // configured server URL before any call is made.
                using (var ws = new CrashFileService
                {
                    Url = crashFileServerUrl
                })
                {
                    ws.Proxy = ConvertToWebProxy(selectedProxy.Proxy);
                    // A synchronous SOAP call; the reply is an encoded array whose items arrive as
                    // raw XML elements.
                    stringArray urlList = ws.crashUpload(clientInfo, device);
                    // Each element's inner text is taken as one URL, in reply order, and that
                    // order is what pairs URLs with files.
                    uploadUrlList.AddRange(urlList.Any.Select(item => item.InnerText));
                }
            }
            catch (Exception ex)
            {
                // Any failure in this method, whether service, network, parsing or proxy, becomes
                // an empty list, which the caller treats as having no URLs.
                Tracer<CrashFilesUpload>.WriteWarning(ex, "Unable to get Upload Url List");
                return new List<string>();
            }

            return uploadUrlList;
        }

        /// <summary>Get the device information.</summary>
        /// <param name="crashFileCount">Crash file count.</param>
        /// <param name="deviceInfo">The device information.</param>
        /// <returns>The device information.</returns>
        /// <exception cref="InvalidOperationException">Thrown when the device data is unknown.</exception>
        private deviceInfo GetDeviceInfo(int crashFileCount, string deviceInfo)
        {
            var deviceInformation = new deviceInfo();

            // Format: <productName>_<variant>_<softwareVersion>_<imei>
            string[] tokens = deviceInfo.Split('_');
            // A name like "A_B_C_D" yields TypeDesignator A, Variant B, SW C and Imei D; parts
            // after the fourth are ignored.
            if (tokens.Length < 4)
            {
                throw new InvalidOperationException("Device data unknown.");
            }

            deviceInformation.TypeDesignator = tokens[0];
            deviceInformation.Imei = tokens[3];
            // NbCrashes tells the server how many URLs to return, and the caller rejects any other
            // count.
            deviceInformation.NbCrashes = crashFileCount;
            // LanguagePack is always sent empty.
            deviceInformation.LanguagePack = string.Empty;
            deviceInformation.SW = tokens[2];
            deviceInformation.Variant = tokens[1];
            return deviceInformation;
        }

        /// <summary>Prepare crash file for upload</summary>
        /// <param name="fileName">File base name</param>
        /// <param name="fullName">Full path including the file name</param>        
        /// <returns>The multipart request body.</returns>
        private MemoryStream PrepareData(string fileName, string fullName)
        {
            // Builds two form parts, each introduced by --AaB03x. The first is a text field named
            // crashfile with the value "0", and the second is the file content under the same
            // field name with the given file name.
            var data = new MemoryStream();

            byte[] buffer = Encoding.UTF8.GetBytes("--AaB03x\r\n");
            data.Write(buffer, 0, buffer.Length);
            buffer = Encoding.UTF8.GetBytes("content-disposition: ");
            data.Write(buffer, 0, buffer.Length);
            buffer = Encoding.UTF8.GetBytes("form-data; name=\"crashfile\"\r\n");
            data.Write(buffer, 0, buffer.Length);
            // The blank line ends the part headers; the value "0" follows it.
            buffer = Encoding.UTF8.GetBytes("\r\n");
            data.Write(buffer, 0, buffer.Length);
            buffer = Encoding.UTF8.GetBytes("0\r\n");
            data.Write(buffer, 0, buffer.Length);

            buffer = Encoding.UTF8.GetBytes("--AaB03x\r\n");
            data.Write(buffer, 0, buffer.Length);
            buffer = Encoding.UTF8.GetBytes("content-disposition: ");
            data.Write(buffer, 0, buffer.Length);
            buffer = Encoding.UTF8.GetBytes("form-data; name=\"crashfile\"; filename=\"");
            data.Write(buffer, 0, buffer.Length);
            buffer = Encoding.UTF8.GetBytes(fileName);
            data.Write(buffer, 0, buffer.Length);
            buffer = Encoding.UTF8.GetBytes("\"\r\n");
            data.Write(buffer, 0, buffer.Length);

            buffer = Encoding.UTF8.GetBytes("Content-Transfer-Encoding: binary\r\n");
            data.Write(buffer, 0, buffer.Length);
            buffer = Encoding.UTF8.GetBytes("\r\n");
            data.Write(buffer, 0, buffer.Length);
            // The file bytes are copied raw with no encoding, as the Content-Transfer-Encoding
            // header states.
            buffer = systemHelper.ReadAllBytesFromFile(fullName);
            data.Write(buffer, 0, buffer.Length);
            buffer = Encoding.UTF8.GetBytes("\r\n");
            data.Write(buffer, 0, buffer.Length);
            // The closing boundary is written without a trailing CRLF.
            buffer = Encoding.UTF8.GetBytes("--AaB03x--");
            data.Write(buffer, 0, buffer.Length);

            // Returned with Position at the end; SendDataUsingHttpWebRequest resets it before
            // sending.
            return data;
        }

        /// <summary>Converts the given proxy to a <see cref="System.Net.IWebProxy"/> instance.</summary>
        /// <param name="proxy">The selected proxy.</param>
        /// <returns>The proxy converted to <see cref="System.Net.IWebProxy"/>.</returns>
        private IWebProxy ConvertToWebProxy(IProxy proxy)
        {
            // Maps the selected setting to a .NET proxy. The system proxy comes from the provider,
            // and no proxy returns null so requests connect directly. A manual proxy builds a
            // WebProxy, and any other type throws NotSupportedException.
            switch (proxy.ProxyType)
            {
                case ProxyType.System:
                    return DefaultWebProxyProvider();
                case ProxyType.None:
                    return null;
                case ProxyType.Manual:
                    // A ManualProxy type paired with an object of another class throws rather than
                    // falling back to a default.
                    var manualProxy = proxy as ManualProxy;
                    if (manualProxy == null)
                    {
                        throw new InvalidOperationException("Invalid manual proxy");
                    }

                    // Credentials come from the stored user name and password;
                    // UseDefaultCredentials is false so the signed-in account's credentials are
                    // not sent instead.
                    var webProxy = new WebProxy(manualProxy.Address, manualProxy.Port)
                    {
                        UseDefaultCredentials = false,
                        Credentials = new NetworkCredential(manualProxy.UserName, manualProxy.Password)
                    };
                    return webProxy;
                default:
                    throw new NotSupportedException("Proxy type not supported");
            }
        }
    }
}
