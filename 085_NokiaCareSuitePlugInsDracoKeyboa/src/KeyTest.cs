/*
 * Drives the keyboard test on a connected device over ISI messaging. Start, Stop and GetResults
 * each send the same four-byte test request with a different action code, through
 * KbdSendAndWaitResponse. That helper waits up to five seconds for the reply, checks it, and
 * parses any key-result sub-block into parallel key-code and result arrays. GetResults then turns
 * those arrays into a KeyItems list. Every failure leaves the public methods as an
 * InvalidOperationException that carries only the underlying error's message, with a
 * method-specific prefix or format added.
 */
using System;
using System.Text;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Fuse.Messages;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.DracoKeyboardTest
{
    internal class KeyTest
    {
        /// <summary>
        /// Size of the key buffers. GetResults passes it as the largest number of keys a reply may
        /// hold.
        /// </summary>
        private const int MaxKeys = 1024;
        private readonly IDracoIsiMessaging dracoMessaging;

        public struct KbdMsg
        {
            public const int PnRoutingReq = 0x00;
            public const int PnKey = 0x0C;
            public const int PnTest = 0x40;

            public const int TestStart = 0x0F;

            public const int KbdOk = 0x00;
            public const int KbdTestReq = 0x15;
            public const int KbdTestResp = 0x16;

            public const int KbdTestUiStart = 0x00;
            public const int KbdTestUiStop = 0x02;
            public const int KbdTestUiResultGet = 0x01;

            public const int KbdTestUiKeyResult = 0x02;
            public const int KbdTestUiRotatorResult = 0x04;
        }

        /// <summary>
        /// Byte positions counted from MessageIdIndex plus the running sub-block offset. The first
        /// sub-block's type byte sits at MessageIdIndex + 3.
        /// </summary>
        public struct KbdMsgPos
        {
            public const int KeyTableLen = 4;
            public const int SbLengthPos = 5;
            public const int NumberOfKeysLengthPos = 9;
            public const int KbdResStartPos = 11;
        }

        public KeyTest(IDracoIsiMessaging dracoMessaging)
        {
            if (dracoMessaging == null)
            {
                throw new ArgumentNullException("dracoMessaging");
            }

            this.dracoMessaging = dracoMessaging;
        }

        public void Start()
        {
            try
            {
                ushort[] keyCodes = new ushort[MaxKeys];
                byte[] keyResults = new byte[MaxKeys];
                // Zero is both the input capacity and the output count. With capacity zero, a
                // reply whose key-result sub-block lists any keys throws "Too long for buffer",
                // which surfaces as "Test not started".
                ushort keysLength = 0;

                this.KbdSendAndWaitResponse(KbdMsg.KbdTestUiStart, ref keyCodes, ref keyResults, ref keysLength);
            }
            catch (InvalidOperationException ex)
            {
                // Only the message survives here. The caught exception is not kept as the inner
                // exception.
                throw new InvalidOperationException("Test not started: " + ex.Message);
            }
        }

        public void Stop()
        {
            try
            {
                ushort[] keyCodes = new ushort[MaxKeys];
                byte[] keyResults = new byte[MaxKeys];
                ushort keysLength = 0;

                this.KbdSendAndWaitResponse(KbdMsg.KbdTestUiStop, ref keyCodes, ref keyResults, ref keysLength);
            }
            catch (InvalidOperationException ex)
            {
                throw new InvalidOperationException("Test not stopped: " + ex.Message);
            }
        }

        public KeyItems GetResults()
        {
            KeyItems result = new KeyItems();
            // length goes in as the buffer capacity (1024) and comes back as the number of keys
            // parsed. If the call fails, length still holds whatever the helper last set (0 for a
            // bad reply, 1024 for an oversized one), and the error text reports that value.
            ushort length = MaxKeys;

            try
            {
                ushort[] keyCodes = new ushort[MaxKeys];
                byte[] keyResults = new byte[MaxKeys];

                this.KbdSendAndWaitResponse(KbdMsg.KbdTestUiResultGet, ref keyCodes, ref keyResults, ref length);
                if (length > 0)
                {
                    // Keys are added in the order the device listed them, and only the first
                    // length entries of the arrays are filled.
                    for (int i = 0; i < length; ++i)
                    {
                        result.Add(keyCodes[i], keyResults[i]);
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(CultureInfo.InvariantCulture, "GetResults: length {0}, ({1})", length, ex.Message);
                throw new InvalidOperationException(sb.ToString());
            }

            return result;
        }

        /// <summary>
        /// action selects start, stop or result fetch. keysLength is read as the capacity of
        /// keyCodes and keyResults and overwritten with the key count. It becomes 0 when the reply
        /// has no key-result sub-block, an empty table or an error code. Every exception raised
        /// inside, including the ones thrown here, is rethrown as an InvalidOperationException with
        /// the same message.
        /// </summary>
        private void KbdSendAndWaitResponse(byte action, ref ushort[] keyCodes, ref byte[] keyResults, ref ushort keysLength)
        {
            try
            {
                IsiMessage request = new IsiMessage();
                request.Resource = KbdMsg.PnKey;

                // Request payload: a zero byte, the test request id, the action, and a trailing
                // zero byte.
                request.Data = new byte[]
                {
                    0,
                    KbdMsg.KbdTestReq,
                    action,
                    0
                };

                IsiMessage response = this.dracoMessaging.SendAndReceive(request, TimeSpan.FromSeconds(5));
                
                // The reply must carry the test response id followed by an OK error code. Anything
                // else clears keysLength and throws.
                if (response[IsiMessage.MessageIdIndex] == KbdMsg.KbdTestResp)
                {
                    byte errorCode = response[IsiMessage.MessageIdIndex + 1];
                    if (errorCode == KbdMsg.KbdOk)
                    {
                        // Number of sub-blocks that follow. They start at MessageIdIndex + 3 and
                        // are walked using each sub-block's own length field.
                        byte tableLength = response[IsiMessage.MessageIdIndex + 2];
                        if (tableLength > 0)
                        {
                            int offset = 0;
                            bool keysFound = false;
                            for (int i = 0; i < tableLength; ++i)
                            {
                                byte keyType = response[IsiMessage.MessageIdIndex + 3 + offset];

                                if (keyType == KbdMsg.KbdTestUiKeyResult)
                                {
                                    // The key count is a big-endian 16-bit field and must not
                                    // exceed the capacity held in keysLength.
                                    ushort tempLength = ConvertToUshort(
                                        response[IsiMessage.MessageIdIndex + KbdMsgPos.NumberOfKeysLengthPos + offset],
                                        response[IsiMessage.MessageIdIndex + KbdMsgPos.NumberOfKeysLengthPos + 1 + offset]);
                                    if (keysLength < tempLength)
                                    {
                                        throw new InvalidOperationException("Too long for buffer");
                                    }

                                    // Because keysLength now holds this count, a second key-result
                                    // sub-block must list no more keys than the first or the
                                    // method throws. If it fits, it overwrites the first
                                    // sub-block's entries.
                                    keysLength = tempLength;
                                    keysFound = true;
                                    for (ushort n = 0; n < tempLength; ++n)
                                    {
                                        // Each key entry is four bytes: a big-endian key code in
                                        // bytes 0–1, a byte not read here, and the result in byte
                                        // 3. For example, entry 2 starts 8 bytes after
                                        // KbdResStartPos.
                                        ushort pos = (ushort)(n * 4);

                                        keyCodes[n] = ConvertToUshort(
                                            response[IsiMessage.MessageIdIndex + KbdMsgPos.KbdResStartPos + pos + offset],
                                            response[IsiMessage.MessageIdIndex + KbdMsgPos.KbdResStartPos + pos + 1 + offset]);
                                        keyResults[n] = response[IsiMessage.MessageIdIndex + KbdMsgPos.KbdResStartPos + pos + 3 + offset];
                                    }
                                }

                                // Advance by the sub-block's big-endian length so the next pass
                                // reads the next sub-block's type byte. This happens for every
                                // sub-block, whether it holds key results or not.
                                offset += ConvertToUshort(
                                    response[IsiMessage.MessageIdIndex + KbdMsgPos.SbLengthPos + offset],
                                    response[IsiMessage.MessageIdIndex + KbdMsgPos.SbLengthPos + 1 + offset]);
                            }

                            if (!keysFound)
                            {
                                keysLength = 0;
                            }
                        }
                        else
                        {
                            keysLength = 0;
                        }
                    }
                    else
                    {
                        keysLength = 0;
                        throw new InvalidOperationException("Wrong response from device.");
                    }
                }
                else
                {
                    keysLength = 0;
                    throw new InvalidOperationException("Invalid response from device.");
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(ex.Message);
            }
        }

        private ushort ConvertToUshort(byte hb, byte lb)
        {
            // Big-endian combine: hb 0x01 and lb 0x02 give 0x0102, which is 258.
            return (ushort)((hb * 256) | lb);
        }
    }
}
