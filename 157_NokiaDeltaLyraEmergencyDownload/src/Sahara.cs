/*
 * Runs the host side of the Sahara exchange over a Connection. Every operation starts with
 * Handshake, which receives the target's hello and answers with a hello response naming the wanted
 * mode, then runs a packet exchange for that mode using the SaharaPackets classes. Download
 * answers ReadData requests from a file until an end-of-image-transfer packet arrives, then closes
 * the session with Done. ReadPublicId runs two client commands and hashes part of their output.
 * Each receive uses the same five-second timeout, and every failed Send or Receive is rethrown as
 * SaharaException with the original as inner exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Nokia.Delta.Connectivity;
using Nokia.Delta.Diagnostics;
using System.IO;

namespace Nokia.Delta.Lyra.EmergencyDownload
{
    /// <summary>
    /// Keeps no session state besides the connection, and each public call does its own handshake,
    /// so the device must be sending a fresh hello whenever one is started.
    /// </summary>
    internal class Sahara : IDisposable
    {
        /// <summary>
        /// Default timeout for receiving data
        /// </summary>
        private readonly TimeSpan defaultTimeOut = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Connection for sending and receiving protocol packets
        /// </summary>
        private Connection connection;

        /// <summary>
        /// Initializes a new instance of the <see cref="Sahara"/> class.
        /// </summary>
        /// <param name="connection">The connection for sending and receiving packets.</param>
        public Sahara(Connection connection)
        {
            // The connection is used as given by every exchange, and Dispose only drops the
            // reference without calling anything on it.
            this.connection = connection;
        }

        /// <summary>
        /// Closes up the class for future use.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // No finalizer is declared here, but suppressing finalization keeps the pattern
            // correct for derived classes that add one.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose method for inheritance support.
        /// </summary>
        /// <param name="disposing">When set to true, disposing is explcitly called.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // After disposal any call on this instance fails at its first Send or Receive with
                // a NullReferenceException, which the surrounding try/catch blocks wrap in
                // SaharaException.
                connection = null;
            }
        }

        /// <summary>
        /// Handles the image transfer
        /// </summary>
        /// <param name="filePath">The path to sahara file.</param>
        public void Download(string filePath)
        {
            Tracer<Sahara>.WriteInformation("Enter download loop");
            // The path is checked before the handshake, so an empty path exchanges no packets with
            // the device.
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentException("Path to sahara file is not given. ", "filePath");
            }

            Tracer<Sahara>.WriteInformation("Sahara will use: {0}", filePath);
            // Asking for image-transfer-pending mode makes the target drive the transfer by
            // sending ReadData requests that this loop serves.
            Handshake(Mode.ImageTransferPending);

            var done = false;
            // One Packet is reused: setting Value replaces its whole byte list, so nothing carries
            // over between iterations.
            var commandPacket = new Packet();
            while (!done)
            {
                try
                {
                    commandPacket.Value = connection.Receive(defaultTimeOut);
                }
                catch (Exception ex)
                {
                    throw new SaharaException("Sahara communication issue.", ex);
                }

                // An empty receive is rejected first because reading CommandIdentifier from fewer
                // than four bytes would throw inside BitConverter.
                if (!commandPacket.Value.Any())
                {
                    throw new SaharaException("Received empty command package.");
                }
                else
                {
                    // The command identifier is the first four bytes of whatever the target sent.
                    switch (commandPacket.CommandIdentifier)
                    {
                        case CommandIdentifier.TargetCmdReadData:
                            Tracer<Sahara>.WriteInformation("Received read data command");
                            // Each ReadData request is answered with only the requested raw file
                            // bytes, with no packet header, and the loop then waits for the next
                            // request.
                            SendRawData(new ReadDataPacket(commandPacket.Value), filePath);
                            break;
                        case CommandIdentifier.TargetCmdEndOfImageTransfer:
                            Tracer<Sahara>.WriteInformation("Received end of image transfer command");
                            var endOfImageTransferPacket = new EndOfImageTransferPacket(commandPacket.Value);
                            // Status is read from offset 0x0C of the end-of-image-transfer packet,
                            // and only Success counts as a finished transfer.
                            if (endOfImageTransferPacket.Status != StatusCode.Success)
                            {
                                Tracer<Sahara>.WriteError("Image transfer ended with failure: {0}", endOfImageTransferPacket.Status.ToString());
                                Reset();
                                throw new SaharaException(string.Format("Image transfer ended with failure: {0}", endOfImageTransferPacket.Status));
                            }
                            else
                            {
                                Tracer<Sahara>.WriteInformation("Image transfer ended with success");
                                // On success the host still has to send Done and check its reply.
                                // If Done throws, the exception leaves the loop even though done
                                // is still false.
                                Done();
                                done = true;
                            }

                            break;
                        default:
                            // Any unexpected command ends the loop with a reset and an exception,
                            // so the caller can tell this case from a successful transfer.
                            Reset();
                            throw new SaharaException(string.Format("Device sent unexpected command identifier: {0}", commandPacket.CommandIdentifier));
                    }
                }
            }
        }

        /// <summary>
        /// Reads the public id.
        /// </summary>
        /// <returns>Public Id bytes</returns>
        public IEnumerable<byte> ReadPublicId()
        {
            Tracer<Sahara>.WriteInformation("Read public id");
            // Each CommandExecute call does a full handshake in command mode, so the device must
            // send a new hello before the second command too.
            var serialPart = new List<byte>(CommandExecute(ClientCommand.SerialNumberRead));
            // Takes bytes 20 to 23 of the hardware id response. If that response is shorter than
            // 24 bytes, Take returns fewer bytes, possibly none.
            serialPart.AddRange(CommandExecute(ClientCommand.MsmHwIdRead).Skip(20).Take(4));
            // Keeps only the high nibble of the last byte, for example 0x3C becomes 0x30. If both
            // responses add no bytes, the index is -1 and List throws.
            serialPart[serialPart.Count - 1] = (byte)(0xF0 & serialPart.Last());
            var sha1 = new SHA1CryptoServiceProvider();
            // The result is always the 20-byte SHA-1 digest of the combined bytes.
            return sha1.ComputeHash(serialPart.ToArray());
        }

        /// <summary>
        /// Reads loader memory.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="length">The length.</param>
        /// <returns>Data from loader memory</returns>
        private IEnumerable<byte> ReadMemory(uint address, uint length)
        {
            Tracer<Sahara>.WriteInformation("Read from memory address {0:X08}, length {1}", address, length);
            // Memory-debug sequence: hello and hello response, a MemoryDebug packet from the
            // target, one MemoryRead request, then the memory bytes in a single receive.
            Handshake(Mode.MemoryDebug);
            var commandPacket = new Packet();
            try
            {
                commandPacket.Value = connection.Receive(defaultTimeOut);
            }
            catch (Exception ex)
            {
                throw new SaharaException("Sahara communication issue.", ex);
            }

            if (commandPacket.CommandIdentifier != CommandIdentifier.TargetCmdMemoryDebug)
            {
                // A wrong identifier here resets the target before throwing, so it does not stay
                // in memory-debug mode.
                Reset();
                throw new SaharaException(string.Format("Device didn't respond with expected command identifier. Expected {0}, got {1}", CommandIdentifier.TargetCmdMemoryDebug, commandPacket.CommandIdentifier));
            }

            try
            {
                var memoryReadPacket = new MemoryReadPacket() { Address = address, Length = length };
                // The packet is 16 bytes: the header, then the address at offset 8 and the length
                // at offset 12.
                connection.Send(memoryReadPacket.Value.ToArray(), (uint)memoryReadPacket.PacketLength);
            }
            catch (Exception ex)
            {
                throw new SaharaException("Failed to send Memory read packet", ex);
            }

            IEnumerable<byte> memoryBytes;
            try
            {
                memoryBytes = connection.Receive(defaultTimeOut);
            }
            catch (Exception ex)
            {
                throw new SaharaException("Sahara communication issue.", ex);
            }

            // A short or long reply is rejected, not truncated or padded. For example, length
            // 0x100 needs exactly 256 bytes in that one receive.
            if (memoryBytes.Count() != length)
            {
                throw new SaharaException(string.Format("Device didn't respond with expected length of data. Expected {0}, got {1}", length, memoryBytes.Count()));
            }

            Reset(); // Reset for future commands
            return memoryBytes;
        }

        /// <summary>
        /// Does the client command execute.
        /// </summary>
        /// <param name="clientCommand">The client command.</param>
        /// <returns>Data from loader memory after command execution</returns>
        private IEnumerable<byte> CommandExecute(ClientCommand clientCommand)
        {
            Tracer<Sahara>.WriteInformation("Execute client command {0}", clientCommand);
            // Command-mode sequence: hello and hello response, CommandReady from the target,
            // CommandExecute, CommandExecuteResponse giving the data length, CommandExecuteData,
            // the raw data, and last a switch back to image-transfer-pending mode.
            Handshake(Mode.Command);
            var commandPacket = new Packet();
            try
            {
                commandPacket.Value = connection.Receive(defaultTimeOut);
            }
            catch (Exception ex)
            {
                throw new SaharaException("Sahara communication issue.", ex);
            }

            if (commandPacket.CommandIdentifier != CommandIdentifier.TargetCmdCommandReady)
            {
                    throw new SaharaException(string.Format("Device didn't respond with expected command identifier. Expected {0}, got {1}", CommandIdentifier.TargetCmdCommandReady, commandPacket.CommandIdentifier));
            }
            Tracer<Sahara>.WriteInformation("Received command ready command");
            // The constructor sets only the 12-byte size and length, so the identifier must be set
            // here before sending.
            var commandExecutePacket = new CommandExecutePacket() { ClientCommand = clientCommand, CommandIdentifier = CommandIdentifier.HostCmdCommandExecute };

            try
            {
                connection.Send(commandExecutePacket.Value.ToArray(), (uint)commandExecutePacket.PacketLength);
            }
            catch (Exception ex)
            {
                throw new SaharaException("Failed to send Command Execute packet", ex);
            }
            var commandExecuteResponsePacket = new CommandExecuteResponsePacket();
            try
            {
                commandExecuteResponsePacket.Value = connection.Receive(defaultTimeOut);
            }
            catch (Exception ex)
            {
                throw new SaharaException("Sahara communication issue.", ex);
            }

            if (commandExecuteResponsePacket.CommandIdentifier != CommandIdentifier.TargetCmdCommandExecuteResp)
            {
                throw new SaharaException(string.Format("Device didn't respond with expected command identifier. Expected {0}, got {1}", CommandIdentifier.TargetCmdCommandExecuteResp, commandExecuteResponsePacket.CommandIdentifier));
            }
            else if (commandExecuteResponsePacket.ResponseLength < 0)
            {
                throw new SaharaException("Device responded with negative number of data length.");
            }

            // The same packet is sent again with only the identifier changed, so the client
            // command field matches the execute request.
            commandExecutePacket.CommandIdentifier = CommandIdentifier.HostCmdCommandExecuteData;

            try
            {
                connection.Send(commandExecutePacket.Value.ToArray(), (uint)commandExecutePacket.PacketLength);
            }
            catch (Exception ex)
            {
                throw new SaharaException("Failed to send Command Execute Data packet", ex);
            }

            IEnumerable<byte> responseBytes;
            try
            {
                responseBytes = connection.Receive(defaultTimeOut);
            }
            catch (Exception ex)
            {
                throw new SaharaException("Sahara communication issue.", ex);
            }

            // The data must arrive in one receive of exactly the announced length. For example, a
            // ResponseLength of 32 needs exactly 32 bytes.
            if (responseBytes.Count() != commandExecuteResponsePacket.ResponseLength)
            {
                throw new SaharaException(string.Format("Device didn't respond with expected length of data. Expected {0}, got {1}", commandExecuteResponsePacket.ResponseLength, responseBytes.Count()));
            }

            // No reply is read for the switch-mode packet, so the next call begins again by
            // waiting for a hello.
            var commandSwitchModePacket = new CommandSwitchMode() { Mode = Mode.ImageTransferPending };

            try
            {
                // Both the switch-mode packet and the execute packet are 12 bytes long, so the
                // length passed equals this packet's size.
                connection.Send(commandSwitchModePacket.Value.ToArray(), (uint)commandExecutePacket.PacketLength);
            }
            catch (Exception ex)
            {
                throw new SaharaException("Failed to send Command Switch mode packet", ex);
            }

            return responseBytes;
        }

        /// <summary>
        /// Transfer the done command to device to signal the end of session.
        /// </summary>
        /// <exception cref="SaharaException">Thrown when sending packet or the resulting response does not receive expected data.</exception>
        private void Done()
        {
            Tracer<Sahara>.WriteInformation("Send done");
            // Done carries only the 8-byte header: the identifier and a length of 8.
            var donePacket = new Packet() { CommandIdentifier = CommandIdentifier.HostCmdDone, PacketLength = 8 };
            try
            {
                connection.Send(donePacket.Value.ToArray(), (uint)donePacket.PacketLength);
            }
            catch (Exception ex)
            {
                throw new SaharaException("Failed to send done packet", ex);
            }

            var responsePacket = new Packet();
            try
            {
                responsePacket.Value = connection.Receive(defaultTimeOut);
            }
            catch (Exception ex)
            {
                throw new SaharaException("Failed to receive done response", ex);
            }

            if (!responsePacket.Value.Any())
            {
                throw new SaharaException("No response to Done command");
            }

            // The target may answer Done with either a done response or an end-of-image-transfer
            // packet. Both are accepted if their status is Success.
            switch (responsePacket.CommandIdentifier)
            {
                case CommandIdentifier.TargetCmdDoneResp:
                    Tracer<Sahara>.WriteInformation("Received done response");
                    var donePacketResponse = new DoneResponsePacket(responsePacket.Value);
                    // The done response carries the image transfer status at offset 8.
                    if (donePacketResponse.ImageTransferStatus != StatusCode.Success)
                    {
                        throw new SaharaException(string.Format("Image transfer did not end successfully. Status received: {0}", donePacketResponse.ImageTransferStatus.ToString()));
                    }

                    break;
                case CommandIdentifier.TargetCmdEndOfImageTransfer:
                    Tracer<Sahara>.WriteInformation("Received end of image transfer response");
                    var eotPacket = new EndOfImageTransferPacket(responsePacket.Value);
                    if (eotPacket.Status != StatusCode.Success)
                    {
                        // Reset device
                        Reset();
                        // A failed end of image transfer here resets the device and throws.
                        throw new SaharaException(string.Format("Image transfer ended with failure: {0}", eotPacket.Status));
                    }

                    break;
                default:
                    // Any other identifier is rejected, and the message shows the identifier as
                    // eight hex digits.
                    throw new SaharaException(string.Format("Device did not respond with correct command identifier. Got: {0:X08}", (int)responsePacket.CommandIdentifier));
            }
        }

        /// <summary>
        /// Sends the data from extracted file.
        /// </summary>
        /// <param name="readDataPacket">The <see cref="ReadDataPacket"/> with relevant information.</param>
        /// <param name="filePath">The path to sahara file.</param>
        /// <exception cref="SaharaException">Thrown when sending the data out did not succeed</exception>
        private void SendRawData(ReadDataPacket readDataPacket, string filePath)
        {
            var dataOffset = readDataPacket.DataOffset;
            var dataLength = readDataPacket.DataLength;
            // The file is opened anew for each ReadData request and closed once the data is sent
            // or the range check fails.
            var fileReader = new BinaryReader(File.OpenRead(filePath));
            // The sum is taken as long so a large offset plus length cannot wrap to a negative
            // int. For example, with a 1000-byte file, offset 900 and length 200 give 1100, which
            // exceeds 1000 and is rejected.
            if (dataOffset < 0 || dataLength < 0 || (long)dataOffset + dataLength > fileReader.BaseStream.Length)
            {
                fileReader.Dispose();
                throw new SaharaException(string.Format("Requested data is outside of the sahara file. Offset: {0}, length: {1}", dataOffset, dataLength));
            }

            var data = new byte[dataLength];
            fileReader.BaseStream.Seek(dataOffset, SeekOrigin.Begin);
            fileReader.Read(data, 0, dataLength);

            try
            {
                // The send length comes from the request itself, so exactly the requested bytes go
                // out.
                connection.Send(data, (uint)readDataPacket.DataLength);
            }
            catch (Exception ex)
            {
                throw new SaharaException(string.Format("Failed to send raw data. Offset: {0}, length: {1}", readDataPacket.DataOffset, readDataPacket.DataLength), ex);
            }
            finally
            {
                fileReader.Dispose();
            }
        }

        /// <summary>
        /// Tries to exchange hello and hello response.
        /// </summary>
        /// <exception cref="SaharaException">Thrown when sending packet or the resulting response does not receive expected data.</exception>
        private void Handshake(Mode mode)
        {
            Tracer<Sahara>.WriteInformation("Exchange handshake.");
            // HelloPacket reads the protocol versions at offsets 8 and 0x0C of the received bytes.
            var commandPacket = new HelloPacket();
            try
            {
                commandPacket.Value = connection.Receive(defaultTimeOut);
            }
            catch (Exception ex)
            {
                throw new SaharaException("Sahara communication issue.", ex);
            }

            // An empty hello triggers a reset and an exception, so the caller does not carry on as
            // if the handshake had succeeded.
            if (!commandPacket.Value.Any())
            {
                Reset();
                throw new SaharaException("Received empty hello packet");
            }
            else if(commandPacket.CommandIdentifier != CommandIdentifier.TargetCmdHello || commandPacket.PacketLength != 48)
            {
                throw new SaharaException("Received packet was not of hello packet type");
            }

            // The target's own version numbers are echoed back. The constructor has already
            // zero-filled 48 bytes and set the identifier and length.
            var helloResponsePacket = new HelloResponsePacket()
            {
                ProtocolVersion = commandPacket.ProtocolVersion,
                LowestCompatibleVersion = commandPacket.LowestCompatibleVersion,
                Mode = mode,
                Status = StatusCode.Success
            };

            try
            {
                connection.Send(helloResponsePacket.Value.ToArray(), (uint)helloResponsePacket.PacketLength);
            }
            catch (Exception ex)
            {
                throw new SaharaException("Failed to send hello response packet", ex);
            }
        }

        /// <summary>
        /// Sends reset packet to loader.
        /// </summary>
        /// <exception cref="SaharaException">
        /// Thrown when sending packet or the resulting response does not receive expected data.
        /// </exception>
        private void Reset()
        {
            Tracer<Sahara>.WriteInformation("Reset command");
            // Reset is header-only: the identifier and a length of 8.
            var resetPacket = new Packet() { CommandIdentifier = CommandIdentifier.HostCmdReset, PacketLength = 8 };
            try
            {
                connection.Send(resetPacket.Value.ToArray(), (uint)resetPacket.PacketLength);
            }
            catch (Exception ex)
            {
                throw new SaharaException("Failed to send reset command packet", ex);
            }

            var responsePacket = new Packet();
            try
            {
                responsePacket.Value = connection.Receive(defaultTimeOut);
            }
            catch (Exception ex)
            {
                throw new SaharaException("Failed to receive reset response", ex);
            }

            if (!responsePacket.Value.Any())
            {
                throw new SaharaException("No response to reset command");
            }
            else if (responsePacket.CommandIdentifier != CommandIdentifier.TargetCmdResetResp)
            {
                throw new SaharaException(string.Format("Device did not respond with correct command identifier. Wanted {0:X08}, Got: {1:X08}", resetPacket.PacketLength, (int)responsePacket.CommandIdentifier));
            }
        }
    }
}
