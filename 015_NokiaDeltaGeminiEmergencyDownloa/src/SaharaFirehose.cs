/*
 * Stand-in for the Qualcomm emergency download protocols of a Delta Gemini phone: Sahara (sends
 * the Firehose loader to a phone in emergency download mode, USB id 05C6:9008) and Firehose (the
 * loader's XML commands that program, patch and erase the phone's storage). The phone can't be
 * had here: both check the simulated phone of the run (FuseLib.StandInPhone: device = Delta,
 * product.code = 05C6 9008) and read the files they are given, the layout (rawprogram) XML and the
 * images it names, report progress and keep what was sent in the phone's state
 * (delta.firehose = the loader, delta.flashed = the programmed partitions); nothing is written
 * to a phone. They sit in this assembly because EmergencyDownload and its result and progress
 * types do.
 */
namespace Nokia.Delta.Gemini.EmergencyDownload
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    using FuseLib;
    using Nokia.Delta.Connectivity;

    public class SaharaException : Exception
    {
        public SaharaException(string message)
            : base(message)
        {
        }
    }

    public class FirehoseException : Exception
    {
        public FirehoseException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Sends the Firehose loader with the Sahara protocol.</summary>
    public class Sahara : IDisposable
    {
        private Connection connection;

        public Sahara(Connection connection)
        {
            this.connection = connection;
        }

        public void Download(string filePath)
        {
            if (this.connection == null || !StandInPhone.IsConnected || !string.Equals(StandInPhone.Get("device"), "Delta", StringComparison.OrdinalIgnoreCase)
                || !string.Equals(StandInPhone.Get("product.code"), "05C6 9008", StringComparison.OrdinalIgnoreCase))
            {
                throw new SaharaException("No Sahara hello from the device");
            }

            File.ReadAllBytes(filePath);
            StandInPhone.Set("delta.firehose", Path.GetFileName(filePath));
        }

        public void Dispose()
        {
            this.connection = null;
        }
    }

    /// <summary>Programs the phone with the Firehose loader's commands.</summary>
    public class Firehose : IDisposable
    {
        private Connection connection;

        public Firehose(Connection connection)
        {
            this.connection = connection;
        }

        public event EventHandler<EmergencyDownloadProgressEventArgs> Progress;

        public void Initialize()
        {
        }

        public void Nop()
        {
            Loader();
        }

        public void Configure(int ackRawDataEveryNumPackets, bool skipWrite, bool alwaysValidate, bool verbose, int maxDigestTableSizeInBytes, int maxPayloadSizeToTargetInBytes, string targetName, string memoryName)
        {
            Loader();
        }

        /// <summary>Programs each image of the layout XML that is among the files.</summary>
        public DownloadResult Program(List<Tuple<string, string>> files)
        {
            Loader();
            string rawProgramXmlPath = files.Single(file => file.Item1 == "RawProgram").Item2;
            string directory = Path.GetDirectoryName(rawProgramXmlPath);
            List<XElement> programs = XDocument.Load(rawProgramXmlPath).Descendants("program").ToList();
            var flashed = new List<string>();
            int totalBytes = 0;
            Stopwatch watch = Stopwatch.StartNew();
            for (int i = 0; i < programs.Count; i++)
            {
                string fileName = (string)programs[i].Attribute("filename");
                string path = Path.Combine(directory, fileName ?? string.Empty);
                if (string.IsNullOrEmpty(fileName) || !files.Any(file => file.Item2 == path))
                {
                    continue;
                }

                this.OnProgress(new EmergencyDownloadProgressEventArgs(string.Format("Send file: {0}", fileName), 100 * (i + 1) / programs.Count));
                totalBytes += File.ReadAllBytes(path).Length;
                flashed.Add((string)programs[i].Attribute("label"));
            }

            StandInPhone.Set("delta.flashed", string.Join(",", flashed));
            return new DownloadResult { FileCount = programs.Count, TotalBytes = totalBytes, Speed = totalBytes / 1048576d / Math.Max(watch.Elapsed.TotalSeconds, 0.001), TotalTime = watch.Elapsed };
        }

        public void Patch(string filePath)
        {
            Loader();
            XDocument.Load(filePath);
        }

        public void ErasePartition(string filePath, string partitionName)
        {
            Loader();
            if (!XDocument.Load(filePath).Descendants("program").Any(program => (string)program.Attribute("label") == partitionName))
            {
                throw new FirehoseException(string.Format("No program element in xml is labeled \"{0}\" with partition", partitionName));
            }
        }

        public void EraseArea(int startSector, int numPartitionSectors, int sectorSize)
        {
            Loader();
        }

        /// <summary>Restarts the phone: the loader stops running.</summary>
        public void Restart(uint delay)
        {
            Loader();
            StandInPhone.Set("delta.firehose", null);
        }

        public void PowerOff(uint delay)
        {
            this.Restart(delay);
        }

        public void Dispose()
        {
            this.connection = null;
        }

        private void Loader()
        {
            if (this.connection == null || string.IsNullOrEmpty(StandInPhone.Get("delta.firehose")))
            {
                throw new FirehoseException("Firehose loader does not answer");
            }
        }

        private void OnProgress(EmergencyDownloadProgressEventArgs e)
        {
            if (this.Progress != null)
            {
                this.Progress(this, e);
            }
        }
    }
}
