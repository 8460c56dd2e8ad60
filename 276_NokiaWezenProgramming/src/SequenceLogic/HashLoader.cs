/*
 * Sends hash-block data to the device through the messenger, one write request per callback, and
 * reports progress as responses come back. SetWriteInfo must be called first so the storage target
 * from the certificate's control command is known. LoadHashBlock then builds an image or file
 * descriptor for the current position, pads the data and sends it. Each request's sequence id and
 * byte count go into dataSent, and the response listener registered in the constructor turns them
 * into tracer progress. Failures are stored for CheckForErrors, and when a flush is required, a
 * WriteFlush request follows the block marked Done.
 */
using System;
using System.Collections;
using Nokia.Wezen.Programming.Logger;
using Nokia.Wezen.Programming.Messaging;
using Nokia.Wezen.Programming.Protocol;
using ImageFileType = Nokia.Wezen.Programming.ImageHandling.ImageFileType;

namespace Nokia.Wezen.Programming.SequenceLogic
{
    internal class HashLoader : BaseBb6Logic, IDisposable
    {
        private bool disposed;

        private UInt32 asicIndex;
        private ImageFileType fileType;
        private ImageWriteInfo imageWriteInfo;
        private FileWriteInfo fileWriteInfo;
        private UInt64 offset;
        private Bb6Command command;
        private Hashtable dataSent = new Hashtable();
        private readonly UInt64 maximumBlockSize = 128 * 1024;

        private Exception error;

        public bool FlushRequired { get; internal set; }

        public HashLoader(Messenger messenger, Tracer tracer)
            : base(messenger, tracer)
        {
            dataSent.Clear();
            FlushRequired = false;
            offset = 0;
            // From here on, the messenger calls back into this instance for every response until
            // Dispose clears the listener.
            ResponseReceivedEvent eventListener = new ResponseReceivedEvent(ProgramBlockSent);
            this.messenger.SetResponseListener(eventListener);
        }

        public void SetWriteInfo(UInt32 asicIndex, ImageHandling.ControlCommandStructure 
            controlCommand)
        {
            this.asicIndex = asicIndex;

            // An image command supplies storage type, index and start address; a file command
            // supplies storage type, index, partition and name. The offset is filled in per block
            // by CreateCommandTlv.
            if (controlCommand is ImageHandling.ImageCommandStructure)
            {
                ImageHandling.ImageCommandStructure tempCommand = 
                    (ImageHandling.ImageCommandStructure)controlCommand;

                imageWriteInfo.StorageType = BitConverter.GetBytes(tempCommand.StorageType);
                imageWriteInfo.StorageIndex = BitConverter.GetBytes(tempCommand.StorageIndex);
                imageWriteInfo.Address = BitConverter.GetBytes(tempCommand.Address);
                imageWriteInfo.Offset = new byte[0];

                fileType = ImageFileType.Image;
            }
            else if(controlCommand is ImageHandling.FileCommandStructure)
            {
                ImageHandling.FileCommandStructure tempCommand = 
                    (ImageHandling.FileCommandStructure)controlCommand;

                fileWriteInfo.Offset = new byte[0];
                fileWriteInfo.StorageType = BitConverter.GetBytes(tempCommand.StorageType);
                fileWriteInfo.StorageIndex = BitConverter.GetBytes(tempCommand.StorageIndex);
                fileWriteInfo.PartitionIndex = BitConverter.GetBytes(tempCommand.PartitionIndex);

                var ascii = new System.Text.ASCIIEncoding();
                // The name goes through ASCII decoding and encoding, and any padding bytes in the
                // command become part of it.
                fileWriteInfo.FileName = ascii.GetBytes(tempCommand.FileName);

                fileType = ImageFileType.File;
            }
            else
            {
                throw new OperationCanceledException("Error: unknwon command in certificate file found! Unable to continue.");
            }

            if (controlCommand.CommandType == 4)
            {
                command = Bb6Command.Write;
            }
            else
            {
                command = Bb6Command.Write;
            }

        }

