/*
 * Sends image-related requests to the handset over the shared messenger: a certificate for
 * authentication, erase requests for image areas, and the image data itself. Each request is built
 * as a Bb6Message of TLVs and sent. The code then waits for a response and passes it to
 * VerifyResponse from the base logic. Image writing is driven by the image file reader: one
 * callback entry per hash-table structure routes each read block to a HashLoader, and the
 * messenger is drained of queued sends and responses before that HashLoader is disposed. Erasing
 * picks a secure or normal erase command and scales its timeout with the area size.
 */
namespace Nokia.Wezen.Programming.SequenceLogic
{
    using System;
    using Nokia.Wezen.Programming.ImageHandling;
    using Nokia.Wezen.Programming.Logger;
    using Nokia.Wezen.Programming.Messaging;
    using Nokia.Wezen.Programming.Protocol;
    using OsblVersionInfo = Nokia.Wezen.Programming.Logger.VersionInfo;

    internal class ImageLoader : BaseBb6Logic
    {        
        public ImageLoader(Messenger messenger, Tracer tracer)
            :base(messenger, tracer) { }

        /// <summary>
        /// Sends one authentication-level request carrying the certificate and blocks until the
        /// device answers or the message's own timeout runs out.
        /// </summary>
        public void LoadCertificate(ImageCertificate certificate)
        {
            this.tracer.LogText(this, "Load ceritificate...");

            // The message holds three TLVs in this order: the request header with a fresh sequence
            // id, the certificate description (type 1 and its length), and the raw certificate
            // bytes.
            Bb6CertificateTlv certificateTlv = new Bb6CertificateTlv();
            Bb6DataTlv dataTlv = new Bb6DataTlv();
            certificateTlv.CertificateType = 1u;
            certificateTlv.CertificateSize = (ulong)certificate.Length;
            dataTlv.SetData(certificate.GetCertificateData());

            Bb6RequestTlv requestTlv = new Bb6RequestTlv(Bb6Command.Load, this.messenger.GetNextSequenceId());
            Bb6Message message = new Bb6Message();
            message.AddTlv(requestTlv);
            message.AddTlv(certificateTlv);
            message.AddTlv(dataTlv);

            this.messenger.SendMessage(message);

            Bb6Tlv responseParameters;
            // Only one response is awaited for this request, and VerifyResponse runs on whatever
            // arrives within the timeout.
            this.messenger.WaitForResponse(out responseParameters, message.Timeout);
            this.VerifyResponse(responseParameters);
        }


        /// <summary>
        /// Loads image file, created getHashBlock method pointer, sets it to ESCO and starts
        /// reading.
        /// </summary>
        public void LoadImageFile(ImageBinaryData binaryData, ImageCertificate writeCertificate)
        {
            // The HashLoader lives only for this call and is disposed when the using block ends,
            // which is after every queued message has been sent and every pending response
            // checked.
            using (HashLoader hashLoader = new HashLoader(this.messenger, this.tracer))
            {
                this.tracer.LogText(this, "Programming data to mobile device...");

                this.LoadBinaryData(binaryData, hashLoader, writeCertificate);

                // Writing can return while the messenger still has queued or in-flight messages,
                // so this block waits for them before the HashLoader goes away.
                if (this.messenger.HasUnsentMessage() || this.messenger.IsSendingMessage)
                {
                    this.tracer.LogText(this, "Waiting for messenger to finish message sending...");
                    // The loop polls both flags and only blocks while a message is in flight,
                    // waiting for one response per pass and verifying it. Images with a non-zero
                    // ASIC index get 180 seconds per response, and index 0 gets 30 seconds.
                    while (this.messenger.HasUnsentMessage() || this.messenger.IsSendingMessage)
                    {
                        if (this.messenger.IsSendingMessage)
                        {
                            Bb6Tlv responseParameters;
                            if (writeCertificate.AsicIndex != 0)
                            {
                                this.messenger.WaitForResponse(out responseParameters, 180 * 1000);
                            }
                            else
                            {
                                this.messenger.WaitForResponse(out responseParameters, 30000);
                            }
                            this.VerifyResponse(responseParameters);
                        }
                    }
                    // Responses that were received but not yet consumed are read and verified one
                    // by one, so a result that arrives late still reaches VerifyResponse.
                    while (this.messenger.HasUnhandledResponses())
                    {
                        Bb6Tlv responseParameters;
                        this.messenger.GetResponse(out responseParameters);
                        this.VerifyResponse(responseParameters);
                    }
                }
            }
            this.tracer.LogText(this, "Data programmed!");
        }

        /// <summary>
        /// Only control commands of type 1 are erased, through EraseImageArea; any other type is
        /// logged and rejected with NotSupportedException.
        /// </summary>
        public void EraseStorage(ImageCertificate eraseCertificate, EraseMethod eraseMethod)
        {
            if (eraseCertificate.ControlCommand.CommandType == 1u)
            {
                OsblVersionInfo info = tracer.OsblVersionInfo;
                // The first four bytes of the protocol array are read as two 16-bit values in the
                // machine's byte order. Protocol 0 with transfer 1 overrides the requested method,
                // so a Secure request becomes a normal erase on that link.
                ushort protocol = BitConverter.ToUInt16(info.protocol, 0);
                ushort transfer = BitConverter.ToUInt16(info.protocol, 2);

                if (protocol == 0 && transfer == 1)  // BB5 UART
                {
                    eraseMethod = EraseMethod.Normal;
                }

                this.EraseImageArea(eraseCertificate.ControlCommand, eraseMethod);
            }
            else
            {
                this.tracer.LogText(this, "ERROR: File Erase is not yet supporeted!");
                throw new NotSupportedException("ERROR: File Erase is not yet supporeted!");
            }
        }

