/*
 * Drives a device-side flashing loader over a Connection by sending XML command documents and
 * parsing XML replies that carry ACK or NAK. Configure must run first, because it sets the raw
 * payload chunk size and the acknowledgement interval that every later raw-data transfer relies
 * on. Programming and erasing both send a program command and wait until the reply carries a
 * rawmode attribute. They then stream file bytes or zeros in payload-sized chunks, pausing for an
 * acknowledgement after a set number of packets and after the last one. Every exchange goes
 * through SendAndReceive, which collects received bytes, splits them into separate XML messages
 * and decides the outcome, with any NAK winning. Progress is raised as events with a message and a
 * percentage.
 */
using Nokia.Delta.Connectivity;
using Nokia.Delta.Diagnostics;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace Nokia.Delta.Lyra.EmergencyDownload
{
    /// <summary>
    /// Keeps one connection and the limits learned from Configure; each command and its reply run
    /// strictly one after another over that connection.
    /// </summary>
    internal class Firehose : IDisposable
    {
        /// <summary>
        /// Connection that all commands and raw data go through; set only by the constructor that
        /// takes it and cleared by Dispose.
        /// </summary>
        private Connection connection;
        /// <summary>
        /// Largest XML document size the target reports in its configure reply; 2048 after
        /// Initialize until Configure overwrites it.
        /// </summary>
        private int maxXmlSizeInBytes;
        /// <summary>
        /// Size of each raw data chunk sent after the target enters raw mode, and also the length
        /// of the transfer buffers, so Configure must set it before any programming or erase.
        /// </summary>
        private int maxPayloadSizeToTargetInBytes;
        /// <summary>
        /// Number of raw packets after which an acknowledgement is awaited; -1 or any other value
        /// below 1 means waiting only after the last packet, because the packet counter is at least
        /// 1 whenever it is compared.
        /// </summary>
        private int ackAfterNumPacket;

        public event EventHandler<EmergencyDownloadProgressEventArgs> Progress;

        /// <summary>
        /// Stores the given connection for all later commands, as given and without a null check.
        /// </summary>
        public Firehose(Connection communidation)
        {
            this.connection = communidation;
        }

        /// <summary>
        /// Leaves the connection unset; no member shown assigns it later.
        /// </summary>
        public Firehose()
        {
        }

        /// <summary>
        /// Sets the fallback XML size limit; Configure replaces it with the value the target
        /// reports.
        /// </summary>
        public void Initialize()
        {
            Tracer<Firehose>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            this.maxXmlSizeInBytes = 2048;
        }

        /// <summary>
        /// Standard dispose pattern: runs the cleanup and tells the garbage collector no finalizer
        /// work remains.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only drops the reference to the connection; the Connection object itself is not disposed
        /// here, so whoever created it stays responsible for it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Cleanup
            if (disposing)
            {
                this.connection = null;
            }
        }

        /// <summary>
        /// Sends the configure command with the given options and records the requested payload
        /// size and ack interval. On NAK the target may name the payload size it does support; that
        /// value is stored and the configure is sent again with it. Configuration ends successfully
        /// only when a reply carries MaxXMLSizeInBytes.
        /// </summary>
        public void Configure(
            int ackRawDataEveryNumPackets,
            bool skipWrite,
            bool alwaysValidate,
            bool verbose,
            int maxDigestTableSizeInBytes,
            int maxPayloadSizeToTargetInBytes,
            string targetName,
            string memoryName)
        {
            Tracer<Firehose>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            XElement fhConfigure = new XElement(
                "configure",
                new XAttribute("AckRawDataEveryNumPackets", ackRawDataEveryNumPackets),
                new XAttribute("SkipWrite", skipWrite),
                new XAttribute("AlwaysValidate", alwaysValidate),
                new XAttribute("Verbose", verbose),
                new XAttribute("MaxDigestTableSizeInBytes", maxDigestTableSizeInBytes),
                new XAttribute("MaxPayloadSizeToTargetInBytes", maxPayloadSizeToTargetInBytes),
                new XAttribute("TargetName", targetName),
                new XAttribute("MemoryName", memoryName));

            // A non-positive ack interval or digest table size is left out of the command rather
            // than sent, while the field below still keeps the value given.
            if (ackRawDataEveryNumPackets < 1)
            {
                fhConfigure.Attribute("AckRawDataEveryNumPackets").Remove();
            }

            if (maxDigestTableSizeInBytes < 1)
            {
                fhConfigure.Attribute("MaxDigestTableSizeInBytes").Remove();
            }

            // The command is wrapped in a data root element after an XML declaration, the framing
            // every command from this class uses.
            string xmlData = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><data>{0}</data>", fhConfigure);
            Tracer<Firehose>.WriteVerbose("Sending configuration to target", xmlData);
            
            List<byte> toSend =
                new List<byte>(Encoding.UTF8.GetBytes(xmlData));

            List<string> responses = new List<string>();

            // Stored before the reply is read; a NAK with a corrected size overwrites the payload
            // size again below.
            this.maxPayloadSizeToTargetInBytes = maxPayloadSizeToTargetInBytes;
            this.ackAfterNumPacket = ackRawDataEveryNumPackets;

            ResponseValue value = SendAndReceive(toSend, ref responses);

            // NAK here is recoverable only when the reply names a supported payload size; for
            // example, asking for 1048576 and getting MaxPayloadSizeToTargetInBytesSupported of
            // 16384 stores 16384 and resends.
            if (value == ResponseValue.Nak)
            {
                int payloadSizeSupported = 0;

                if (GetAttributeValueFromResponse(responses, "MaxPayloadSizeToTargetInBytesSupported", ref payloadSizeSupported))
                {
                    Tracer<Firehose>.WriteInformation("Target supports payload size: {0} bytes", payloadSizeSupported);
                    this.maxPayloadSizeToTargetInBytes = payloadSizeSupported;

                    // Resend configuration.
                    Configure(ackRawDataEveryNumPackets, skipWrite, alwaysValidate, verbose, maxDigestTableSizeInBytes, this.maxPayloadSizeToTargetInBytes, targetName, memoryName);
                    return;
                }
                else
                {
                    throw new FirehoseException("Target responded NAK and did not provide correction parameters");
                }

            }

            // The XML size limit is read from the replies collected above; a reply without it ends
            // configuration with an exception.
            int maxXmlSize = 0;
            if (GetAttributeValueFromResponse(responses, "MaxXMLSizeInBytes", ref maxXmlSize))
            {
                Tracer<Firehose>.WriteInformation("Target supports maximum xml size bytes: {0} bytes", maxXmlSize);
                this.maxXmlSizeInBytes = maxXmlSize;
                return;
            }
            else
            {
                throw new FirehoseException("Target did not provide maximum xml size");
            }
        }

        /// <summary>
        /// Overwrites with zeros every program element in the layout file whose label equals
        /// partitionName, one after another. Each element gets an equal slice of the progress range
        /// using integer division; with four matches the slices are 0-25, 25-50, 50-75 and 75-100.
        /// </summary>
        public void ErasePartition(string filePath, string partitionName)
        {
            Tracer<Firehose>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            if (string.IsNullOrEmpty(filePath))
            {
                throw new FirehoseException("No program xml was given");
            }

            XDocument xDocument = XDocument.Load(filePath);

            if (xDocument == null)
            {
                throw new FirehoseException(string.Format("Failed to load xml: {0}", filePath));
            }

            // Deferred query: each Any, Count and ElementAt call below runs it again over the
            // loaded document.
            IEnumerable<XElement> programs =
                from el in xDocument.Elements("data").Descendants("program")
                where el.Attribute("label").Value == partitionName
                select el;

            if (!programs.Any())
            {
                throw new FirehoseException(string.Format("No program element in xml is labeled \"{0}\" with partition", partitionName));
            }

            // ProgressInformation is a struct, so ProgramWithZeros works on its own copy;
            // BasePercent and MaxPercent are advanced here before each call.
            ProgressInformation progress = new ProgressInformation();
            progress.MaxPercent = 0;
            OnProgress(new EmergencyDownloadProgressEventArgs(string.Format("Erase {0} partition", partitionName), progress.BasePercent));

            for (int i = 0; i < programs.Count(); i++)
            {
                XElement element = programs.ElementAt(i);
                progress.BasePercent = progress.MaxPercent;
                progress.MaxPercent += 100 / programs.Count();
                // The whole element is sent, so the erased range is the full num_partition_sectors
                // from the layout file, not shortened the way programming shortens it.
                ProgramWithZeros(element.ToString(), progress);
            }

            OnProgress(new EmergencyDownloadProgressEventArgs("Erase completed", progress.MaxPercent));
        }

        /// <summary>
        /// Sends a single erase command for storage drive 0 and waits for one reply; no raw data
        /// follows, so progress is reported only at 0 and 100 percent.
        /// </summary>
        public void EraseAll()
        {
            Tracer<Firehose>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            OnProgress(new EmergencyDownloadProgressEventArgs("Erase started", 0));

            XElement element = new XElement("erase", new XAttribute("StorageDrive", 0));

            string fullCommand = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><data>{0}</data>", element.ToString());
            Stopwatch watcher = new Stopwatch();
            watcher.Start();
            List<string> responses = new List<string>();

            ResponseValue responseValue = SendAndReceive(Encoding.UTF8.GetBytes(fullCommand), ref responses);
            if (responseValue == ResponseValue.Nak)
            {
                throw new FirehoseException("Device responded NAK to erase command");
            }

            watcher.Stop();

            Tracer<Firehose>.WriteInformation("Erasing finished in {0} seconds", watcher.Elapsed.TotalSeconds);

            OnProgress(new EmergencyDownloadProgressEventArgs("Erase completed", 100));
        }

        /// <summary>
        /// Zeros numPartitionSectors sectors starting at startSector on physical partition 0. The
        /// element needs no label or filename, since ProgramWithZeros reads only the sector
        /// attributes and sends the element as it is. For example, 1024 sectors of 512 bytes sends
        /// 524288 zero bytes.
        /// </summary>
        public void EraseArea(int startSector, int numPartitionSectors, int sectorSize)
        {
            Tracer<Firehose>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            XElement element = new XElement("program",
                new XAttribute("SECTOR_SIZE_IN_BYTES", sectorSize),
                new XAttribute("physical_partition_number", 0),
                new XAttribute("num_partition_sectors", numPartitionSectors),
                new XAttribute("start_sector", startSector));

            ProgressInformation progress = new ProgressInformation();
            progress.MaxPercent = 100;
            progress.BasePercent = 0;

            ProgramWithZeros(element.ToString(), progress);
        }

        /// <summary>
        /// Writes the in-memory data into the single program element labelled partitionName in the
        /// layout file. More than one match is rejected, so the loop below runs exactly once and
        /// the result reports one file.
        /// </summary>
        public DownloadResult Program(string partitionName, string filePath, System.Collections.Generic.IEnumerable<byte> data)
        {
            Tracer<Firehose>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            if (string.IsNullOrEmpty(filePath))
            {
                throw new FirehoseException("No program xml was given");
            }

            XDocument xDocument = XDocument.Load(filePath);

            if (xDocument == null)
            {
                throw new FirehoseException(string.Format("Failed to load xml: {0}", filePath));
            }

            IEnumerable<XElement> programs =
                from el in xDocument.Elements("data").Descendants("program")
                where el.Attribute("label").Value == partitionName
                select el;

            if (!programs.Any())
            {
                throw new FirehoseException(string.Format("No program element in xml is labeled \"{0}\" with partition", partitionName));
            }

            if (programs.Count() > 1)
            {
                throw new FirehoseException(string.Format("There are more than one program element in xml with label \"{0}\"", partitionName));
            }

            OnProgress(new EmergencyDownloadProgressEventArgs(string.Format("Download {0} partition", partitionName), 0));
            long totalBytes = 0;
            System.Diagnostics.Stopwatch watcherTotal = new Stopwatch();
            watcherTotal.Start();

            for (int i = 0; i < programs.Count(); i++)
            {
                XElement element = programs.ElementAt(i);

                // The data is copied to an array and read through a memory stream so
                // ProgramFromStream can check its length and read it like a file;
                // ProgramFromStream disposes the reader at its end.
                BinaryReader reader =
                    new BinaryReader(new MemoryStream(data.ToArray()));

                ProgramFromStream(reader, element, ref totalBytes);
            }

            watcherTotal.Stop();
            // Speed is megabytes per second with a megabyte taken as 1048576 bytes; for example
            // 10485760 bytes in 2 s gives 5.000.
            Tracer<Firehose>.WriteInformation("Total sent {0} kbytes of data in {1:0.000} s. Speed: {2:0.000} MB/s", totalBytes / 1024d, watcherTotal.Elapsed.TotalSeconds, (totalBytes / 1048576d) / watcherTotal.Elapsed.TotalSeconds);

            OnProgress(new EmergencyDownloadProgressEventArgs("Download completed", 100));
            return new DownloadResult
            {
                FileCount = 1,
                Speed = (totalBytes/ 1048576d) / watcherTotal.Elapsed.TotalSeconds,
                TotalBytes = totalBytes,
                TotalTime = watcherTotal.Elapsed
            };
        }

        /// <summary>
        /// Writes every image listed in files into the partitions described by the rawprogram
        /// layout. Each tuple pairs a kind with a path; exactly one must be of kind RawProgram, and
        /// Firehose and Patch entries are not treated as images. Program elements are sent in
        /// layout order, and only those whose file appears in the list are written.
        /// </summary>
        public DownloadResult Program(System.Collections.Generic.List<Tuple<string, string>> files)
        {
            Tracer<Firehose>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            if (!files.Any())
            {
                throw new FirehoseException("No files were fiven");
            }

            // Single throws when there is no RawProgram entry or more than one.
            string rawProgramXmlPath = files.Single(file => file.Item1 == "RawProgram").Item2;

            XDocument xDocument = XDocument.Load(rawProgramXmlPath);

            if (xDocument == null)
            {
                throw new FirehoseException(string.Format("Failed to load xml: {0}", rawProgramXmlPath));
            }

            // Image paths are matched by joining this directory, a backslash and each element's
            // filename, so images must sit beside the layout file and be listed with that path.
            string directory = Path.GetDirectoryName(rawProgramXmlPath);
            List<XElement> programs = new List<XElement>(xDocument.Descendants("program"));

            // Check that all the given files have proper program elements in corresponding program xml
            IEnumerable<Tuple<string, string>> imageFiles = files.Where(file => file.Item1 != "RawProgram" && file.Item1 != "Firehose" && file.Item1 != "Patch");
            // Every listed image must be named by some program element, compared by file name
            // only, so an unknown image fails before any data is written.
            foreach (Tuple<string, string> file in imageFiles)
            {
                string filename = file.Item2;
                if (!programs.Any(j => j.Attribute("filename").Value == Path.GetFileName(filename)))
                {
                    throw new FirehoseException(string.Format("RawProgram {0} is faulty. It doesn't contain image named {1}", rawProgramXmlPath, filename));
                }
            }

            long totalBytes = 0;
            Stopwatch watcherTotal = new Stopwatch();
            watcherTotal.Start();

            for (int i = 0; i < programs.Count; i++)
            {
                XElement element = programs[i];
                // Progress counts all program elements, skipped ones included; with 8 elements the
                // third reports 100 * 3 / 8 = 37.5, truncated to 37.
                int percent = (int)(100 * (i + 1) / (double)programs.Count);
                string fileName = element.Attribute("filename").Value;

                if (string.IsNullOrEmpty(fileName))
                {
                    Tracer<Firehose>.WriteInformation("No filename specified in: {0}", element);
                    continue;
                }

                // The comparison is an exact, case-sensitive string match on the full path.
                if (!files.Any(fi => fi.Item2 == directory + "\\" + fileName))
                {
                    Tracer<Firehose>.WriteInformation("Skip {0} as this is not needed", fileName);
                    continue;
                }

                Tracer<Firehose>.WriteInformation("Use file: {0}", directory + "\\" + fileName);

                OnProgress(new EmergencyDownloadProgressEventArgs(string.Format("Send file: {0}", fileName), percent));

                using (BinaryReader reader = new BinaryReader(File.OpenRead(directory + "\\" + fileName)))
                {
                    ProgramFromStream(reader, element, ref totalBytes);
                }
            }

            watcherTotal.Stop();
            Tracer<Firehose>.WriteInformation("Total sent {0} kbytes of data in {1:0.000} s. Speed: {2:0.000} MB/s", totalBytes / 1024d, watcherTotal.Elapsed.TotalSeconds, (totalBytes / 1048576d) / watcherTotal.Elapsed.TotalSeconds);

            // FileCount is the number of program elements in the layout, skipped ones included.
            return new DownloadResult
            {
                FileCount = programs.Count,
                Speed = (totalBytes / 1048576d) / watcherTotal.Elapsed.TotalSeconds,
                TotalBytes = totalBytes,
                TotalTime = watcherTotal.Elapsed
            };
        }

        /// <summary>
        /// Sends each patch element of the given XML whose filename is DISK as its own command,
        /// stopping at the first NAK. Other patches are skipped but still count toward the
        /// percentage: with four patches the second reports 50.
        /// </summary>
        public void Patch(string filePath)
        {
            Tracer<Firehose>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            Tracer<Firehose>.WriteInformation("Send patch information to device");

            if (string.IsNullOrEmpty(filePath))
            {
                throw new FirehoseException("No program xml was given");
            }

            XDocument xDocument = XDocument.Load(filePath);

            if (xDocument == null)
            {
                throw new FirehoseException(string.Format("Failed to load xml: {0}", filePath));
            }

            List<XElement> patches = new List<XElement>(xDocument.Descendants("patch"));

            for (int i = 0; i < patches.Count; i++)
            {
                XElement element = patches[i];
                int percent = (int)(100 * (i + 1) / (double)patches.Count);

                if (element.Attribute("filename").Value != "DISK")
                {
                    // Only patches that are related to disk are supported.
                    continue;
                }

                OnProgress(new EmergencyDownloadProgressEventArgs(string.Format("Send patch: {0}", element.Attribute("what")), percent));

                // The patch element is sent unchanged, so the target receives the attributes
                // exactly as they appear in the file.
                string fullCommand = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><data>{0}</data>", element.ToString());

                List<string> responses = new List<string>();

                ResponseValue responseValue = SendAndReceive(Encoding.UTF8.GetBytes(fullCommand), ref responses);
                if (responseValue == ResponseValue.Nak)
                {
                    throw new FirehoseException("Device responded NAK to program command");
                }
            }

            Tracer<Firehose>.WriteInformation("Patch information sent");
        }

        /// <summary>
        /// Asks the target to reset; a delay of 0 leaves out DelayInSeconds, otherwise the delay is
        /// passed in seconds.
        /// </summary>
        public void Restart(uint delay)
        {
            Tracer<Firehose>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            Tracer<Firehose>.WriteInformation("Send restart with delay {0} s", delay);

            XElement element = new XElement("power", new XAttribute("value", "reset"));
            if (delay != 0)
            {
                element.Add(new XAttribute("DelayInSeconds", delay));
            }

            string fullCommand = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><data>{0}</data>", element.ToString());

            List<string> responses = new List<string>();

            ResponseValue responseValue = SendAndReceive(Encoding.UTF8.GetBytes(fullCommand), ref responses);
            if (responseValue == ResponseValue.Nak)
            {
                throw new FirehoseException("Device responded NAK to power command");
            }

            Tracer<Firehose>.WriteInformation("Restart sent");
        }

        /// <summary>
        /// Sends a ping command and only checks that the reply is not NAK, which shows whether the
        /// loader answers at all.
        /// </summary>
        public void Nop()
        {
            Tracer<Firehose>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            Tracer<Firehose>.WriteInformation("Send nop");

            string fullCommand = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><data><nop value=\"ping\" /></data>";

            List<string> responses = new List<string>();

            ResponseValue responseValue = SendAndReceive(Encoding.UTF8.GetBytes(fullCommand), ref responses);
            if (responseValue == ResponseValue.Nak)
            {
                throw new FirehoseException("Device responded NAK to program command");
            }

            Tracer<Firehose>.WriteInformation("NOP sent");
        }

        /// <summary>
        /// Writes one image from reader into the region given by the program element. The element's
        /// sector count is first shrunk to fit the file, so the target expects exactly as many
        /// bytes as are then streamed. The reader is disposed at the end and before each exception
        /// this method throws itself.
        /// </summary>
        private void ProgramFromStream(BinaryReader reader, XElement element, ref long totalBytes)
        {
            #region Read element attributes

            string filename = element.Attribute("filename").Value;
            string label = element.Attribute("label").Value;

            string attributeValue = element.Attribute("SECTOR_SIZE_IN_BYTES").Value;
            if (string.IsNullOrEmpty(attributeValue))
            {
                reader.Dispose();
                throw new FirehoseException(string.Format("Sector size was not specified in element: {0}", element));
            }

            int sectorSizeInBytes = Convert.ToInt32(attributeValue);

            attributeValue = element.Attribute("num_partition_sectors").Value;
            if (string.IsNullOrEmpty(attributeValue))
            {
                reader.Dispose();
                throw new FirehoseException(string.Format("Number of sectors was not specified in element: {0}", element));
            }

            long numPartitionSectors = Convert.ToInt64(attributeValue);

            #endregion

            #region Check size

            // Partition capacity in bytes; a file larger than this is rejected.
            long fileSizeInBytes = numPartitionSectors * sectorSizeInBytes;
            if (fileSizeInBytes < reader.BaseStream.Length)
            {
                long actualFileSize = reader.BaseStream.Length;

                reader.Dispose();
                throw new FirehoseException(string.Format("Given file {0} labeled {1} is bigger than partition specification in rawprogram file. File size {2}, partition size {3}",
                    filename,
                    label,
                    actualFileSize,
                    fileSizeInBytes));
            }

            // A smaller file shrinks the element to the sectors the file needs, rounded up: 1000
            // bytes with 512-byte sectors is 1 full sector plus 488 bytes, so 2 sectors and 1024
            // bytes to send.
            if (fileSizeInBytes > reader.BaseStream.Length)
            {
                long numSectors = reader.BaseStream.Length / sectorSizeInBytes;
                if ((reader.BaseStream.Length % sectorSizeInBytes) > 0)
                {
                    numSectors++;
                }

                // Changes the element in the loaded document in memory, so the command below
                // carries the new count.
                element.Attribute("num_partition_sectors").Value = numSectors.ToString();
                Tracer<Firehose>.WriteInformation("Modified \"num_partition_sectors\" attribute from {0} to {1}", numPartitionSectors, numSectors);

                // Recalculate size
                fileSizeInBytes = numSectors * sectorSizeInBytes;
            }

            // Adds the rounded-up byte count, padding included, to the caller's running total.
            totalBytes += fileSizeInBytes;

            #endregion

            string fullCommand = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><data>{0}</data>", element);

            Stopwatch watcher = new Stopwatch();
            watcher.Start();
            List<string> responses = new List<string>();

            ResponseValue responseValue = SendAndReceive(Encoding.UTF8.GetBytes(fullCommand), ref responses);
            if (responseValue == ResponseValue.Nak)
            {
                reader.Dispose();
                throw new FirehoseException("Device responded NAK to program command");
            }

            string rawMode = string.Empty;
            // The target signals it is ready for raw bytes with a rawmode attribute on its
            // response; the attribute's value is not inspected.
            if (!GetAttributeValueFromResponse(responses, "rawmode", ref rawMode))
            {
                reader.Dispose();
                throw new FirehoseException("Device did not go into rawmode");
            }

            long sentBytes = 0;
            // One buffer is reused for every chunk, so buffer length and chunk length both come
            // from the payload size.
            byte[] data = new byte[this.maxPayloadSizeToTargetInBytes];
            int packetNumber = 0;

            while (sentBytes < fileSizeInBytes)
            {
                // The chunk is the payload size, or whatever remains for the last chunk.
                int sizeToSend = maxPayloadSizeToTargetInBytes;
                if ((fileSizeInBytes - sentBytes) < maxPayloadSizeToTargetInBytes)
                {
                    sizeToSend = (int)(fileSizeInBytes - sentBytes);
                }

                // Reads only while file bytes remain and never past the stream end; the gap up to
                // the rounded-up size is padded below.
                if (sentBytes < reader.BaseStream.Length)
                {
                    if (sizeToSend > (reader.BaseStream.Length - sentBytes))
                    {
                        sizeToSend = (int)(reader.BaseStream.Length - sentBytes);
                    }

                    // Any short read aborts the transfer.
                    int readData = reader.Read(data, 0, sizeToSend);
                    if (readData != sizeToSend)
                    {
                        reader.Dispose();
                        throw new FirehoseException(String.Format("Failed to read required bytes from file. Sent {0} of {1} bytes", sentBytes, fileSizeInBytes));
                    }

                    // After the read a full chunk is set back to the payload size; for the last
                    // chunk the bytes after the file end are zeroed up to the rounded-up size.
                    // Continuing the 1000-byte example with a 4096-byte payload, 1000 bytes are
                    // read, positions 1000 to 1023 are set to 0 and 1024 bytes are sent.
                    if ((fileSizeInBytes - sentBytes) > maxPayloadSizeToTargetInBytes)
                    {
                        sizeToSend = maxPayloadSizeToTargetInBytes;
                    }
                    else if ((fileSizeInBytes - sentBytes) <= maxPayloadSizeToTargetInBytes)
                    {
                        // Fill in zeros to the end of the file.
                        while (sizeToSend < (fileSizeInBytes - sentBytes))
                        {
                            data[sizeToSend++] = 0;
                        }
                    }
                }

                Tracer<Firehose>.WriteVerbose("Send {0} bytes of data", sizeToSend);
                this.connection.Send(data, (uint)sizeToSend);

                sentBytes += sizeToSend;
                packetNumber++;

                // A reply is awaited after every ackAfterNumPacket packets and after the final
                // one; with an interval of 4 and 10 packets, replies are awaited after packets 4,
                // 8 and 10.
                if (((this.ackAfterNumPacket != -1) && (this.ackAfterNumPacket == packetNumber)) || sentBytes == fileSizeInBytes)
                {
                    Tracer<Firehose>.WriteInformation("Waiting ACK or NAK");
                    responses.Clear();
                    // An empty list means nothing is sent, so SendAndReceive only waits for the
                    // reply.
                    responseValue = SendAndReceive(new List<byte>(), ref responses);
                    if (responseValue == ResponseValue.Nak)
                    {
                        reader.Dispose();
                        throw new FirehoseException("Device responded NAK after raw data transfer");
                    }

                    // The counter restarts so the next wait comes a full interval later.
                    packetNumber = 0;
                }
            }

            watcher.Stop();

            Tracer<Firehose>.WriteInformation("Sent image {0} with label {1}: {2} bytes of data in {3:0.000} ms. Speed: {4:0.000} MB/s", filename, label, fileSizeInBytes, watcher.Elapsed.TotalMilliseconds, (fileSizeInBytes / 1048576d) / watcher.Elapsed.TotalSeconds);

            reader.Dispose();
        }

        /// <summary>
        /// Sends a program command and then streams zeros for its full sector count, which is how
        /// erasing is done. Sector size times count is computed in int, so the product must fit in
        /// an int.
        /// </summary>
        private void ProgramWithZeros(string command, ProgressInformation progress)
        {
            XElement element = XElement.Parse(command);

            int sectorSizeInBytes = Convert.ToInt32(element.Attribute("SECTOR_SIZE_IN_BYTES").Value);
            int numPartitionSectors = Convert.ToInt32(element.Attribute("num_partition_sectors").Value);

            Tracer<Firehose>.WriteInformation("Erase data by overwriting with zeros. Starting from sector {0}, number of sectors {1}, sector size {2} bytes", element.Attribute("start_sector").Value, numPartitionSectors, sectorSizeInBytes);

            int fileSizeInBytes = sectorSizeInBytes * numPartitionSectors;
            int totalSizeInBytes = fileSizeInBytes;
            Stopwatch watcher = new Stopwatch();
            watcher.Start();

            string fullCommand = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><data>{0}</data>", command);

            List<string> responses = new List<string>();
            string rawMode = string.Empty;

            ResponseValue responseValue = SendAndReceive(Encoding.UTF8.GetBytes(fullCommand), ref responses);
            if (responseValue == ResponseValue.Nak)
            {
                throw new FirehoseException("Device responded NAK to program command");
            }

            if (!GetAttributeValueFromResponse(responses, "rawmode", ref rawMode))
            {
                throw new FirehoseException("Device did not go into rawmode");
            }

            // A single zero-filled buffer serves every chunk, because the content never changes.
            byte[] data = Enumerable.Repeat((byte)0, this.maxPayloadSizeToTargetInBytes).ToArray();
            int packetNumber = 0;

            int progressPercent = 0;

            while (fileSizeInBytes > 0)
            {
                int sizeToSend = maxPayloadSizeToTargetInBytes;
                if (fileSizeInBytes < maxPayloadSizeToTargetInBytes)
                {
                    sizeToSend = fileSizeInBytes;
                }

                Tracer<Firehose>.WriteVerbose("Send {0} bytes of data", sizeToSend);
                this.connection.Send(data, (uint)sizeToSend);

                packetNumber++;
                fileSizeInBytes -= sizeToSend;

                // Same acknowledgement rule as ProgramFromStream: after every ackAfterNumPacket
                // packets and after the last one.
                if (((this.ackAfterNumPacket != -1) && (this.ackAfterNumPacket == packetNumber)) || fileSizeInBytes == 0)
                {
                    Tracer<Firehose>.WriteInformation("Waiting ACK or NAK");
                    responses.Clear();
                    responseValue = SendAndReceive(new List<byte>(), ref responses);
                    if (responseValue == ResponseValue.Nak)
                    {
                        throw new FirehoseException("Device responded NAK after raw data transfer");
                    }

                    packetNumber = 0;
                }

                // The fraction of this region already sent is mapped into the caller's progress
                // slice, and an event is raised only when the whole-number percent changes, so a
                // large erase raises at most one event per percent.
                double currentChunkPercent = (((double)(totalSizeInBytes - fileSizeInBytes) / (double)totalSizeInBytes));
                int percent = progress.CurrentPercent(currentChunkPercent);
                if (progressPercent != percent)
                {
                    OnProgress(new EmergencyDownloadProgressEventArgs(String.Format("{0}% erased", percent), percent));
                    progressPercent = percent;
                }
            }

            watcher.Stop();

            Tracer<Firehose>.WriteInformation("Erasing finished in {0} ms", watcher.Elapsed.TotalMilliseconds);
        }

        /// <summary>
        /// Logs the outgoing bytes as UTF-8 text, then sends them all in one call.
        /// </summary>
        private void Send(IEnumerable<byte> dataOut)
        {
            Tracer<Firehose>.WriteInformation(Encoding.UTF8.GetString(dataOut.ToArray()));
            this.connection.Send(dataOut.ToArray(), (uint)dataOut.Count());
        }

        /// <summary>
        /// Outcome of a reply: Ack or Nak from a response element, Other when neither was seen.
        /// </summary>
        internal enum ResponseValue
        {
            Ack = 1,
            Nak = 2,
            Other = 3
        }

        /// <summary>
        /// Sends dataOut when it is not empty, then keeps receiving until a reply contains ACK or
        /// NAK or timeout milliseconds (15000 by default) have passed. Each receive waits up to 5
        /// s, so the total wait can pass the timeout by up to one receive. On ACK or NAK dataIn is
        /// replaced with the split messages; on timeout it returns Other and leaves dataIn
        /// unchanged.
        /// </summary>
        private ResponseValue SendAndReceive(IEnumerable<byte> dataOut, ref List<string> dataIn, int timeout = 15000)
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();

            if (dataOut.Any())
            {
                Send(dataOut);
            }

            List<byte> received = new List<byte>();
            ResponseValue responseValue = ResponseValue.Other;
            while (watch.ElapsedMilliseconds < timeout)
            {
                // Received bytes are appended to the end of the buffer, which keeps every byte
                // from earlier receives in this call, and the whole buffer is split and checked
                // again on each pass.
                received.AddRange(this.connection.Receive(TimeSpan.FromSeconds(5)));

                Tracer<Firehose>.WriteVerbose(Encoding.UTF8.GetString(received.ToArray()));

                List<string> xmlMessages =
                    new List<string>(SplitXmlMessages(received));

                // Both helpers throw ArgumentException when no complete message was split out.
                LogReceivedMessage(xmlMessages);
                responseValue = CheckResponseForReturnValue(xmlMessages);

                if (responseValue == ResponseValue.Ack || responseValue == ResponseValue.Nak)
                {
                    Tracer<Firehose>.WriteInformation("Received {0} from device.", responseValue.ToString());
                    dataIn = xmlMessages;
                    break;
                }

                Tracer<Firehose>.WriteInformation("Neither AK or NAK was received. Reading next response.");
            }

            return responseValue;
        }

        /// <summary>
        /// Returns, as an int, the named attribute of the first response element that has it,
        /// scanning messages in order; returns false with value unchanged when none has it. An
        /// empty list throws.
        /// </summary>
        private static bool GetAttributeValueFromResponse(List<string> responses, string attributeName, ref int value)
        {
            if (responses.Count < 1)
            {
                throw new ArgumentException("Provided response was empty.", "responses");
            }

            foreach (string xml in responses)
            {
                XElement element = XElement.Parse(xml);
                XElement responseElement = element.Element("response");
                if (responseElement != null)
                {
                    XAttribute attribute = responseElement.Attribute(attributeName);
                    if (attribute != null)
                    {
                        value = Convert.ToInt32(attribute.Value);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same search as the int overload, but returns the attribute text as it is.
        /// </summary>
        private static bool GetAttributeValueFromResponse(List<string> responses, string attributeName, ref string value)
        {
            if (responses.Count < 1)
            {
                throw new ArgumentException("Provided response was empty.", "responses");
            }

            foreach (string xml in responses)
            {
                XElement element = XElement.Parse(xml);
                XElement responseElement = element.Element("response");
                if (responseElement != null)
                {
                    XAttribute attribute = responseElement.Attribute(attributeName);
                    if (attribute != null)
                    {
                        value = attribute.Value;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the value attribute of every log child of every message to the trace; an empty
        /// list throws.
        /// </summary>
        private static void LogReceivedMessage(List<string> responses)
        {
            if (responses.Count < 1)
            {
                throw new ArgumentException("Provided response was empty.", "responses");
            }

            foreach (string xml in responses)
            {
                XElement element = XElement.Parse(xml);
                IEnumerable<XElement> responseElement = element.Elements("log");
                if (responseElement.Any())
                {
                    foreach (XElement e in responseElement)
                    {
                        Tracer<Firehose>.WriteInformation("Response log value: {0}", e.Attribute("value").Value);
                    }
                }
            }
        }

        /// <summary>
        /// Combines all messages into one result where a NAK anywhere wins, so ACK then NAK gives
        /// Nak and ACK alone gives Ack. Messages without a response element, or with other values,
        /// leave the result as it was.
        /// </summary>
        private ResponseValue CheckResponseForReturnValue(List<string> responses)
        {
            if (responses.Count < 1)
            {
                throw new ArgumentException("Provided response was empty.", "responses");
            }

            ResponseValue retVal = ResponseValue.Other;
            foreach (string xml in responses)
            {
                XElement element = XElement.Parse(xml);
                XElement responseElement = element.Element("response");
                if (responseElement != null)
                {
                    switch (responseElement.Attribute("value").Value)
                    {
                        case "ACK":
                            {
                                // If one of the responses was Nak, then that should be returned instead of Ack
                                if (retVal != ResponseValue.Nak)
                                {
                                    retVal = ResponseValue.Ack;
                                }
                            }
                            break;
                        case "NAK":
                            {
                                retVal = ResponseValue.Nak;
                            }
                            break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Decodes the bytes with the system default code page and cuts them into complete
        /// messages, each ending at a case-insensitive &lt;/data&gt;. For example, two declarations
        /// each followed by a data element yield two strings. Text after the last &lt;/data&gt; is
        /// dropped with a warning, and data not starting with an XML declaration throws.
        /// </summary>
        private static IEnumerable<string> SplitXmlMessages(IEnumerable<byte> message)
        {
            string data = Encoding.Default.GetString(message.ToArray());
            if (!data.StartsWith("<?xml", StringComparison.CurrentCultureIgnoreCase))
            {
                throw new FirehoseException("Response was not in a xml format");
            }

            List<string> retVal = new List<string>();

            int startIndex = 0;
            do
            {
                int splittingIndex = data.IndexOf("</data>", startIndex, StringComparison.CurrentCultureIgnoreCase);
                if (splittingIndex < 0)
                {
                    Tracer<Firehose>.WriteWarning("{0} was not found in response. Response length {1}, starting position of the search {2}", "</data>", data.Length, startIndex);
                    break;
                }

                retVal.Add(data.Substring(startIndex, splittingIndex + "</data>".Length - startIndex));
                startIndex = splittingIndex + "</data>".Length;
            }
            while (startIndex != data.Length);

            return retVal;
        }

        /// <summary>
        /// Copies the delegate to a local first, so a handler removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnProgress(EmergencyDownloadProgressEventArgs e)
        {
            EventHandler<EmergencyDownloadProgressEventArgs> handler = this.Progress;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Contains percent start and end values for progressing a data chunk update.
        /// </summary>
        internal struct ProgressInformation
        {
            /// <summary>
            /// Percent value indicating start of the chunk.
            /// </summary>
            public int BasePercent { get; set; }

            /// <summary>
            /// Percent value indicating end of the chunk.
            /// </summary>
            public int MaxPercent { get; set; }

            /// <summary>
            /// Calculates correct progress percent based on provided decimal presentation percent.
            /// </summary>
            /// <param name="currentChunkPercent">Decimal presentation of the percent to calculate.</param>
            /// <returns>Correct value based on needed percent values.</returns>
            public int CurrentPercent(double currentChunkPercent)
            {
                // Maps a 0-to-1 fraction into the chunk's range and truncates; with BasePercent
                // 25, MaxPercent 50 and 0.5 it returns 25 + 12 = 37.
                return this.BasePercent + (int)(currentChunkPercent * (this.MaxPercent - this.BasePercent));
            }
        }
    }
}
