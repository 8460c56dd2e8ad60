// Stands in for the crash file server: its SOAP call crashUpload (client information and device
// information in, one upload address per crash file out) and the multipart uploads sent to those
// addresses. Each received file is kept in <folder>/<type>_<variant>_<software>_<imei>/<file name>.
namespace CrashFileServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Xml.Linq;

    /// <summary>
    /// A small crash file server answering on a loopback address and keeping what it receives in a folder.
    /// </summary>
    public sealed class CrashFileServer : IDisposable
    {
        private const string ServiceNamespace = "http://babel-upload.example";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener listener = new HttpListener();
        private Thread thread;

        /// <summary>
        /// Initializes a new instance of the <see cref="CrashFileServer"/> class.
        /// </summary>
        /// <param name="folder">The folder the received crash files are kept in.</param>
        /// <param name="address">The address to answer on, such as http://127.0.0.1:8086/.</param>
        public CrashFileServer(string folder, string address)
        {
            this.Folder = Path.GetFullPath(folder);
            this.Address = address.EndsWith("/", StringComparison.Ordinal) ? address : address + "/";
            this.listener.Prefixes.Add(this.Address);
        }

        /// <summary>Gets the folder the received crash files are kept in.</summary>
        public string Folder { get; private set; }

        /// <summary>Gets the address the server answers on.</summary>
        public string Address { get; private set; }

        /// <summary>Gets the address of the SOAP service (the application's CrashServer preference).</summary>
        public string ServiceUrl
        {
            get { return this.Address + "crash"; }
        }

        /// <summary>
        /// Starts answering requests.
        /// </summary>
        public void Start()
        {
            Directory.CreateDirectory(this.Folder);
            this.listener.Start();
            this.thread = new Thread(this.Listen) { IsBackground = true, Name = "CrashFileServer" };
            this.thread.Start();
        }

        /// <summary>
        /// Stops answering requests.
        /// </summary>
        public void Dispose()
        {
            if (this.listener.IsListening)
            {
                this.listener.Stop();
            }

            this.listener.Close();
        }

        private void Listen()
        {
            while (this.listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                try
                {
                    string path = context.Request.Url.AbsolutePath.Trim('/');
                    if (path == "crash")
                    {
                        this.HandleCrashUpload(context);
                    }
                    else if (path.StartsWith("upload/", StringComparison.Ordinal))
                    {
                        this.HandleFile(context, Uri.UnescapeDataString(path.Substring("upload/".Length)));
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                }
                catch (Exception exception)
                {
                    Console.Error.WriteLine(exception);
                    context.Response.StatusCode = 500;
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        // crashUpload: answers as many upload addresses as the device information asks for.
        private void HandleCrashUpload(HttpListenerContext context)
        {
            XDocument request;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                request = XDocument.Load(reader);
            }

            Func<string, string> value = name => request.Descendants().Where(e => e.Name.LocalName == name).Select(e => e.Value).FirstOrDefault() ?? string.Empty;
            string device = string.Join("_", value("TypeDesignator"), value("Variant"), value("SW"), value("Imei"));
            int count;
            int.TryParse(value("NbCrashes"), out count);

            XNamespace soap = SoapNamespace;
            XNamespace service = ServiceNamespace;
            var urls = Enumerable.Range(1, count)
                .Select(i => new XElement("item", this.Address + "upload/" + Uri.EscapeDataString(device) + "/" + i));
            var response = new XDocument(
                new XElement(
                    soap + "Envelope",
                    new XAttribute(XNamespace.Xmlns + "soap", SoapNamespace),
                    new XElement(
                        soap + "Body",
                        new XElement(service + "crashUploadResponse", new XElement("crashUploadReturn", urls)))));

            byte[] body = Encoding.UTF8.GetBytes(response.Declaration + response.ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        // An upload: the multipart body's file part is kept under the device's folder.
        private void HandleFile(HttpListenerContext context, string target)
        {
            byte[] body;
            using (var memory = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }

            string device = Path.GetFileName(target.Split('/')[0]);
            string fileName;
            byte[] content;
            if (!TryReadFilePart(context.Request.ContentType, body, out fileName, out content))
            {
                context.Response.StatusCode = 400;
                return;
            }

            string directory = Path.Combine(this.Folder, device);
            Directory.CreateDirectory(directory);
            File.WriteAllBytes(Path.Combine(directory, Path.GetFileName(fileName)), content);
            context.Response.StatusCode = 200;
        }

        private static bool TryReadFilePart(string contentType, byte[] body, out string fileName, out byte[] content)
        {
            fileName = null;
            content = null;
            int index = contentType == null ? -1 : contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (index < 0)
            {
                return false;
            }

            byte[] boundary = Encoding.ASCII.GetBytes("--" + contentType.Substring(index + "boundary=".Length).Trim('"', ' '));
            var starts = new List<int>();
            for (int position = IndexOf(body, boundary, 0); position >= 0; position = IndexOf(body, boundary, position + boundary.Length))
            {
                starts.Add(position);
            }

            for (int i = 0; i + 1 < starts.Count; i++)
            {
                int partStart = starts[i] + boundary.Length + 2;
                int headerEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), partStart);
                if (headerEnd < 0 || headerEnd > starts[i + 1])
                {
                    continue;
                }

                string headers = Encoding.UTF8.GetString(body, partStart, headerEnd - partStart);
                int nameIndex = headers.IndexOf("filename=\"", StringComparison.OrdinalIgnoreCase);
                if (nameIndex < 0)
                {
                    continue;
                }

                nameIndex += "filename=\"".Length;
                fileName = headers.Substring(nameIndex, headers.IndexOf('"', nameIndex) - nameIndex);
                int contentStart = headerEnd + 4;
                int contentEnd = starts[i + 1] - 2;
                content = new byte[Math.Max(0, contentEnd - contentStart)];
                Array.Copy(body, contentStart, content, 0, content.Length);
                return true;
            }

            return false;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int start)
        {
            for (int i = start; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }

                if (j == pattern.Length)
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
