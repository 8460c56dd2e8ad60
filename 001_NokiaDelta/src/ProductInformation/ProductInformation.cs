namespace Nokia.Delta.ProductInformation
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web.Script.Serialization;

    using Nokia.Delta.Connectivity;
    using Nokia.Delta.Utility;
    using Nokia.Delta.Diagnostics;

    /// <summary>
    /// This class declares methods to access device information.
    /// </summary>
    public class ProductInformation : IProductInformation
    {
        /// <summary>
        /// Delta-connection to device
        /// </summary>
        private readonly Connection connection;

        /// <summary>
        /// Default message timeout.
        /// </summary>
        private readonly TimeSpan defaultTimeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Initializes a new instance of the ProductInformation class.
        /// </summary>
        /// <param name="deltaConnection">Connection object used to communicate with the endpoint.</param>
        public ProductInformation(Connection deltaConnection)
        {
            this.connection = deltaConnection;
        }

        /// <summary>
        /// Creates a new instance of ProductInformation interface instance.
        /// </summary>
        /// <param name="connection"> Delta-connection to device.</param>
        /// <returns> A new instance of ProductInformation interface instance. </returns>
        public static ProductInformation CreateInstance(Connection connection)
        {
            return new ProductInformation(connection);
        }

        /// <summary>
        /// Initializes component.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Reads the basic product code.
        /// </summary>
        /// <returns> Returns the read basic product code. </returns>
        public string ReadBasicProductCode()
        {
            return this.ReadProductInfo(ProductInfoTarget.BasicProductCode);
        }

        /// <summary>
        /// Reads hwId.
        /// </summary>
        /// <returns> Returns hwId.</returns>
        public string ReadHwId()
        {
            return this.ReadProductInfo(ProductInfoTarget.HwId);
        }

        /// <summary>
        /// Reads imei1. (Index 1).
        /// </summary>
        /// <returns> Returns array containing imei-number.</returns>
        [Obsolete("Will be removed in future releases without prior notifications")]
        public IEnumerable<byte> ReadImei1()
        {
            return this.ReadImei(1);
        }

        /// <summary>
        /// Reads imei2. (Index 2).
        /// </summary>
        /// <returns> Returns array containing imei-number.</returns>
        [Obsolete("Will be removed in future releases without prior notifications")]
        public IEnumerable<byte> ReadImei2()
        {
            return this.ReadImei(2);
        }

        /// <summary>
        /// Read www-code
        /// </summary>
        /// <returns> Returns www-code. </returns>
        public string ReadModuleCode()
        {
            return this.ReadProductInfo(ProductInfoTarget.ModuleCode);
        }

        /// <summary>
        /// Reads changeable product code
        /// </summary>
        /// <returns> Returns the read changeable product code. </returns>
        public string ReadProductCode()
        {
            return this.ReadProductInfo(ProductInfoTarget.ProductCode);
        }
		
		/// <summary>
		/// Reads product serial number
		/// </summary>
		/// <returns> Returns the read product serial number. </returns>
		public string ReadPsn()
		{
			return this.ReadProductInfo(ProductInfoTarget.Psn);
		}
		
		/// <summary>
		/// Read device's software from Mcusw.
		/// </summary>
		/// <returns> SoftwareVersion </returns>
		public string ReadSwVersion()
		{
			return this.ReadVersion(VersionTarget.Mcusw)[VersionTarget.Mcusw];
		}
		
		/// <summary>
		/// Reads type designator from the SW version.
		/// </summary>
		/// <returns> Type designator from the SW version. </returns>
		public string ReadTypeDesignator()
		{
			string typeDesignator;
			string[] splitString = this.ReadSwVersion().Split(new[] { "\n" }, StringSplitOptions.None);
			if (splitString.Length >= 3)
			{
				typeDesignator = splitString[2];
			}
			else
			{
				throw new ProductInformationException(string.Format(CultureInfo.InvariantCulture, "Invalid SW version format"));
			}

			return typeDesignator;
		}
		
		/// <summary>
		/// Reads parsed SW version.
		/// </summary>
		/// <returns> The parsed SW version. </returns>
		public string ReadParsedSwVersion()
		{
			string swVersion = this.ReadSwVersion();
			
			// The SW version might contain additional data, so we parse the SW version to contain digits and dots.
			Regex regex = new Regex(@"(\d\.*)+");

			// split the version details, we only want the first row which contains the version number
			string[] splitString = swVersion.Split(new[] { "\n" }, StringSplitOptions.None);

			// parse the SW version to contain digits and dots
			string parsedSwVersion = regex.Match(splitString.First()).Groups[0].ToString();

			if (string.IsNullOrEmpty(parsedSwVersion))
			{
				throw new ProductInformationException(string.Format("SW version parse fail: {0}", swVersion));
			}

			return parsedSwVersion;
		}

		/// <summary>
		/// Assign the hwId
		/// </summary>
		/// <param name="hwId"> hW ID (2-4 alphanumerial ASCII characters)</param>
		public void WriteHwId(string hwId)
		{
			this.WriteProductInfo(ProductInfoSubblock.HwId, hwId);
		}

		/// <summary>
		/// Sets WWW-coce.
		/// </summary>
		/// <param name="moduleCode"> The WWW-code to write (2-7 alphanumerical ASCII characters).</param>
		public void WriteModuleCode(string moduleCode)
		{
			this.WriteProductInfo(ProductInfoSubblock.ModuleCode, moduleCode);
		}

		/// <summary>
		/// Assign the productcode
		/// </summary>
		/// <param name="productCode"> Changeable product code (2-7 alphanumerial ASCII characters)</param>
		public void WriteProductCode(string productCode)
		{
			this.WriteProductInfo(ProductInfoSubblock.ProductCode, productCode);
		}

		/// <summary>
		/// Assign the psn
		/// </summary>
		/// <param name="psn"> Product serial number (2 or 9 alphanumeral ASCII characters)</param>
		public void WritePsn(string psn)
		{
			this.WriteProductInfo(ProductInfoSubblock.Psn, psn);
		}

		/// <summary>
		/// Sets the given imei-numbers.
		/// </summary>
		/// <param name="imeis">
		/// All imeis to write. Maximum number of imeis that can be written with this method is 2.
		/// </param>
		[Obsolete("Will be removed in future releases without prior notifications")]
		public void WriteImeis(IEnumerable<IEnumerable<byte>> imeis)
		{
			Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);

			List<byte> data = new List<byte> { 0x00, (byte)imeis.Count() };

			if (imeis.Count() > 2)
			{
				throw new ProductInformationException("Writing more than 2 imeis is not supported");
			}

			foreach (IEnumerable<byte> imei in imeis)
			{
				if (imei.Count() != 8)
				{
					throw new ProductInformationException("Imei with length 8 is expected. Supplied {0}", imei.Count());
				}

				data.Add(0x61);
				data.Add(0x0c);
				data.Add(0x08);
				data.AddRange(imei);
				data.Add(0x00);
			}

			IsiMessage request = new IsiMessage
			{
				Resource = 27,
				MessageId = 24,
				IsiData = data.ToArray()
			};

			IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);

			if (response.MessageId != 25)
			{
				throw new ProductInformationException("Writing imeis failed, wrong message id: got {0}, expected {1}", response[IsiMessage.MessageIdIndex], 0x19);
			}
			else if (response.IsiData[0] != 0)
			{
				throw new ProductInformationException("Writing imei1 failed, Error code: {0}", response.IsiData[0]);
			}
			else if (imeis.Count() > 1 && response.IsiData[1] != 0)
			{
				throw new ProductInformationException("Writing imei2 failed, Error code: {0}", response.IsiData[1]);
			}
		}

        /// <summary>
        /// Writes bluetooth id.    
        /// </summary>
        /// <param name="btId"> Bluetooth id. </param>
		[Obsolete("Will be removed in future releases without prior notifications")]
        public void WriteBluetoothId(IEnumerable<byte> btId)
        {
            Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);

            if (!btId.Any() || 6 != btId.Count())
            {
                throw new ProductInformationException("Provided bluetooth id is empty");
            }

            List<byte> data = new List<byte> { 0x00, 0x06 };
            data.AddRange(btId.ToArray());

            IsiMessage request = new IsiMessage
            {
                Resource = 27,
                MessageId = 36,
                IsiData = data.ToArray()
            };

            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);

            if (response[IsiMessage.MessageIdIndex] != 0x25)
            {
                throw new ProductInformationException(string.Format("Writing bluetooth id failed, wrong message id: got {0:X02}, expected 0x25", response[IsiMessage.MessageIdIndex]));
            }

            if (response.IsiData[0] != 0)
            {
                throw new ProductInformationException("Writing bluetooth id failed - phone responded error");
            }
        }

        /// <summary>
        /// Write Wlan address.
        /// </summary>
        /// <param name="wlanId"> Wlan identifier.</param>
		[Obsolete("Will be removed in future releases without prior notifications")]
        public void WriteWlanId(IEnumerable<byte> wlanId)
        {
            this.WriteNvItem(new[] { new NvItem { Id = 4678, SubscriptionId = 0, NvData = wlanId } });
            this.FlushNvItems();
        }

        /// <summary>
        /// Writes NV items
        /// </summary>
        /// <param name="nvItems"> Nv items to be written. </param>
        public void WriteNvItem(IEnumerable<NvItem> nvItems)
        {
            Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);

            // Wraps the given nv items to ISI messages.            
            List<byte> data = new List<byte>();
            short sbCount = 0;
            foreach (NvItem nvItem in nvItems)
            {
                if (nvItem.NvData.Count() > 240)
                {
                    throw new ProductInformationException("Nv item with id {0} is too large: {1} bytes. Maximum allowed is {2} bytes", nvItem.Id, nvItem.NvData.Count(), 240);
                }

                // If the next item doesn't fit to isi message, send the the data so far and reinitialize the list.
                if (data.Count + nvItem.NvData.Count() + 8 > 65536)
                {
                    // Validates the response. throws an exception if validation fails.
                    IEnumerable<byte> statuses = this.SendNvItemWriteReq(data, sbCount);

                    if (statuses.Any(b => 0 != b))
                    {
                        IEnumerable<KeyValuePair<byte, uint>> nvWriteFailures = statuses.Select((b, j) => new KeyValuePair<byte, uint>(b, nvItems.ElementAt(j).Id)).Where(pair => pair.Key != 0);

                        throw new ProductInformationException(
                            "Writing the following nv items failed: {0}",
                            string.Join("; ", nvWriteFailures.Select(pair => string.Format("id: {0}, status: {1}", pair.Value, pair.Key))));
                    }

                    data.Clear();
                    sbCount = 0;
                }

                sbCount++;

                List<byte> message = new List<byte>
                {
                    0x5A,
                    (byte)(8 + nvItem.NvData.Count() + (4 - (nvItem.NvData.Count() % 4))),
                    (byte)nvItem.NvData.Count(),
                    nvItem.SubscriptionId,
                };
                message.AddRange(nvItem.Id.ToArray());
                message.AddRange(nvItem.NvData);
                message.AddRange(Enumerable.Repeat<byte>(0, 4 - (nvItem.NvData.Count() % 4)));
                data.AddRange(message);
            }

            // Validates the response. throws an exception if validation fails.
            IEnumerable<byte> failures = this.SendNvItemWriteReq(data, sbCount);

            // Validate the response.
            if (failures.Any(b => 0 != b))
            {
                IEnumerable<KeyValuePair<byte, uint>> nvWriteFailures = failures.Select((b, j) => new KeyValuePair<byte, uint>(b, nvItems.ElementAt(j).Id)).Where(pair => pair.Key != 0);

                throw new ProductInformationException("Writing the following nv items failed: {0}", string.Join("; ", nvWriteFailures.Select(pair => string.Format("id: {0}, status: {1}", pair.Value, pair.Key))));
            }
        }

        /// <summary>
        /// Reads NV items
        /// </summary>
        /// <param name="nvItems"> Nv items to be read. </param>
        /// <returns> The read nv items. </returns>
        public IEnumerable<NvItem> ReadNvItem(IEnumerable<NvItem> nvItems)
        {
            Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);

            if (!nvItems.Any())
            {
                throw new ProductInformationException("Reading nv items failed, no items to read");
            }

            List<byte> data = new List<byte>();
            data.AddRange(((short)nvItems.Count()).ToArray());
            foreach (NvItem nvItem in nvItems)
            {
                List<byte> message = new List<byte> { 0x5C, 0x8, nvItem.SubscriptionId, 0 };
                message.AddRange(((int)nvItem.Id).ToArray());
                data.AddRange(message);
            }

            IsiMessage request = new IsiMessage
            {
                Resource = 27,
                MessageId = 16,
                IsiData = data.ToArray()
            };

            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);

            if (response[IsiMessage.MessageIdIndex] != 17)
            {
                throw new ProductInformationException("Reading nv items failed, wrong message id: got {0}, expected {1}", response[IsiMessage.MessageIdIndex], 0x11);
            }
            else
            {
                byte sbCount = response.IsiData[1];
                if (sbCount < 1)
                {
                    throw new ProductInformationException("Reading nv items failed, no items returned");
                }
                else
                {
                    List<NvItem> nvItemsResult = new List<NvItem>();
                    for (int position = 2; position < response.IsiData.Count() && sbCount > 0; position += response.IsiData[position + 1], sbCount--)
                    {
                        if (0x5d != response.IsiData[position])
                        {
                            throw new ProductInformationException("Reading nv items failed, invalid subblock id: {0}", response.IsiData[position]);
                        }

                        if (0 != response.IsiData[position + 2])
                        {
                            throw new ProductInformationException("Reading nv items failed. Phone responded not OK: {0}", response.IsiData[position + 2]);
                        }

                        NvItem nvItem = new NvItem
                        {
                            SubscriptionId = response.IsiData[position + 3],
                            Id = response.IsiData.Skip(position + 4).Take(4).Reverse().ToUInt32(),
                        };
                        byte nvDataLength = response.IsiData[position + 8];
                        nvItem.NvData = response.IsiData.Skip(position + 9).Take(nvDataLength);
                        nvItemsResult.Add(nvItem);
                    }

                    return nvItemsResult;
                }
            }
        }

        /// <summary>
        /// Flushes nv item writes to persistent storage. 
        /// </summary>
        public void FlushNvItems()
        {
            Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);

            IsiMessage request = new IsiMessage
            {
                Resource = 27,
                MessageId = 20,
                IsiData = new byte[] { 0, 0 }
            };
            
            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);

            if (response[IsiMessage.MessageIdIndex] != 21)
            {
                throw new ProductInformationException("Failed flushing nv items, wrong message id: got {0}, expected {1}", response[IsiMessage.MessageIdIndex], 0x15);
            }
            else if (response.IsiData[1] != 0)
            {
                throw new ProductInformationException("Failed flushing nv items, Error code: {0}", response.IsiData[0]);
            }
        }

        /// <summary>
        /// Writes new label status.
        /// </summary>
        /// <param name="status"> Label status. </param>
        public void WriteLabelStatus(uint status)
        {
            Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);
            
            byte[] data = BitConverter.GetBytes(status);

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(data);
            }

            List<byte> isiData = new List<byte> { 0x00, 0x00 };
            isiData.AddRange(data);

            IsiMessage request = new IsiMessage
            {
                Resource = 27,
                MessageId = 70,
                IsiData = isiData.ToArray()
            };
            
            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);
            
            if (response.MessageId != 71)
            {
                throw new ProductInformationException("Failed writing label status, received wrong message id: got {0:X2}, expected {1:X2}", response[IsiMessage.MessageIdIndex], 71);
            }

            if (response.IsiData[1] != 0)
            {
                throw new ProductInformationException("Failed Failed writing label status. {0}", (ResponseStatus)response.IsiData[1]);
            }
        }

        /// <summary>
        /// Reads the label status from the phone.
        /// </summary>
        /// <returns> Returns the label status as a value. </returns>
        public uint ReadLabelStatus()
        {
            Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);

            IsiMessage request = new IsiMessage
            {
                Resource = 27, 
                MessageId = 73, 
                IsiData = new byte[] { 0x00 } 
            };

            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);

            if (response[IsiMessage.MessageIdIndex] != 80)
            {
                throw new ProductInformationException("Failed writing label status, received wrong message id: got {0}, expected {1}", response[IsiMessage.MessageIdIndex], 0x50);
            }

            if (response.IsiData[1] != 0)
            {
                throw new ProductInformationException("Failed Failed writing label status. {0}", (ResponseStatus)response.IsiData[1]);
            }

            uint status = BitConverter.ToUInt32(response.IsiData, 2);

            if (BitConverter.IsLittleEndian)
            {
                status = BitConverter.ToUInt32(response.IsiData.Skip(2).Reverse().ToArray(), 0);    
            }

            Tracer<ProductInformation>.WriteVerbose("Received label status: {0}", status);

            return status;
        }

        /// <summary>
        /// Write the specified file with specified file path.
        /// </summary>
        /// <param name="filePath"> The file path.</param>
        /// <param name="fileData">the Data of file to be written.</param>
        public void WriteEfsData(string filePath, IEnumerable<byte> fileData)
        {
            Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);
            if (!filePath.EndsWith("\0"))
            {
                filePath += "\0";
            }

            List<byte> efsList = new List<byte> { 0x00, (byte)filePath.Length };
            // Adding file path data
            efsList.AddRange(Encoding.ASCII.GetBytes(filePath));

            // Adding file data to be written
            efsList.AddRange(((short)fileData.Count()).ToArray());
            efsList.AddRange(fileData);

            // making Request Isi Message
            IsiMessage request = new IsiMessage
            {
                Resource = 27,
                MessageId = 40,
                IsiData = efsList.ToArray()
            };

            // sending request and receiving response
            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);

            if (response[IsiMessage.MessageIdIndex] != 41 || (response[IsiMessage.MessageIdIndex] == 41 && response[IsiMessage.FirstDataByteIndex] != 0))
            {
                throw new ProductInformationException(
                       string.Format(
                           CultureInfo.InvariantCulture,
                           "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                           ((ResponseStatus)response[IsiMessage.FirstDataByteIndex]).ToString(),
                           Environment.NewLine,
                           BitConverter.ToString(request.Message.ToArray()).Replace("-", ","),
                           Environment.NewLine,
                           BitConverter.ToString(response.Message.ToArray()).Replace("-", ",")));
            }
        }

        /// <summary>
        /// To delete the EFS data.
        /// </summary>
        /// <param name="filePath">the path of the file to be deleted.</param>
        public void DeleteEfsData(string filePath)
        {
            Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);
            if (!filePath.EndsWith("\0"))
            {
                filePath += "\0";
            }

            List<byte> efsList = new List<byte> { 0x00, (byte)filePath.Length };
            // To Add File Path data
            efsList.AddRange(Encoding.ASCII.GetBytes(filePath));

            // making Request Isi Message
            IsiMessage request = new IsiMessage
            {
                Resource = 27,
                MessageId = 48,
                IsiData = efsList.ToArray()
            };
            
            // sending request and receiving response
            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);

            if (response[IsiMessage.MessageIdIndex] != 49 || (response[IsiMessage.MessageIdIndex] == 49 && response[IsiMessage.FirstDataByteIndex] != 0))
            {
                throw new ProductInformationException(
                       string.Format(
                           CultureInfo.InvariantCulture,
                           "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                           ((ResponseStatus)response[IsiMessage.FirstDataByteIndex]).ToString(),
                           Environment.NewLine,
                           BitConverter.ToString(request.Message.ToArray()).Replace("-", ","),
                           Environment.NewLine,
                           BitConverter.ToString(response.Message.ToArray()).Replace("-", ",")));
            }
        }
        
        /// <summary>
        /// To write the NV Items and NV EFS file saved on PC.
        /// </summary>
        /// <param name="path">path of the file.</param>
        public void WriteNviFile(string path)
        {
            Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string json = string.Join(",", File.ReadAllLines(path));
            List<NvItems> nvList = serializer.Deserialize<List<NvItems>>(string.Format("[{0}]", json));
            string previousMethod = null;

            // Here removing the sequencing of same type of method in the list from json file
            List<KeyValuePair<string, List<NvItems>>> nvInfo = new List<KeyValuePair<string, List<NvItems>>>();
            List<NvItems> tempList = new List<NvItems>();
            foreach (NvItems i in nvList)
            {
                if (previousMethod != i.Method && previousMethod != null)
                {
                    nvInfo.Add(new KeyValuePair<string, List<NvItems>>(previousMethod, tempList));
                    tempList = new List<NvItems>();
                }

                tempList.Add(i);
                previousMethod = i.Method;
            }

            nvInfo.Add(new KeyValuePair<string, List<NvItems>>(previousMethod, tempList));

            // function call for each case
            foreach (KeyValuePair<string, List<NvItems>> i in nvInfo)
            {
                if (i.Key == "WriteNVData")
                {
                    this.WriteNvItem(i.Value.Select(item => item.Params));
                }
                else
                {
                    foreach (NvItems nv in i.Value)
                    {
                        switch (nv.Method)
                        {
                            case "WriteEFSData":
                                this.WriteEfsData(nv.Params.FilePath, nv.Params.Data);
                                break;
                            case "DeleteEFSData":
                                this.DeleteEfsData(nv.Params.FilePath);
                                break;
                            default:
                                break;
                        }
                    }  
                }
            }
        }

        /// <summary>
        /// To perform NV Golden Copy
        /// </summary>
        public void NvGoldenCopy()
        {
            Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);

            // making Request Isi Message
            IsiMessage request = new IsiMessage
            {
                Resource = 27,
                MessageId = 68,
                IsiData = new byte[] { 0x00 }
            };
            
            // sending request and receiving response
            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);

            if (response[IsiMessage.MessageIdIndex] != 69 || (response[IsiMessage.MessageIdIndex] == 69 && response[IsiMessage.FirstDataByteIndex] != 0))
            {
                throw new ProductInformationException(
                       string.Format(
                           CultureInfo.InvariantCulture,
                           "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                           ((ResponseStatus)response[IsiMessage.FirstDataByteIndex]).ToString(),
                           Environment.NewLine,
                           BitConverter.ToString(request.Message.ToArray()).Replace("-", ","),
                           Environment.NewLine,
                           BitConverter.ToString(response.Message.ToArray()).Replace("-", ",")));
            }
        }

        /// <summary>
        /// To perform SD Card Presence Check
        /// </summary>
        /// <param name="cardType">SD Card Type.</param>
        /// <returns>Returns SD Card Presence status.</returns>
        public bool SdCardPresenceCheck(SdCardType cardType)
        {
            Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);

            // making Request Isi Message
            IsiMessage request = new IsiMessage
            {
                Resource = 88,
                MessageId = 148,
                IsiData = new byte[] { (byte)cardType, 0x00 }
            };

            // sending request and receiving response
            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);

            if (response[IsiMessage.MessageIdIndex] != 149)
            {
                throw new ProductInformationException(
                       string.Format(
                           CultureInfo.InvariantCulture,
                           "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                           ((ResponseStatus)response[IsiMessage.FirstDataByteIndex]).ToString(),
                           Environment.NewLine,
                           BitConverter.ToString(request.Message.ToArray()).Replace("-", ","),
                           Environment.NewLine,
                           BitConverter.ToString(response.Message.ToArray()).Replace("-", ",")));
            }

            return response.IsiData[0] == 0x00;
        }

        /// <summary>
        /// To perform NV Restore.
        /// </summary>
        /// <param name="backupFlags">Type of Restore.</param>
        public void NvRestore(byte backupFlags)
        {
            Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);

            byte[] data = { backupFlags, 0x00 };

            // making Request Isi Message
            IsiMessage request = new IsiMessage
            {
                Resource = 27,
                MessageId = 66,
                IsiData = data
            };
            
            // sending request and receiving response
            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);

            if (response[IsiMessage.MessageIdIndex] != 67 || (response[IsiMessage.MessageIdIndex] == 67 && response[IsiMessage.FirstDataByteIndex] != 0))
            {
                throw new ProductInformationException(
                       string.Format(
                           CultureInfo.InvariantCulture,
                           "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                           ((ResponseStatus)response[IsiMessage.FirstDataByteIndex]).ToString(),
                           Environment.NewLine,
                           BitConverter.ToString(request.Message.ToArray()).Replace("-", ","),
                           Environment.NewLine,
                           BitConverter.ToString(response.Message.ToArray()).Replace("-", ",")));
            }
        }

        /// <summary>
        /// To perform EFS Backup.
        /// </summary>
        /// <param name="backupFlags">Type of Backup.</param>
        public void NvBackupBegin(byte backupFlags)
        {
            Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);

            byte[] data = { backupFlags, 0x00 };

            // making Request Isi Message
            IsiMessage request = new IsiMessage
            {
                Resource = 27,
                MessageId = 64,
                IsiData = data
            };

            // sending request and receiving response
            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);

            if (response[IsiMessage.MessageIdIndex] != 65 || (response[IsiMessage.MessageIdIndex] == 65 && response[IsiMessage.FirstDataByteIndex] != 0))
            {
                throw new ProductInformationException(
                       string.Format(
                           CultureInfo.InvariantCulture,
                           "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                           ((ResponseStatus)response[IsiMessage.FirstDataByteIndex]).ToString(),
                           Environment.NewLine,
                           BitConverter.ToString(request.Message.ToArray()).Replace("-", ","),
                           Environment.NewLine,
                           BitConverter.ToString(response.Message.ToArray()).Replace("-", ",")));
            }
        }

        /// <summary>
        /// Parses the version sub-block.
        /// </summary>
        /// <param name="isiData">
        /// ISI-data to parse.
        /// </param>
        /// <param name="target">
        /// The target.
        /// </param>
        /// <returns>
        /// Dictionary with target-version-pair
        /// </returns>
        /// <exception cref="ProductInformationException">
        /// In case of error.
        /// </exception>
        private static Dictionary<VersionTarget, string> ParseVersionReadRespSubBlock(VersionTarget target, byte[] isiData)
        {
            ushort x = (ushort)target;
            int count = 0;
            for (int j = 0; j < 16 && x != 0; x >>= 1, j++)
            {
                if ((x & 0x1) == 1)
                {
                    count++;
                }
            }

            if (isiData[1] != count)
            {
                throw new ProductInformationException("Number of sub-blocks is not what expected. Expected {0}, got {1}", count, isiData[1]);
            }

            int pos = 2;
            Dictionary<VersionTarget, string> result = new Dictionary<VersionTarget, string>();
            for (int i = 0; i < count; i++)
            {
                if (isiData[pos] != 0x48)
                {
                    throw new ProductInformationException("Wrong sub-block id. Expected {0}, got {1}", 0x48, isiData[pos]);
                }

                int sbTarget = BitConverter.ToInt16(isiData, pos + 2);
                if (BitConverter.IsLittleEndian)
                {
                    sbTarget = BitConverter.ToInt16(isiData.Skip(pos + 2).Take(2).Reverse().ToArray(), 0);
                }

                result.Add((VersionTarget)sbTarget, Encoding.ASCII.GetString(isiData, pos + 5, isiData[pos + 4]));

                pos += isiData[pos + 1];
            }

            return result;
        }

        /// <summary>
        /// Reads the product info.
        /// </summary>
        /// <param name="productInfoType">The type of product info.</param>
        /// <returns> Returns message containing product info.</returns>
        /// <exception cref="ProductInformationException">In case of error.</exception>
        private string ReadProductInfo(ProductInfoTarget productInfoType)
        {
            Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);
            byte[] data = BitConverter.GetBytes((short)productInfoType); 
                
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(data);
            }

            IsiMessage request = new IsiMessage
            {
                Resource = 27,
                MessageId = 0x0B,
                IsiData = data
            };

            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);
            
            if (response[IsiMessage.MessageIdIndex] != 12 || (response[IsiMessage.MessageIdIndex] == 12 && response[IsiMessage.FirstDataByteIndex] != 0))
            {
                throw new ProductInformationException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                        ((ResponseStatus)response[IsiMessage.FirstDataByteIndex]).ToString(),
                        Environment.NewLine,
                        BitConverter.ToString(request.Message.ToArray()).Replace("-", ","),
                        Environment.NewLine,
                        BitConverter.ToString(response.Message.ToArray()).Replace("-", ",")));
            }

            return ParseProductInfoReadRespSubBlock(productInfoType, response.IsiData);
        }

        /// <summary>
        /// Parses the product info sub-block.
        /// </summary>
        /// <param name="target"> The target component identfier.</param>
        /// <param name="isiData">
        /// ISI-data to parse.
        /// </param>
        /// <returns> Returns message containing product info.</returns>
        /// <exception cref="ProductInformationException">In case of error.</exception>
        private static string ParseProductInfoReadRespSubBlock(ProductInfoTarget target, IEnumerable<byte> isiData)
        {
            Dictionary<ProductInfoTarget, byte> sbTypeMapping = new Dictionary<ProductInfoTarget, byte>
            {
                { ProductInfoTarget.BasicProductCode, 0x4F },
                { ProductInfoTarget.HwId, 0x5E },
                { ProductInfoTarget.ModuleCode, 0x50 },
                { ProductInfoTarget.Psn, 0x4D },
                { ProductInfoTarget.ProductCode, 0x4E }
            };

            if (isiData.ElementAt(2) != sbTypeMapping[target])
            {
                throw new ProductInformationException(string.Format("Invalid sub block id from device, device responded: {0:X02}, expected {1:X02}", isiData.ElementAt(2), sbTypeMapping[target]));
            }

            return Encoding.ASCII.GetString(isiData.ToArray(), 6, isiData.ElementAt(5));
        }

        /// <summary>
        /// Sends the message to device and waits for response. 
        /// Validates the response and returns a list of status codes from the sub blocks in the response.
        /// </summary>
        /// <param name="message"> Data to send in the message. </param>
        /// <param name="sbCount"> Count of sub blocks. </param>
        /// <returns> A list of status codes from the writing of nv items. </returns>
        /// <exception cref="ProductInformationException"> Throws 'ProductInformationException' if response validation fails. </exception>
        private IEnumerable<byte> SendNvItemWriteReq(List<byte> message, short sbCount)
        {
            message.InsertRange(0, sbCount.ToArray());

            IsiMessage request = new IsiMessage
            {
                Resource = 27,
                MessageId = 18,
                IsiData = message.ToArray()
            };

            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);

            if (response[IsiMessage.MessageIdIndex] != 19)
            {
                throw new ProductInformationException("Writing nv items failed, wrong message id: got {0}, expected {1}", response[IsiMessage.MessageIdIndex], 19);
            }

            if (System.BitConverter.ToInt16(response.IsiData, 0) < 1)
            {
                throw new ProductInformationException("Writing nv items failed, no status subblock");
            }

            if (response.IsiData[2] != 0x5B)
            {
                throw new ProductInformationException("Writing nv items failed, wrong subblock id: got {0}, expected {1}", response.IsiData[2], 0x5B);
            }

            short statusCount = System.BitConverter.ToInt16(response.IsiData, 6);

            if (BitConverter.IsLittleEndian)
            {
                statusCount = BitConverter.ToInt16(response.IsiData.Skip(6).Take(2).Reverse().ToArray(), 0);
            }

            if (statusCount != sbCount)
            {
                throw new ProductInformationException("Writing nv items failed, not enough status codes");
            }

            return response.IsiData.Skip(8).Take(statusCount).ToArray();
        }

        /// <summary>
        /// Reads the specified component info.
        /// </summary>
        /// <param name="target">Component identifier.</param>
        /// <returns>Returns component info.</returns>
        /// <exception cref="ProductInformationException">In case of error.</exception>
        private string ReadComponentInfo(ComponentInfoTarget target)
        {
            IsiMessage request = new IsiMessage
            {
                Resource = 0x1B,
                MessageId = 0x07,
                IsiData = new byte[] { (byte)target, 0x00 }
            };

            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);
            
            if (response[IsiMessage.MessageIdIndex] != 33 || (response[IsiMessage.MessageIdIndex] == 33 && response[IsiMessage.FirstDataByteIndex] != 0))
            {
                throw new ProductInformationException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                        ((ResponseStatus)response[IsiMessage.FirstDataByteIndex]).ToString(),
                        Environment.NewLine,
                        BitConverter.ToString(request.Message.ToArray()).Replace("-", ","),
                        Environment.NewLine,
                        BitConverter.ToString(response.Message.ToArray()).Replace("-", ",")));
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the component version.
        /// </summary>
        /// <param name="versionTarget">Component version layer.</param>
        /// <returns>Returns dictionary with target-version pair.</returns>
        private Dictionary<VersionTarget, string> ReadVersion(VersionTarget versionTarget)
        {                       
            byte[] data = BitConverter.GetBytes((short)versionTarget);

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(data);
            }

            IsiMessage request = new IsiMessage
            {
                Resource = 27,
                MessageId = 7,
                IsiData = data
            };

            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);
            
            if (response[IsiMessage.MessageIdIndex] != 8 || (response[IsiMessage.MessageIdIndex] == 8 && response[IsiMessage.FirstDataByteIndex] != 0))
            {
                throw new ProductInformationException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                        ((ResponseStatus)response[IsiMessage.FirstDataByteIndex]).ToString(),
                        Environment.NewLine,
                        BitConverter.ToString(request.Message.ToArray()).Replace("-", ","),
                        Environment.NewLine,
                        BitConverter.ToString(response.Message.ToArray()).Replace("-", ",")));
            }

            return ParseVersionReadRespSubBlock(versionTarget, response.IsiData);
        }

        /// <summary>
        /// Writes product info to device.
        /// </summary>
        /// <param name="subBlock"> Product info sub block type to write. </param>
        /// <param name="productInfo"> Product info to write. </param>
        private void WriteProductInfo(ProductInfoSubblock subBlock, string productInfo)
        {
            Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);

            if (string.IsNullOrEmpty(productInfo))
            {
                throw new ProductInformationException("Provided product information string is empty");
            }

            List<byte> data = new List<byte> { 0x00, 0x01 };
            data.AddRange(MakeProductInfoWriteData(subBlock, productInfo));

            IsiMessage request = new IsiMessage
            {
                Resource = 27,
                MessageId = 13,
                IsiData = data.ToArray()
            };
            
            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);
            
            if (response[IsiMessage.MessageIdIndex] != 14 || (response[IsiMessage.MessageIdIndex] == 14 && response[IsiMessage.FirstDataByteIndex] != 0))
            {
                throw new ProductInformationException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                        ((ResponseStatus)response[IsiMessage.FirstDataByteIndex]).ToString(),
                        Environment.NewLine,
                        BitConverter.ToString(request.Message.ToArray()).Replace("-", ","),
                        Environment.NewLine,
                        BitConverter.ToString(response.Message.ToArray()).Replace("-", ",")));
            }
        }

        /// <summary>
        /// Makes the product info write data to send.
        /// </summary>
        /// <param name="subBlock"> The product info sub block type.</param>
        /// <param name="productInfo"> Product info payload.</param>
        /// <returns> Returns product info payload transformed to device understandable format.</returns>
        private static IEnumerable<byte> MakeProductInfoWriteData(ProductInfoSubblock subBlock, string productInfo)
        {
            switch (subBlock)
            {
                case ProductInfoSubblock.ModuleCode:
                    if (productInfo.Length < 2 || productInfo.Length > 7)
                    {
                        throw new ProductInformationException(string.Format("Provided string {0} was of wrong length. Given {1} required 2 to {2}", productInfo, productInfo.Length, 7));
                    }

                    break;
                case ProductInfoSubblock.BasicProductCode:
                    if (productInfo.Length < 2 || productInfo.Length > 7)
                    {
                        throw new ProductInformationException(string.Format("Provided string {0} was of wrong length. Given {1} required 2 to {2}", productInfo, productInfo.Length, 7));
                    }

                    break;
                case ProductInfoSubblock.ProductCode:
                    if (productInfo.Length < 2 || productInfo.Length > 7)
                    {
                        throw new ProductInformationException(string.Format("Provided string {0} was of wrong length. Given {1} required 2 to {2}", productInfo, productInfo.Length, 7));
                    }

                    break;
                case ProductInfoSubblock.HwId:
                    if (productInfo.Length < 2 || productInfo.Length > 4)
                    {
                        throw new ProductInformationException(string.Format("Provided string {0} was of wrong length. Given {1} required 2 to {2}", productInfo, productInfo.Length, 4));
                    }

                    break;

                case ProductInfoSubblock.Psn:
                    if (productInfo.Length != 2 && productInfo.Length != 9)
                    {
                        throw new ProductInformationException(string.Format("Provided string {0} was of wrong length. Given {1} required 2 to {2}", productInfo, productInfo.Length, 9));
                    }

                    break;
            }

            List<byte> result = new List<byte>
            {
                (byte)subBlock, 
                (byte)(productInfo.Length + 4 + 4 - (productInfo.Length % 4)), // Length includes subblock header which includes 4 bytes. So total length is datalength + 4 + how many fillers added.
                0x00, 
                (byte)productInfo.Length                
            };
            
            result.AddRange(Encoding.ASCII.GetBytes(productInfo));
            result.AddRange(Enumerable.Repeat<byte>(0, 4 - (productInfo.Length % 4)));

            return result.ToArray();
        }

        /// <summary>
        /// Reads the imei.
        /// </summary>
        /// <param name="imeiIndex"> Index of imei.</param>
        /// <returns> Returns array containing imei-number.</returns>
        private IEnumerable<byte> ReadImei(int imeiIndex)
        {
            Tracer<ProductInformation>.WriteInformation(@MethodBase.GetCurrentMethod().Name);

            IsiMessage request = new IsiMessage
            {
                Resource = 27,
                MessageId = 22,
                IsiData = new byte[] { (byte)imeiIndex, 0x00 }
            };
            
            // sending request and receiving response
            IsiMessage response = this.connection.SendAndReceive(request, this.defaultTimeout);

            if (response[IsiMessage.MessageIdIndex] != 23)
            {
                throw new ProductInformationException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                        ((ResponseStatus)response[IsiMessage.FirstDataByteIndex]).ToString(),
                        Environment.NewLine,
                        BitConverter.ToString(request.Message.ToArray()).Replace("-", ","),
                        Environment.NewLine,
                        BitConverter.ToString(response.Message.ToArray()).Replace("-", ",")));
            }

            if (response.IsiData[1] == 1 && imeiIndex == 2)
            {
                throw new ProductInformationException("Phone returned only one imei. User wanted second.");
            }

            for (int i = 0; i < response.IsiData[1]; i++)
            {
                if (response.IsiData[4 + (i * response.IsiData[3])] != 0)
                {
                    throw new ProductInformationException("Reading imei failed! \n\r Response: {0}", BitConverter.ToString(response.Message.ToArray()).Replace("-", ","));
                }
            }

            return response.IsiData.Skip(2 + ((imeiIndex - 1) * response.IsiData[3]) + 4).ToArray();
        }

        /// <summary>
        /// Defines Nv item structure.
        /// </summary>
        private class NvItems
        {
            /// <summary>
            /// Gets or sets Parameters.
            /// </summary>
            public NvItem Params { get; set; }

            /// <summary>
            /// Gets or sets Method.
            /// </summary>
            public string Method { get; set; }
        }
    }
}
