/*
 * Wraps a device connection in instances that turn block sequences into request messages and turn
 * the reply messages back into BlockResponse objects. CreateInstance builds each instance and
 * registers it in a static dictionary under a connection-based key, guarded by a lock. A caller
 * must call Initialize, which attaches messaging, and supply an IsiConverter before sending.
 * SendSequenceRequest encodes the sequence, sends it and decodes the reply, and WaitForResults
 * decodes a later reply in the same way. Release removes the registry entry and tears down the
 * messaging, after which the instance cannot be initialized again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Connectivity.Messaging;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.NtaBlockLibrary.InstrumentSubBlocks;


namespace Nokia.Braretix.Product.Nta2
{
    public class BraretixNta2 : SynchronizeInvoke, IBraretixNta2, IInitializable, IReleasable
    {
        /// <summary>
        /// The two delegate types let SendSequenceRequest and WaitForResults pass themselves to the
        /// base class's Invoke when InvokeRequired is true.
        /// </summary>
        private delegate BlockResponse SendSequenceRequestDelegate(BlockSequence seq, TimeSpan timeSpan);

        private delegate BlockResponse WaitForResultsDelegate(TimeSpan timeSpan);

        /// <summary>
        /// Registry of live instances keyed by instanceIdentifier, shared by every instance; an
        /// entry is added only in CreateInstance and removed only in ReleaseInstance, both under
        /// BraretixNta2InstancesFlagLock.
        /// </summary>
        private static readonly Dictionary<string, BraretixNta2> BraretixNta2Instances;
        private static readonly Object BraretixNta2InstancesFlagLock;

        private readonly IBraretixConnection BraretixConn;
        private IBraretixFuseConnection BraretixFuseConnection;
        private IBraretixIsiMessaging iBraretixMessaging;
        private bool released;
        private bool initialized;
        private string connectionId;
        /// <summary>
        /// Count of registered instances, shared across all instances; CreateInstance and
        /// ReleaseInstance change it under the registry lock, and it also forms part of each new
        /// key.
        /// </summary>
        private static int _referenceCount;
        /// <summary>
        /// Stays null unless Initialize(IsiConverter) is called; SendSequenceRequest and response
        /// decoding both use it.
        /// </summary>
        private IsiConverter isiConverter;

        private MarvinTraceSource trace;

        private static int ReferenceCount
        {
            get
            {
                return _referenceCount;
            }
            set
            {
                _referenceCount = value;
            }
        }

        private string instanceIdentifier { get; set; }

        static BraretixNta2()
        {
            BraretixNta2InstancesFlagLock = new Object();
            BraretixNta2Instances = new Dictionary<string, BraretixNta2>();
        }

        /// <summary>
        /// Protected, so outside code gets instances through CreateInstance, which runs this
        /// constructor while holding the registry lock.
        /// </summary>
        protected BraretixNta2(IBraretixConnection BraretixConnection)
        {
            if (BraretixConnection == null)
            {
                throw new ArgumentNullException("BraretixConnection");
            }

            // The connection id plus ReferenceCount at construction time; with a count of 2 and
            // connection "A" the id is "A2". This is the first key CreateInstance tries, but when
            // that key is taken the registry key differs; the key is kept in instanceIdentifier.
            connectionId = BraretixConnection.GetConnectionId() + ReferenceCount;
            BraretixConn = BraretixConnection;

            MethodBase callerMethodBase = MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(callerMethodBase.DeclaringType.Namespace);
            trace.TraceVerbose("{0} being initialized.", callerMethodBase.Name);
            trace.TraceVerbose("Version of {0}.dll is {1}.",
                Assembly.GetExecutingAssembly().GetName().Name,
                Assembly.GetExecutingAssembly().GetName().Version.ToString());
            // Logs ReferenceCount + 1 because CreateInstance increments the count only after this
            // constructor returns.
            trace.TraceVerbose("{0} called, instance count:{1}",
                MethodBase.GetCurrentMethod().Name, ReferenceCount + 1);
        }


        /// <summary>
        /// Throws ArgumentNullException for a null connection. Waits up to 5000 ms for the registry
        /// lock and throws SimultaneousResourceHandlingException if it cannot get it. It then picks
        /// a free key, constructs and registers the instance, and returns it uninitialized.
        /// </summary>
        public static IBraretixNta2 CreateInstance(IBraretixConnection braretixConnection)
        {
            IBraretixNta2 c;
            string id;

            if (braretixConnection == null)
            {
                throw new ArgumentNullException("BraretixConnection");
            }

            if (!Monitor.TryEnter(BraretixNta2InstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException(
                    "The method is being called simultaneously.");
            }

            try
            {
                // Because the count is appended, a second call for the same connection builds a
                // new key rather than reusing the registered instance: "A0" then "A1"; a key still
                // in use is skipped.
                id = braretixConnection.GetConnectionId() + ReferenceCount;
                for (int suffix = ReferenceCount + 1; BraretixNta2Instances.ContainsKey(id); suffix++)
                {
                    id = braretixConnection.GetConnectionId() + suffix;
                }
                BraretixNta2Instances[id] = new BraretixNta2(braretixConnection);

                // Stored so that Release later removes exactly this key, even when the loop above
                // moved past the first candidate.
                BraretixNta2Instances[id].instanceIdentifier = id;
                c = BraretixNta2Instances[id];
                // Every call creates and registers a new instance, so the count rises once per
                // instance; ReleaseInstance decrements when it removes the key.
                ReferenceCount++;
            }
            finally
            {
                Monitor.Exit(BraretixNta2InstancesFlagLock);
            }

            return c;
        }

        /// <summary>
        /// Keeps messaging that is already attached, otherwise takes the supplied object as is,
        /// otherwise creates one from the connection. It throws WrongConnectionTypeException when
        /// the connection yields no messaging.
        /// </summary>
        internal virtual void InitializeMessaging(IBraretixIsiMessaging braretixMessaging)
        {
            if (iBraretixMessaging != null)
            {
                // Already initialized
            }
            else if (braretixMessaging != null)
            {
                iBraretixMessaging = braretixMessaging;
            }
            else
            {
                IBraretixIsiMessaging messaging =
                    BraretixIsiMessaging.CreateInstance(BraretixConn);
                if (messaging == null)
                {
                    Console.WriteLine("BraretixNTA2 exception!");
                    throw new WrongConnectionTypeException();
                }
                // Only messaging created here is initialized here; a supplied object is stored
                // without calling Initialize on it.
                messaging.Initialize();
                iBraretixMessaging = messaging;
            }
        }

        /// <summary>
        /// A released instance throws ObjectDisposedException, and a second call while initialized
        /// does nothing. Because Release clears initialized but keeps released, an instance cannot
        /// be revived.
        /// </summary>
        public void Initialize()
        {
            if (IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            if (IsInitialized())
            {
                // Already initialized
            }
            else
            {
                // Parameter null means that connection is internally created in loaded
                // library
                InitializeMessaging(null);
                initialized = true;
            }
        }

        /// <summary>
        /// The converter is assigned after the base Initialize, so calling this again on an
        /// initialized instance still replaces the converter.
        /// </summary>
        public void Initialize(IsiConverter converter)
        {
            Initialize();
            isiConverter = converter;
        }

        internal virtual bool IsReleased()
        {
            return released;
        }

        internal virtual bool IsInitialized()
        {
            return initialized;
        }

        /// <summary>
        /// Returns at once if already released. It first removes the registry entry, then logs the
        /// count that remains.
        /// </summary>
        protected virtual void Release(bool releasing)
        {
            if (IsReleased())
            {
                return;
            }

            ReleaseInstance(instanceIdentifier);
            if (trace != null)
            {
                trace.TraceVerbose("{0} called, instance count:{1}",
                    MethodBase.GetCurrentMethod().Name, ReferenceCount);
            }

            // An instance that was never registered has no identifier, so it stops here without
            // closing trace or messaging.
            if (string.IsNullOrEmpty(instanceIdentifier))
            {
                return;
            }

            // With releasing false only the registry entry is removed. The released flag stays
            // false, so a later call repeats a removal that finds no key.
            if (releasing)
            {
                // trace is closed and nulled along with messaging, so every traced method needs
                // the initialized check it runs first.
                trace.Close();
                iBraretixMessaging.Release();
                iBraretixMessaging = null;
                trace = null;
                released = true;
                initialized = false;
                connectionId = string.Empty;
                instanceIdentifier = string.Empty;
            }
        }


        /// <summary>
        /// The parameter is the registry key, that is the instanceIdentifier. Null or unknown keys
        /// leave the registry and ReferenceCount unchanged.
        /// </summary>
        private static void ReleaseInstance(string connectionId)
        {
            if (!Monitor.TryEnter(BraretixNta2InstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException(
                    "The method is being called simultaneously.");
            }

            try
            {
                if (connectionId != null && BraretixNta2Instances.ContainsKey(connectionId))
                {
                    BraretixNta2Instances.Remove(connectionId);
                    --ReferenceCount;
                }
            }
            finally
            {
                Monitor.Exit(BraretixNta2InstancesFlagLock);
            }
        }

        /// <summary>
        /// Returns silently when already released but throws when not yet initialized. It then
        /// releases fully and tells the runtime not to run a finalizer for this object.
        /// </summary>
        public void Release()
        {
            if (IsReleased())
            {
                return;
            }

            if (!IsInitialized())
            {
                throw new InvalidOperationException("Release: Not initialized.");
            }

            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);
            Release(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Needs Initialize and a converter. It encodes seq into a single message, sends it, waits
        /// up to timeSpan for the reply and decodes it with convertISiToblock.
        /// </summary>
        public BlockResponse SendSequenceRequest(BlockSequence seq, TimeSpan timeSpan)
        {

            if (!IsInitialized())
            {
                throw new InvalidOperationException("SendSequenceRequest:Not initialized.");
            }

            // When the base class reports a cross-thread call, this same method is passed with its
            // arguments to Invoke, which runs it again; the result is cast back.
            if (InvokeRequired)
            {
                var cd = new SendSequenceRequestDelegate(SendSequenceRequest);
                return
                   (BlockResponse)Invoke(cd, new object[] { seq, timeSpan });
            }
            else
            {
                trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
                // The header holds the resource, message id, two fixed bytes (1 then 0), seq.Id
                // split by MsOfWord then LsOfWord, and the sub-block count.
                var tmpIsiMessage = new global::Nokia.Fuse.Messages.IsiMessage();
                tmpIsiMessage.Resource = global::Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
                tmpIsiMessage.MessageId = (byte)130;
                tmpIsiMessage += (byte)1;
                tmpIsiMessage += (byte)0;
                tmpIsiMessage += HelperFunctions.MsOfWord((ushort)seq.Id);
                tmpIsiMessage += HelperFunctions.LsOfWord((ushort)seq.Id);
                // Example: with three items, one of which carries a CONF_EXT_CAPABILITY_REQ
                // extension, the count written is 2. Only two sub-blocks are then appended.
                short numberOfSubblocks = (short)seq.Items.Count;
                foreach (BlockItem bItem in seq.Items)
                {
                    foreach (InstrumentExtension extension in bItem.InstrumentationParts)
                    {
                        // An item with two such extensions is decremented once here, matching the
                        // single skip below.
                        if (extension.InstrumentExtentionType == InstrumentExtensionType.CONF_EXT_CAPABILITY_REQ)
                        {
                            numberOfSubblocks--;
                            break;
                        }
                    }
                }
                tmpIsiMessage += HelperFunctions.MsOfWord(numberOfSubblocks);
                tmpIsiMessage += HelperFunctions.LsOfWord(numberOfSubblocks);

                // Uses the same rule as the count loop, so the written count matches the number of
                // sub-blocks that follow.
                foreach (BlockItem bItem in seq.Items)
                {
                    bool sendIt = true;
                    foreach (InstrumentExtension extension in bItem.InstrumentationParts)
                    {
                        if (extension.InstrumentExtentionType == InstrumentExtensionType.CONF_EXT_CAPABILITY_REQ)
                            sendIt = false;
                    }
                    if (sendIt)
                    {
                        // Block2Isi looks up a converter by SubBlockType and throws when no
                        // converter is registered for that type.
                        var SubBlockDataInBytes = isiConverter.Block2Isi(bItem.SubBlock);
                        foreach (var asciiData in SubBlockDataInBytes)
                        {
                            tmpIsiMessage += asciiData;
                        }
                    }
                }
                Console.WriteLine("SendSequenceRequest: " + tmpIsiMessage);
                global::Nokia.Fuse.Messages.IsiMessage receivedMessage = iBraretixMessaging.SendAndReceive(tmpIsiMessage, timeSpan);
                // A common reply means the service was not carried out. An authentication variant
                // raises BraretixDeviceAuthenticationException and any other variant raises
                // BraretixDeviceException.
                if (HelperFunctions.IsThisCommonMsg(receivedMessage))
                {
                    if (HelperFunctions.IsThisCommonAuthMsg(receivedMessage))
                    {
                        trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                        throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                    }
                    else
                    {
                        trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                        throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");

                    }
                }
                else
                {

                    return convertISiToblock(receivedMessage);
                }
            }
        }


        /// <summary>
        /// Reads the next reply without sending anything, with the same initialization check,
        /// thread dispatch and reply decoding as SendSequenceRequest.
        /// </summary>
        public BlockResponse WaitForResults(TimeSpan timeSpan)
        {
            if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (InvokeRequired)
            {
                var cd = new WaitForResultsDelegate(WaitForResults);
                return
                    (BlockResponse)Invoke(cd, new object[] { timeSpan });
            }
            else
            {
                trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

                global::Nokia.Fuse.Messages.IsiMessage receivedMessage;
                try
                {
                    receivedMessage = iBraretixMessaging.Wait(timeSpan);
                }
                catch (Exception e)
                {
                    string error = String.Format("Method: {0}: Timeout Exception from messaging:{1}, {2}",
                                                 MethodBase.GetCurrentMethod().Name,
                                                 e.Message,
                                                 e.InnerException != null ? e.InnerException.Message : string.Empty);
                    trace.TraceError(error);
                    throw new TimeoutException(error, e);
                }
                Console.WriteLine("WaitForResults: " + receivedMessage);
                if (HelperFunctions.IsThisCommonMsg(receivedMessage))
                {
                    if (HelperFunctions.IsThisCommonAuthMsg(receivedMessage))
                    {
                        trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                        throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                    }
                    else
                    {
                        trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                        throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");

                    }
                }
                else
                {

                    return convertISiToblock(receivedMessage);
                }
            }
        }

        /// <summary>
        /// The reply layout is: byte 1 is Status, bytes 2-3 are Id, and bytes 4-5 are the sub-block
        /// count; byte 0 is not read. Sub-blocks start at offset 6, and fewer than 6 bytes throws
        /// InvalidDataException.
        /// </summary>
        private BlockResponse convertISiToblock(global::Nokia.Fuse.Messages.IsiMessage isiMessage)
        {
            BlockResponse operationResult = new BlockResponse();
            var IsiData = isiMessage.IsiData;
            if (IsiData == null || IsiData.Length < 6)
            {
                throw new InvalidDataException("BraretixNta2: Response too short.");
            }
            operationResult.Status = IsiData[1];
            short sbStructureSchemeMinorVersion = HelperFunctions.MsLsToWord(IsiData[2], IsiData[3]);
            operationResult.Id = sbStructureSchemeMinorVersion;
            short numberOfSbs = HelperFunctions.MsLsToWord(IsiData[4], IsiData[5]);

            int startingIndex = 6;
            bool subblockFound;

            // A zero or negative count yields no items. Bytes after the last counted sub-block are
            // ignored.
            for (int i = 0; i < numberOfSbs; ++i)
            {
                if (startingIndex + 4 > IsiData.Length)
                {
                    throw new InvalidDataException("BraretixNta2: SubBlock header exceeds response length.");
                }

                // Get SB length
                short sbLength = HelperFunctions.MsLsToWord(IsiData[startingIndex + 2],
                    IsiData[startingIndex +
                        3]);

                // The length in bytes 2-3 includes the 4-byte header. Example: at offset 6 with
                // length 8, bytes 6 to 13 are copied and the next sub-block starts at 14, provided
                // the data is at least 14 bytes long.
                if (sbLength < 4 || startingIndex + sbLength > IsiData.Length)
                {
                    throw new InvalidDataException(string.Format(
                        "BraretixNta2: Invalid SubBlock length in response:{0}", sbLength));
                }

                // Get all SB data in one array
                byte[] oriSbData = new byte[sbLength];
                for (int j = 0; j < sbLength; j++)
                {
                    oriSbData[j] = IsiData[startingIndex + j];
                }

                // Check if that SB is present
                subblockFound = isiConverter.DoesItExistInSbRespConverters(HelperFunctions.MsLsToWord(oriSbData[0], oriSbData[1]));

                // Convert response to block response
                BlockItem tmpBlockItem = new BlockItem();
                // An id with no response converter does not throw. It becomes an item named
                // InformationSubBlock that holds the raw bytes and the error text.
                if (!subblockFound)
                {
                    string information = string.Format("BraretixNta2: Unknown SubBlock In response:0x{0:x}",
                        HelperFunctions.MsLsToWord(oriSbData[0], oriSbData[1]));
                    trace.TraceError(information);
                    tmpBlockItem.Name = "InformationSubBlock";
                    tmpBlockItem.SubBlock = isiConverter.IsiSubblockToInfoBlock(1, oriSbData, information);
                }
                else
                {
                    var oSubblock = isiConverter.IsiSubblockToBlockrespose(oriSbData);
                    tmpBlockItem.SubBlock = oSubblock;
                }
                operationResult.Items.Add(tmpBlockItem);

                startingIndex += sbLength;
            }
            return operationResult;
        }
    }
}
