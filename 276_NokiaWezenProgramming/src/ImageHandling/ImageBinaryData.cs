/*
 * Describes one binary subfile inside an archive by its archive path, subfile name and size, and
 * streams its content on demand. Nothing is read at construction; each StartReading call opens a
 * new EscoReader, hands it the subfile name and callbacks, and disposes the reader when reading
 * returns.
 */
using System;
using System.IO;

using Nokia.Wezen.Programming;

namespace Nokia.Wezen.Programming.ImageHandling
{
    class ImageBinaryData : IDisposable
    {
        private long subfileSize;
        private bool disposed;

        private MemoryStream dataStream;

        public long FileSize
        {
            get { return subfileSize; }
        }

        string escofile = "";
        string subfile = "";

        /// <summary>
        /// Only stores the arguments, so FileSize reports the given size without checking the
        /// archive.
        /// </summary>
        public ImageBinaryData(string escofile, string subfile, long size)
        {
            this.escofile = escofile;
            this.subfile = subfile;
            subfileSize = size;
        }

        public void StartReading(EscoCallbackData[] hashDatas)
        {
            using (EscoReader escoreader = new EscoReader(escofile))
            {
                escoreader.StartReading(subfile, hashDatas);
            }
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
                if (dataStream != null)
                {
                    dataStream.Close();
                    dataStream.Dispose();
                }
                #endregion

                disposed = true;
            }
        }
        #endregion
    }
}
