/*
 * Loads an archive from disk, sorts its subfiles into certificates and a binary, and answers
 * questions about them. LoadFile must run first. It lists the archive's subfiles and parses each
 * one whose id matches the certificate TLV id into an ImageCertificate. Any other subfile is
 * recorded as an ImageBinaryData that holds only its name and size. After loading, the getters
 * search the certificate list in order for write or erase commands. They also report the binary's
 * size, the highest authentication level and the first certificate's ASIC index. Dispose clears
 * the certificate list and disposes the binary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Nokia.Wezen.Programming.Logger;

namespace Nokia.Wezen.Programming.ImageHandling
{
    class ImageFile : IDisposable
    {
        private readonly Tracer tracer;
        private FileInfo fileInfo;

        /// <summary>
        /// Certificates are kept in archive listing order, and the write and erase lookups return
        /// the first match from this list.
        /// </summary>
        private List<ImageCertificate> certificates = new List<ImageCertificate>();
        /// <summary>
        /// Stays at the enum default, None (0), until LoadFile raises it to the highest level found
        /// among the certificates.
        /// </summary>
        private AuthenticationLevel authReq;

        /// <summary>
        /// Stays null until LoadFile meets a non-certificate subfile; if there are several, the
        /// last one seen replaces the earlier ones.
        /// </summary>
        private ImageBinaryData binary;
        MemoryStream stream = new MemoryStream();
        bool disposed;

        public ImageFile(FileInfo fileInfo, Tracer tracer)
        {
            this.tracer = tracer;
            this.fileInfo = fileInfo;
        }

        public FileInfo FileInfo
        {
            get { return fileInfo; }
        }

        public AuthenticationLevel AuthenticationLevelRequired
        {
            get { return authReq; }
        }

        /// <summary>
        /// Returns 0 when no certificates are loaded, so a call before LoadFile gives 0 rather than
        /// an error.
        /// </summary>
        public uint GetAsicIndex()
        {
            if (certificates.Count > 0)
                return certificates[0].AsicIndex;

            return 0;
        }

        public void LoadFile()
        {
            tracer.LogText(this, "Loading file " + fileInfo.FullName);

            Dictionary<string, int> subfiles;
            #region Parse header TLV files

            // Each step opens its own EscoReader on the same path and disposes it straight away,
            // so no reader stays open between subfiles.
            using (EscoReader escoReader = new EscoReader(fileInfo.FullName))
                subfiles = escoReader.GetFilesFromArchive();

            foreach (KeyValuePair<string, int> subfile in subfiles)
            {
                // Subfiles are told apart only by the integer id from the archive listing; any id
                // other than the certificate TLV id is treated as binary.
                if (subfile.Value == (int)CertificateTlvId.Wp7CertificateTlv)
                {
                    #region Parse Certificate

                    using (stream = new MemoryStream())
                    {
                        // Parse certificate
                        ImageCertificate certificate = new ImageCertificate();
                        // The certificate collects the subfile bytes through its AddDataChunck
                        // callback, and Initialize runs only after StartReading has returned.
                        ReaderCallback callback = certificate.AddDataChunck;
                        using (EscoReader escoReader = new EscoReader(fileInfo.FullName))
                            escoReader.StartReading(subfile.Key, new EscoCallbackData[] { new EscoCallbackData(callback, 28, null) });
                        certificate.Initialize();

                        // Store information
                        certificates.Add(certificate);
                    }

                    #endregion
                }
                else
                {
                    #region Find that this is not certificate, assume that it is Binary

                    long binarySize = 0;
                    using (EscoReader escoReader = new EscoReader(fileInfo.FullName))
                        binarySize = escoReader.GetFileSize(subfile.Key);

                    // Only the name and size are kept here; the bytes are read later through
                    // ImageBinaryData.StartReading.
                    binary = new ImageBinaryData(fileInfo.FullName, subfile.Key, binarySize);

                    #endregion
                }
            }

            #endregion

            #region Check if certificates found

            // An archive with only binary subfiles is rejected here, before the authentication
            // level is computed.
            if (certificates.Count < 1)
                throw new OperationCanceledException("ERROR: No certificates found inside esco package. Invalid file!");

            #endregion

            #region Check authentication level needed

            // Example: certificates at Care (1) and RnD (3) give authReq RnD (3); if none is above
            // None, it stays None.
            foreach (ImageCertificate certificate in certificates)
            {
                if (certificate.AuthenticationLevel > authReq)
                    authReq = certificate.AuthenticationLevel;
            }

            #endregion
        }

        private void StoreCertificateChunk(byte[] buffer, long count)
        {
            stream.Write(buffer, 0, (int)count);
        }

        public ImageBinaryData GetBinary()
        {
            return binary;
        }

        /// <summary>
        /// Returns true with the first certificate whose command is an image write, a file write or
        /// a key storage update; otherwise returns false with a null out value.
        /// </summary>
        public bool GetWriteCertificate(out ImageCertificate writeCertificate)
        {
            writeCertificate = null;

            foreach (ImageCertificate certificate in certificates)
            {
                if (certificate.ControlCommand.CommandType == (uint)ControlCommandId.ImageWrite ||
                    certificate.ControlCommand.CommandType == (uint)ControlCommandId.FileWrite ||
                    certificate.ControlCommand.CommandType == (uint)ControlCommandId.UpdateKeyStorage)
                {
                    writeCertificate = certificate;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Image erase and file erase are both checked for each certificate in list order, so the
        /// earlier certificate wins whichever kind it is.
        /// </summary>
        public bool GetEraseCertificate(out ImageCertificate eraseCertificate)
        {
            eraseCertificate = null;

            foreach (ImageCertificate certificate in certificates)
            {
                if ((certificate.ControlCommand.CommandType == (uint)ControlCommandId.ImageErase))
                {
                    eraseCertificate = certificate;
                    return true;
                }
                if (certificate.ControlCommand.CommandType == (uint)ControlCommandId.FileErase)
                {
                    eraseCertificate = certificate;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns 0 when the archive had no binary subfile or LoadFile has not run.
        /// </summary>
        public long GetDataSize()
        {
            if (binary != null)
                return binary.FileSize;

            return 0;
        }

        /// <summary>
        /// Only the first erase certificate is checked. If it is image type, the size comes from
        /// its control command length. A file-type first match gives 0, even if an image erase
        /// follows later in the list.
        /// </summary>
        public long GetEraseAreaSize()
        {
            long eraseAreaSize = 0;

            ImageCertificate eraseCertificate;
            if (GetEraseCertificate(out eraseCertificate))
            {
                if (eraseCertificate.GetImageFileType() == ImageFileType.Image)
                    eraseAreaSize = eraseCertificate.ControlCommand.Length;
            }

            return eraseAreaSize;
        }

        #region Dispose

        /// <summary>
        /// Calls after the first do nothing, because Dispose(true) sets disposed.
        /// </summary>
        public void Dispose()
        {
            if (!disposed)
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                #region Streams
                if (certificates != null)
                    certificates.Clear();
                if (binary != null)
                    binary.Dispose();
                #endregion

                disposed = true;
            }
        }
        #endregion
    }
}