        public void LoadHashBlock(byte[] data, UInt64 count, ImageHandling.EscoCallbackData callbackData)
        {
            try
            {
                // The block size is the smallest of 128 KiB, the bytes given and the image
                // capacity.
                UInt64 blockSize = maximumBlockSize;
                if (count < blockSize)
                {
                    blockSize = count;
                }
                // A flush is required when one block cannot hold the whole image. For example,
                // with a 300 KiB capacity and a 128 KiB block, writes are sent delayed and a
                // WriteFlush follows the last block.
                FlushRequired = blockSize < callbackData.ImageCapacity;

                if (FlushRequired && count == 0)
                {
                    // This early return still runs the finally block, so an empty final callback
                    // can trigger the flush.
                    return;
                }

                // This trims the callback buffer to the bytes actually supplied.
                Array.Resize<byte>(ref data, (int)count);

                if (callbackData.ImageCapacity < blockSize)
                {
                    blockSize = callbackData.ImageCapacity;
                }
                if (!messenger.IsAlive())
                {
                    tracer.LogText(this, "Messenger has stopped running! Cancel image loading...");
                    messenger.CheckError();
                }
                WriteData(CreateCommandTlv(blockSize, callbackData), data);

                offset += blockSize;
                Bb6Tlv tlv;

                // Only a response that is already available is checked here; later responses reach
                // ProgramBlockSent through the listener.
                if (messenger.GetResponse(out tlv))
                {
                    VerifyResponse(tlv);
                }
            }
            catch (Exception e)
            {
                // The exception is kept for CheckForErrors and still rethrown to the caller.
                error = e;
                throw;
            }
            finally
            {
                // The flush is sent once the callback reports Done, even if this block failed, and
                // it retries every 10 ms while the messenger is alive.
                if (FlushRequired && callbackData.Done)
                {
                    Bb6RequestTlv writeFlush = new Bb6RequestTlv(Bb6Command.WriteFlush, messenger.GetNextSequenceId());
                    Bb6Message message = new Bb6Message();
                    message.AddTlv(writeFlush);
                    message.Timeout = GetMessageTimeout();

                    while (!messenger.SendMessage(message) && messenger.IsAlive())
                    {
                        System.Threading.Thread.Sleep(10);
                    }
                }
            }
        }

        private int GetMessageTimeout()
        {
            // A non-zero ASIC index gets 180 seconds; index 0 gets 30. This timeout is used only
            // for the flush request.
            if (asicIndex != 0)
                return 180000;

            return 30000; // 30 seconds
        }

        public void CheckForErrors()
        {
            if (error != null)
            {
                // The device error code is carried into the new exception so callers can still
                // branch on it.
                if (error is OsblReturnedErrorException)
                {
                    throw new OsblReturnedErrorException(
                        String.Format("Loading hashblock failed with ‘{0}’",
                            error.Message),
                        ((OsblReturnedErrorException)error).ErrorCode, error);
                }
                throw new Exception(String.Format(
                    "Loading hashblock failed with ‘{0}’",
                    error.Message), error);
            }
        }

        private void WriteData(Bb6Tlv commandTlv, byte[] data)
        {
            Bb6Command messageCommand = command;

            if (FlushRequired)
            {
                messageCommand = Bb6Command.WriteDelayed;
            }

            int length = data.Length;
            // The payload is zero-padded to a multiple of 4, so 1001 bytes become 1004. The padded
            // length is what later counts toward progress.
            int remainder = length % 4;
            if (remainder != 0)
            {
                length = length + (4 - remainder);
                Array.Resize<byte>(ref data, length);
            }

            Bb6DataTlv dataTlv = new Bb6DataTlv();
            dataTlv.SetData(data);

            var write = new Bb6RequestTlv(messageCommand, messenger.GetNextSequenceId());

            Bb6Message message = new Bb6Message();
            message.AddTlv(write);
            message.AddTlv(commandTlv);
            // The request, the write descriptor and the data must be added to the message in this
            // order.
            message.AddTlv(dataTlv);

            message.Timeout = 10000; // 10 seconds

            while (!messenger.SendMessage(message) && messenger.IsAlive())
            {
                System.Threading.Thread.Sleep(10);
            }
            // The entry is recorded only after the send loop ends. Hashtable.Add throws if the
            // same sequence id is still pending.
            dataSent.Add(write.SequenceId, (UInt64)data.LongLength);
        }

        private Bb6Tlv CreateCommandTlv(UInt64 blockSize, ImageHandling.EscoCallbackData callbackData)
        {
            if (fileType == ImageHandling.ImageFileType.Image)
            {
                // The device offset is the image's base offset plus the callback's current
                // position, and the size is this block's size.
                imageWriteInfo.Offset = BitConverter.GetBytes(callbackData.ImageOffset + callbackData.CurrentPosition);
                imageWriteInfo.Size = BitConverter.GetBytes(blockSize);

                Bb6ImageTlv imageTlv = new Bb6ImageTlv();
                imageTlv.SetImageWriteInfo(imageWriteInfo);
                return imageTlv;
            }
            else
            {
                fileWriteInfo.Offset = BitConverter.GetBytes(callbackData.ImageOffset + callbackData.CurrentPosition);
                fileWriteInfo.Size = BitConverter.GetBytes(blockSize);

                Bb6FileTlv fileTlv1 = new Bb6FileTlv();
                fileTlv1.SetFileWriteInfo(fileWriteInfo);
                return fileTlv1;
            }
        }

        private void ProgramBlockSent(ResponseReceivedEventArgs e)
        {
            UInt32 sequenceId = e.SequenceId;

            // Responses for unknown sequence ids are ignored. Each known id is removed after
            // reporting, so a block is counted only once.
            if (dataSent.Count > 0 && dataSent.ContainsKey(sequenceId))
            {
                UInt64 bytesSent = (UInt64)dataSent[sequenceId];
                tracer.UpdateDataProgrammed((Int64)bytesSent);
                dataSent.Remove(sequenceId);
            }
        }

        public void Dispose()
        {
            if (!this.disposed)
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the listener stops the messenger from calling into this instance after
                // disposal.
                messenger.SetResponseListener(null);
                this.disposed = true;
            }
        }
    }
}
