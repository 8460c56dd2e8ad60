using System;
using System.Collections.Generic;
using System.IO;

using ComponentAce.Compression.Archiver;
using ComponentAce.Compression.ZipForge;

namespace Nokia.Wezen.Programming.ImageHandling
{
	/// <summary>
	/// Esco image file reader
	/// </summary>
	public class EscoReader : MemoryStream, IDisposable
	{

		public ulong chunkSize = 128U << 10; //128 KB
		private ulong dataMaxSize = 3000000;

		private ArchiveItem item;
		private bool cancelUnzipping;
		private ulong currentPosition;
		private byte[] data;
		private ulong dataSize;
		EscoCallbackData[] hashDatas;

		private ZipForge zipForge;

		public EscoReader(string escoFilePath)
		{
			zipForge = new ZipForge();
			zipForge.OpenArchive(new FileStream(escoFilePath, FileMode.Open, FileAccess.Read, FileShare.Read), false);
			zipForge.OnFileProgress += HandleFileProgress;
			// Initialize buffer for data, that will be provided for HashDatas
			data = new byte[dataMaxSize];
		}

		/// <summary>
		/// Get file size by file name
		/// </summary>
		/// <param name="fileName">file name</param>
		/// <returns>length</returns>
		public long GetFileSize(string fileName)
		{
			long length = 0;

			// Find desired file
			item = new ArchiveItem();
			if (zipForge.FindFirst("*.*", ref item))
			{
				do
				{
					if (item.FileName == fileName)
					{
						length = item.UncompressedSize;
						break;
					}
				}
				while (zipForge.FindNext(ref item));
			}

			item = null;
			return length;
		}

		public Dictionary<string, int> GetFilesFromArchive()
		{
			var resultList = new Dictionary<string, int>();
 
			ReaderCallback callBack = null;
			int currentMagicNumber = -1;

			try
			{
 
				item = new ArchiveItem();
				if (zipForge.FindFirst("*.*", ref item))
				{
					do
					{
						dataSize = 0;
						currentPosition = 0;

						if (callBack == null) {
							callBack = (buffer, count, hashData) => {
								var magicNumberBytes = new byte[4]; // Magic number is the four first bytes in header
								Array.Copy(buffer, 0, magicNumberBytes, 0, 4);
								Array.Reverse(magicNumberBytes);
								currentMagicNumber = BitConverter.ToInt32(magicNumberBytes, 0);
							};
						}

						hashDatas = new EscoCallbackData[] { new EscoCallbackData(callBack, 0, 4, null), };
						cancelUnzipping = false;
						try
						{
							currentMagicNumber = -1;
							zipForge.ExtractToStream(item.FileName, this);
						}
						catch (InvalidOperationException)
						{
							// Nop;
						}
						finally
						{
							hashDatas = null;
							cancelUnzipping = false;
						}

						resultList.Add(item.FullName, currentMagicNumber);
					}
					while (zipForge.FindNext(ref item));
				}

				item = null;
				return resultList;
			}
			finally
			{
				hashDatas = null;
				cancelUnzipping = false;
			}
		}

		/// <summary>
		/// Start reading files
		/// </summary>
		public void StartReading(string fileName, EscoCallbackData[] hashDatas)
		{
			// Check that datas are given in right order and that buffers don't overlay
			Array.Sort(hashDatas, (i1, i2) => i1.ImageOffset.CompareTo(i2.ImageOffset));
			Array.ForEach(hashDatas, i => {
				if (Array.Find(hashDatas, j => j.ImageOffset > i.ImageOffset && j.ImageOffset <= i.ImageEndOffset) != null) {
					throw new Exception("Hashes overlay each other! Cannot continue!");
				}
			});

			// Find desired file
			item = new ArchiveItem();
			if (zipForge.FindFirst("*.*", ref item))
			{
				do
				{
					if (item.FileName == fileName)
					{
						cancelUnzipping = false;
						this.hashDatas = hashDatas;
						currentPosition = 0;
						dataSize = 0;
						try
						{
							// Start unzip. It will launch OnFileProgress delegate below. All data is sent to this Stream (this).
							zipForge.ExtractToStream(item.FileName, this);
						}
						catch (InvalidOperationException)
						{
							// Cancel operation throws exceptions. Operation may be intenally canceled after processing but does not help.
							if (!cancelUnzipping)
								throw;
						}
						finally
						{
							this.hashDatas = null;
							cancelUnzipping = false;
						}
						return;
					}
				}
				while (zipForge.FindNext(ref item));
			}

			item = null;
			// Didn't find the desired file
			throw new FileNotFoundException(string.Format("Could find {0} in archive", fileName));
		}

		/// <summary>
		/// Write data to MemoryStream
		/// </summary>
		/// <param name="buffer">data buffer</param>
		/// <param name="offset">offset</param>
		/// <param name="count">how much data</param>
		public override void Write(byte[] buffer, int offset, int count)
		{
			bool stop = true;
			foreach (var hashData in hashDatas)
			{
				if (!hashData.Done)
					Write(buffer, (ulong)count, hashData);
				stop = stop && hashData.Done;
			}

			currentPosition += (ulong)count;

			if (stop) cancelUnzipping = true;
		}

		private void Write(byte[] buffer, ulong count, EscoCallbackData hashData)
		{
			ulong start = 0;
			ulong end = count;
			if (currentPosition + count < hashData.ImageOffset) // Not yet started
				return;

			if (currentPosition > hashData.ImageOffset + hashData.ImageCapacity) // Already finished
				return;
			try
			{
				if (currentPosition < hashData.ImageOffset)
					start = hashData.ImageOffset - currentPosition;

				if (currentPosition + count >= hashData.ImageOffset + hashData.ImageCapacity)
					end = count - ((currentPosition + count) - (hashData.ImageOffset + hashData.ImageCapacity));

				Array.Copy(buffer, (long)start, this.data, (long)dataSize, (long)(end - start));
				dataSize += end - start;
			}
			finally
			{
				ManageDataBuffer(hashData);

				if (currentPosition + count >= hashData.ImageOffset + hashData.ImageCapacity
					|| currentPosition + count >= (ulong)item.UncompressedSize)
				{
					// WE have reached the end of the zip file
					// For last Flush
					Flush(hashData);
				}
			}
		}

		public new void Dispose()
		{
			zipForge.OnFileProgress -=  HandleFileProgress;
			zipForge.CloseArchive();
			zipForge.Dispose();
			base.Dispose();
		}

		public void Flush(EscoCallbackData hashData)
		{
			if (!hashData.Done) // Prevent double use
			{
				hashData.Done = true;
				hashData.Callback(data, dataSize, hashData);
				hashData.MovePosition(dataSize);

				dataSize = 0;
			}
		}

		/// <summary>
		/// Manage data buffer when data is bigger than chunkSize
		/// </summary>
		private void ManageDataBuffer(EscoCallbackData hashData)
		{
			while (dataSize >= chunkSize)
			{
				ulong newOffset = chunkSize;
				hashData.Callback(data, chunkSize, hashData);
				hashData.MovePosition(chunkSize);
				Array.Copy(data, (long)newOffset, data, 0, (long)(dataSize - newOffset));
				dataSize -= newOffset;
			}
		}

		/// <summary>
		/// Called on progress events
		/// </summary>
		private void HandleFileProgress(object sender, string filename, double progress, TimeSpan timeelapsed, TimeSpan timeleft, ProcessOperation operation, ProgressPhase progressphase, ref bool cancel)
		{
			if (cancelUnzipping)
			{
				// Cancels
				throw new InvalidOperationException("operation canceled");
			}
		}

	}
}