        /// <summary>
        /// Builds one read entry per structure in the certificate's hash table and lets the binary
        /// data reader call back into the HashLoader for each block.
        /// </summary>
        private void LoadBinaryData(ImageBinaryData binaryData, HashLoader hashLoader, ImageCertificate certificate)
        {
            this.tracer.LogText(this, "Loading image...");
            // The write target (ASIC index and control command) is set on the HashLoader before
            // any block is read.
            hashLoader.SetWriteInfo(certificate.AsicIndex, certificate.ControlCommand);

            ImageHashTableStructure table = certificate.GetImageHashTable();
            EscoCallbackData[] dataArray = new EscoCallbackData[table.ImageHashStructures.Count];

            int index = 0;
            ulong dataSize;
            foreach (ImageHashStructure structure in table)
            {
                // With encryption off, each entry covers its own inclusive byte range: for
                // example, Offset 0x100 and EndOffset 0x1FF give 0x1FF + 1 - 0x100 = 256 bytes.
                // With encryption on, every entry is given the size of the whole file.
                if (certificate.DataEncryption == 0x00)  // Encryption OFF
                {
                    dataSize = structure.EndOffset + 1 - structure.Offset;
                }
                else                                     // Encryption ON
                {
                    dataSize = (ulong)binaryData.FileSize;
                }

                dataArray[index] = new EscoCallbackData(hashLoader.LoadHashBlock,
                    structure.Offset,
                    dataSize,
                    structure);
                index++;
            }

            // An exception from StartReading is logged and rethrown. The finally step still
            // asks the HashLoader to check its own error state, whether or not reading finished.
            try
            {
                binaryData.StartReading(dataArray);
            }
            catch (Exception)
            {
                this.tracer.LogText(this, "error occcured during programming!");
                throw;
            }
            finally
            {
                hashLoader.CheckForErrors();
            }
        }

        /// <summary>
        /// Erases the area described by the control command with a single request and waits for the
        /// device to confirm.
        /// </summary>
        private void EraseImageArea(ControlCommandStructure controlCommand, EraseMethod eraseMethod)
        {
            Bb6ImageTlv imageWriteTlv = new Bb6ImageTlv();
            imageWriteTlv.SetImageWriteInfo(GetImageWriteInfo(controlCommand));

            Bb6Command command;
            if (eraseMethod == EraseMethod.Secure)
            {
                this.tracer.LogText(this, "Secure erasing image area...");
                command = Bb6Command.SecureErase;
            }
            else
            {
                this.tracer.LogText(this, "Erasing image area...");
                command = Bb6Command.Erase;
            }

            // Worked example: a Size of 100,000,000 gives 33 whole blocks and 33,000 ms. A Size of
            // 30,000,000 gives 10,000 ms, which the floor below raises to 15 seconds.
            int timeOut = (int)(imageWriteTlv.Size / 3000000) * 1000;  // tout = 1 second * 3mb hash block count
            if (timeOut < 15000)
            {
                timeOut = 15000;
            }

            Bb6RequestTlv requestTlv = new Bb6RequestTlv(command, this.messenger.GetNextSequenceId());
            Bb6Message message = new Bb6Message();
            message.AddTlv(requestTlv);
            message.AddTlv(imageWriteTlv);
            // The computed timeout replaces the message's own and is reused for the wait below.
            message.Timeout = timeOut;

            this.messenger.SendMessage(message);

            Bb6Tlv responseParameters;
            this.messenger.WaitForResponse(out responseParameters, message.Timeout);
            this.VerifyResponse(responseParameters);
            this.tracer.LogText(this, "Erasing completed!");
        }

        /// <summary>
        /// Only an ImageCommandStructure fills the write info; any other control command yields a
        /// fresh ImageWriteInfo with its fields left at their defaults. The offset is always eight
        /// zero bytes, and the other fields are the byte forms of the command's values in the
        /// machine's byte order.
        /// </summary>
        private ImageWriteInfo GetImageWriteInfo(ControlCommandStructure controlCommand)
        {
            ImageWriteInfo info = new ImageWriteInfo();
            if (controlCommand is ImageCommandStructure)
            {
                ImageCommandStructure imageCommand = (ImageCommandStructure)controlCommand;
                info.Size = BitConverter.GetBytes(imageCommand.ImageLength);
                info.Offset = new byte[8];
                info.Address = BitConverter.GetBytes(imageCommand.Address);
                info.StorageType = BitConverter.GetBytes(imageCommand.StorageType);
                info.StorageIndex = BitConverter.GetBytes(imageCommand.StorageIndex);
            }
            return info;
        }
    }
}
