/*
 * Keeps one shared object per connection id that builds fixed-layout request messages for
 * FMResource.ResourceId, sends them over an IBraretixIsiMessaging channel within a response
 * timeout, and reduces each reply to an int. CreateInstance finds or creates the object in a
 * static dictionary under a lock and counts references. Callers then call Initialize, which sets
 * up the channel once. Each request method needs an initialized instance and turns common replies
 * into exceptions. It checks the reply message id before reading data. Release lowers the shared
 * count, and only the last release closes the channel and marks the object released.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Net.NetworkInformation;
using System.Threading;
using System.Xml.Linq;

using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Connectivity.Messaging;
using Nokia.Fuse.Messages;
using Nokia.RD.MessageAPI.FM;
using Nokia.Marvin.Utilities;


namespace Nokia.Braretix.Product.FM
{
	/// <summary>
	/// BraretixFM
	/// </summary>
	public class BraretixFM : IBraretixFM, IInitializable, IReleasable
    {
        /// <summary>
        /// The collection of BraretixFM instances.
        /// As the key is used braretix connection id.
        /// </summary>
        private static readonly Dictionary<string, BraretixFM> BraretixFMInstances = new Dictionary<string, BraretixFM>();

        /// <summary>
        /// A lock for synchronizing access to the instance collection.
        /// </summary>
        private static readonly object BraretixFMInstancesFlagLock = new object();



        /// <summary>
        /// Braretix connection, owned by this instance.
        /// </summary>
        private readonly IBraretixConnection BraretixConn;

		/// <summary>
		/// Messaging instance used for sending and receiving LSCP messages and binary data
		/// </summary>
		private IBraretixIsiMessaging iBraretixMessaging = null;
		/// <summary>
		/// Set only in Release(bool), when the last reference goes, and never cleared; after that
		/// Initialize throws ObjectDisposedException and both Release overloads return early.
		/// </summary>
		private bool released = false;
		/// <summary>
		/// Set by Initialize once messaging exists and cleared on the final release; every request
		/// method and the public Release throw InvalidOperationException while it is false.
		/// </summary>
		private bool initialized = false;

        /// <summary>
        /// BraretixConn.GetConnectionId();
        /// </summary>
        private string connectionId;

        /// <summary>
        /// trace console
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// Number of users of this instance.
        /// </summary>
        private int ReferenceCount { get; set; }

        /// <summary>
        /// The connection used by this instance.
        /// </summary>
        public IBraretixConnection BraretixConnection
        {
            get
            {
                return BraretixConn;
            }
        }

        /// <summary>
        /// 1 -- myTimeout in ticks
        /// </summary>
        private long myTimeout = 50000000;
        /// <summary>
        /// 2 -- response timeout
        /// </summary>
        TimeSpan myTimeSpan = new TimeSpan(0, 0, 5);

        /// <summary>
        /// bool responses if message is big 
        /// </summary>
        bool isBig = true;

		/// <summary>
		/// Protected constructor.
		/// </summary>
		protected BraretixFM(IBraretixConnection BraretixConnection)
		{
            // CreateInstance checks this already, but a derived class calling this protected
            // constructor directly also gets ArgumentNullException before GetConnectionId is
            // called on the argument.
            if (BraretixConnection == null)
            {
                throw new ArgumentNullException("BraretixConnection");
            }
			// The id is cached because ReleaseInstance needs it to find this object's dictionary
			// entry; the final release clears it to an empty string.
			connectionId = BraretixConnection.GetConnectionId();
			this.BraretixConn = BraretixConnection;

            MethodBase met;
            met = MethodInfo.GetCurrentMethod();
            // The trace source is named after the declaring type's namespace, so every instance
            // writes to a source with the same name.
            trace = new MarvinTraceSource(met.DeclaringType.Namespace);

            // Inside a constructor GetCurrentMethod returns the constructor itself, so the traced
            // name is ".ctor".
            trace.TraceInformation("{0} being initialized.", met.Name);

            //get assembly version information
            trace.TraceInformation("Version of {0}.dll is {1}.", Assembly.GetExecutingAssembly().GetName().Name, Assembly.GetExecutingAssembly().GetName().Version.ToString());
        }

		/// <summary>
		/// Creates a new BraretixFM instance or return an existing instance.
		/// </summary>
		/// <returns>
		/// An instance of BraretixFM
		/// </returns>
		public static IBraretixFM CreateInstance(IBraretixConnection BraretixConnection)
		{
			// Checked before the lock is taken because GetConnectionId is called on the argument
			// up to four times inside it.
			if (BraretixConnection == null)
			{
				throw new ArgumentNullException("BraretixConnection");
			}

			// Waits at most 5000 ms for the lock shared with ReleaseInstance, then gives up and
			// throws instead of blocking.
			if (Monitor.TryEnter(BraretixFMInstancesFlagLock, 5000))
			{
				try
				{
					// A new object is built only for an unseen id; a later connection that reports
					// the same id gets the first object, which keeps the first connection. For
					// example, two calls with id "A" return one object with ReferenceCount 2, and
					// both holders must call Release before messaging is released. The object
					// comes back uninitialized, and since Initialize returns early when already
					// done, each holder may call it.
					if (!BraretixFMInstances.ContainsKey(BraretixConnection.GetConnectionId()))
					{
						//creates a new instance
						BraretixFMInstances[BraretixConnection.GetConnectionId()] = new BraretixFM(BraretixConnection);
					}

					//increases the reference count
					BraretixFMInstances[BraretixConnection.GetConnectionId()].ReferenceCount++;
					//returns the FM instance for this connection
					return BraretixFMInstances[BraretixConnection.GetConnectionId()];
				}
				finally
				{
					// Runs on every path, including a throwing constructor, so a failed creation
					// does not leave the lock held.
					Monitor.Exit(BraretixFMInstancesFlagLock);
				}
			}
			else
			{
				// Reached only when the lock could not be taken within the 5000 ms wait.
				throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
			}
		}

		/// <summary>
		/// Only the first call that finds no channel has any effect, and later calls are ignored
		/// even with a non-null argument. A supplied channel is stored as given, with no Initialize
		/// call, while Initialize passes null so that a channel is created here.
		/// </summary>
		internal virtual void InitializeMessaging(IBraretixIsiMessaging braretixMessaging)
		{
			trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);

			if (this.iBraretixMessaging == null)
			{
				if (braretixMessaging != null)
				{
					this.iBraretixMessaging = braretixMessaging;
				}
				else
				{
					// The channel is created for this instance's own connection; a null result is
					// treated as an unsuitable connection and raised as
					// WrongConnectionTypeException.
					IBraretixIsiMessaging messaging = BraretixIsiMessaging.CreateInstance(this.BraretixConn);
					if (messaging == null)
					{
                        Console.WriteLine("BraretixFM exception!");
                        throw new WrongConnectionTypeException();
					}
					// The channel is initialized before it is stored, so the field only ever holds
					// an initialized channel. If this throws, the field stays null and a later
					// Initialize tries again.
					messaging.Initialize();
					iBraretixMessaging = messaging;
				}
			}
		}

		/// <summary>
		/// Initialize this instance.
		/// </summary>
		public void Initialize()
		{
			trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);

			// Checked first, so an object that has had its final release cannot be brought back by
			// initializing it again.
			if (this.released)
			{
				throw new ObjectDisposedException(ToString());
			}

			// Repeated calls are harmless, which lets each holder of the shared object call
			// Initialize.
			if (this.initialized)
			{
				return;
			}

			// If channel setup throws, the flag below is never set and the instance stays
			// unusable.
			InitializeMessaging(null);

			this.initialized = true;
		}

		/// <summary>
		/// Returns whether this instance has been released.
		/// </summary>
		/// <returns>true if released</returns>
		internal virtual bool IsReleased()
		{
			return this.released;
		}

		/// <summary>
		/// Returns whether this instance has been initialized.
		/// </summary>
		/// <returns>true if initialized</returns>
		internal virtual bool IsInitialized()
		{
			return this.initialized;
		}


		/// <summary>
		/// Releases this instance when no references remain.
		/// </summary>
		/// <param name="releasing">true when called from Release</param>
		protected virtual void Release(bool releasing)
		{
			trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);

            // A second call after the final release returns here without lowering the shared count
            // again.
            if (IsReleased())
                return;

            // Every holder's Release lowers the shared count, but only the call that leaves it at
            // zero goes on to close the channel.
            int remaining = ReleaseInstance(connectionId);

            // For example, with two holders the first Release sees 1 and returns here, leaving the
            // channel open and the object initialized for the other holder.
            if (remaining > 0)
                return;

            // The flag is set before the channel is released, so a throw from the channel's
            // Release still leaves the object marked released.
            this.released = true;

            iBraretixMessaging.Release();
            iBraretixMessaging = null;

            this.initialized = false;

            // Together with the dictionary removal in ReleaseInstance, this detaches the object
            // from its id, so a later CreateInstance for the same id builds a new object.
            this.connectionId = string.Empty;

        }

        /// <summary>
        /// Release instance.
        /// </summary>
        /// <param name="connectionId"></param>
        /// <returns>This instance's reference count, read while the lock is still held.</returns>
        private int ReleaseInstance(string connectionId)
		{
			// Uses the same lock and 5000 ms limit as CreateInstance, so counting up and down
			// never overlap.
			if (Monitor.TryEnter(BraretixFMInstancesFlagLock, 5000))
			{
				try
				{
					// When the id is no longer in the dictionary nothing is lowered, and the
					// current count of this object is returned unchanged.
					if (BraretixFMInstances.ContainsKey(connectionId))
					{
						var instance = BraretixFMInstances[connectionId];

						//decreases the reference count
						instance.ReferenceCount--;
                        // Removing the entry at zero makes the next CreateInstance for this id
                        // build a new object rather than hand back a released one.
                        if (instance.ReferenceCount <= 0)
                            BraretixFMInstances.Remove(connectionId);
                        
                    }
					// This object's count is read while the lock is still held, after the
					// decrement, so the caller sees the value this call left.
					return ReferenceCount;
				}
				finally
				{
					Monitor.Exit(BraretixFMInstancesFlagLock);
				}
			}
			else
			{
				throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
			}
		}

        /// <summary>
        /// Release.
        /// </summary>
        public void Release()
        {
            // The released check comes before the initialized check, so Release after the final
            // release returns quietly, while Release on a never-initialized object throws.
            if (IsReleased())
                return;

            if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);

            Release(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Timeout to configure. Value in milliseconds.
        /// </summary>
        public long ConfigureTimeout
        {
            get
            {
                trace.TraceInformation("{0} get called.", MethodInfo.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                // Stored ticks become milliseconds at 10,000 ticks each: the default 50,000,000
                // ticks reads as 5000, matching the 5-second TimeSpan default.
                return (myTimeout/10000);
            }
            set
            {
                trace.TraceInformation("{0} set called.", MethodInfo.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");

                // Only strictly positive values pass, so zero is rejected with
                // InvalidDataException as well as negatives.
                if (value > 0)
                {
                    // Both fields are updated because the request methods use myTimeSpan. For
                    // example, 2000 becomes 20,000,000 ticks and a 2-second TimeSpan.
                    myTimeout = value * 10000;
                    myTimeSpan = new TimeSpan(myTimeout);
                    Console.WriteLine("Information timeout: " + myTimeout);
                    trace.TraceInformation("Information timeout: " + myTimeout);
                }   
                else
                {
                    trace.TraceError("Information: Configure timeout does not allow negative ConfigureTimeout: " + value);
                    throw new InvalidDataException("Information: Configure timeout does not allow negative ConfigureTimeout.");
                }
            }
        }

        /// <summary>
        /// Timeout, enough time for multiple packets to come. Time is a TimeSpan type.
        /// </summary>
        public TimeSpan ResponseTimeout
        {
            get
            {
                trace.TraceInformation("{0} get called.", MethodInfo.GetCurrentMethod().Name);
                Console.WriteLine("Information timeout read: " + myTimeSpan);
                return myTimeSpan;
            }
            set
            {
                trace.TraceInformation("{0} set called.", MethodInfo.GetCurrentMethod().Name);

                // Strictly greater than zero, so TimeSpan.Zero is rejected along with negative
                // spans.
                if (value > new TimeSpan(0, 0, 0))
                {
                    myTimeSpan = value;
                    // Keeps the tick field in step so ConfigureTimeout reads back the same span:
                    // 1.5 s gives 15,000,000 ticks, read as 1500. Parts below a millisecond are
                    // dropped by the integer division.
                    myTimeout = value.Ticks;
                    Console.WriteLine("Information timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("Information: ResponseTimeout does not allow negative ResponseTimeout: " + value);
                    throw new InvalidDataException("Information: ResponseTimeout does not allow negative ResponseTimeout.");
                }
            }
        }

        /// <summary>
        /// Gets or sets the isBig flag.
        /// </summary>
        public bool IsBig
        {
            get { return isBig; }
            set { isBig = value; }
        }

        /// <summary>
        /// OperationMode of FM Radio to set (Normal/Analog-Only)
        /// </summary>
        /// <param name="operationMode">Normal/Analog-Only</param>
        public int RadioOnReq(OperationMode operationMode)
        {

            // Initialized is checked before released, and the final release clears initialized, so
            // a released object fails here with InvalidOperationException rather than
            // ObjectDisposedException.
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            Console.WriteLine("\r\nRadioOnReq()");
			IsiMessage HelpIsiMsg1 = new IsiMessage();

            // The request is message id 0x00 with two data bytes: the operation mode cast to a
            // byte, then a zero byte.
            HelpIsiMsg1.Resource = FMResource.ResourceId; //resource ID, 
            HelpIsiMsg1.MessageId = 0x00; //FM messageID
            HelpIsiMsg1 +=(byte)operationMode;
            HelpIsiMsg1 +=(byte)0x00;

			//print after setting ISI Message HelpIsiMsg1 for the request content
			trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(HelpIsiMsg1, true));

            //send & receive ISI message from Braretix
            IsiMessage HelpIsiMsg1Resp;
            try 
            {
				// Any exception from the channel, not only a timeout, is rethrown as
				// TimeoutException whose message keeps only the original exception's type name.
				HelpIsiMsg1Resp = iBraretixMessaging.SendAndReceive(HelpIsiMsg1, myTimeSpan);
            }
            catch (Exception e)
            {
                trace.TraceInformation("Timeout happened in method {0}", MethodInfo.GetCurrentMethod().Name);
                throw new TimeoutException("Exception from messaging was: " + e.GetType());
            }

			//print after getting IsiMessage HelpIsiMsg1Resp as the response
		    trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(HelpIsiMsg1Resp, false));

			int index, status;
			int result;

            // Common replies are handled before any data is read: an authentication reply raises
            // BraretixDeviceAuthenticationException, and any other common reply is reported as an
            // unsupported service.
            if (HelperFunctions.IsThisCommonMsg(HelpIsiMsg1Resp))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(HelpIsiMsg1Resp))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else //unsupported ISI msg
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            index = 0;
            // The first data byte is read before the message id is checked, so it is read from
            // whatever reply arrived.
            status = HelpIsiMsg1Resp.IsiData[index];
            result = 0;

            // Success needs both reply id 21 and a first data byte of 0. A reply with id 21 and
            // status 3, or any other id, returns -1.
            if (HelpIsiMsg1Resp.MessageId == 21 && status == 0)
            {
                result = 0;
            }
            else
            {
                result = -1;
            }

            trace.TraceInformation("Response status: " + result);
            Console.WriteLine("Response status: " + result);
            return result;
        }

        /// <summary>
        /// Turns off the radio
        /// </summary>
        public int RadioOffReq()
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);

            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            Console.WriteLine("\r\nem_adc_chipset_cal_store_req()");
			IsiMessage HelpIsiMsg1 = new IsiMessage();
			IsiMessage HelpIsiMsg1Resp;

            // The request is message id 0x01 with two zero data bytes.
            HelpIsiMsg1.Resource = FMResource.ResourceId; //resource ID, 
            HelpIsiMsg1.MessageId = 0x01; //FM messageID
            HelpIsiMsg1 += (byte)0x00;
            HelpIsiMsg1 += (byte)0x00;

			//print after setting ISI Message HelpIsiMsg1 for the request content
			trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(HelpIsiMsg1, true));

            //send & receive ISI message from Braretix
            try
            {
                HelpIsiMsg1Resp = iBraretixMessaging.SendAndReceive(HelpIsiMsg1, myTimeSpan);
            }
            catch (Exception e)
            {
                trace.TraceInformation("Timeout happened in method {0}", MethodInfo.GetCurrentMethod().Name);
                throw new TimeoutException("Exception from messaging was: " + e.GetType());
            }
 
			//print after getting IsiMessage HelpIsiMsg1Resp as the response
		    trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(HelpIsiMsg1Resp, false));

			int index, status;

            if (HelperFunctions.IsThisCommonMsg(HelpIsiMsg1Resp))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(HelpIsiMsg1Resp))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new Braretix.Connectivity.BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else //unsupported ISI msg
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name);
                    throw new Braretix.Connectivity.BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            index = 1;
            // A reply with id 21 returns 0 without its data being read. Any other reply returns
            // its second data byte as is, so a reply with id 5 and data 00 07 returns 7.
            if (HelpIsiMsg1Resp.MessageId == 21)
            {
                status = 0;
            }
            else
            {
                status = HelpIsiMsg1Resp.IsiData[index];
            }

            trace.TraceInformation("Response status: " + status);
            Console.WriteLine("Response status: " + status);
            return status;
        }

        /// <summary>
        /// Starts a search operation to find the next or previous valid FM frequency
        /// </summary>
        /// <param name="request">searchType, detectionLevel, frequency, searchLevelDBm</param>
        /// <returns>frequency</returns>
        public int RadioSearchReq(st_radio_rearch_req_data request)
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);

            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            Console.WriteLine("\r\neRadioSearchReq");
			IsiMessage HelpIsiMsg1 = new IsiMessage();
			IsiMessage HelpIsiMsg1Resp;

            HelpIsiMsg1.Resource = FMResource.ResourceId; //resource ID, 
            // The request is message id 0x08 with ten data bytes: SearchType, DetectionLevel, the
            // four bytes of Frequency added through the HiByte, HMidByte, LMidByte and LoByte
            // helpers in that order, SearchLevelDBm, then three zero bytes.
            HelpIsiMsg1.MessageId = 0x08; //FM messageID
            HelpIsiMsg1 += request.SearchType;
            HelpIsiMsg1 += request.DetectionLevel;
            HelpIsiMsg1 += HelperFunctions.HiByteOfDWord(request.Frequency);
            HelpIsiMsg1 += HelperFunctions.HMidByteOfDWord(request.Frequency);
            HelpIsiMsg1 += HelperFunctions.LMidByteOfDWord(request.Frequency);
            HelpIsiMsg1 += HelperFunctions.LoByteOfDWord(request.Frequency);
            HelpIsiMsg1 += request.SearchLevelDBm;
            HelpIsiMsg1 += (byte)0x00;
            HelpIsiMsg1 += (byte)0x00;
            HelpIsiMsg1 += (byte)0x00;


			//print after setting ISI Message HelpIsiMsg1 for the request content
			trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(HelpIsiMsg1, true));

            //send & receive ISI message from Braretix
            try
            {
                HelpIsiMsg1Resp = iBraretixMessaging.SendAndReceive(HelpIsiMsg1, myTimeSpan);
            }
            catch (Exception e)
            {
                trace.TraceInformation("Timeout happened in method {0}", MethodInfo.GetCurrentMethod().Name);
                throw new TimeoutException("Exception from messaging was: " + e.GetType());
            }

			//print after getting IsiMessage HelpIsiMsg1Resp as the response
			trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(HelpIsiMsg1Resp, false));

            if (HelperFunctions.IsThisCommonMsg(HelpIsiMsg1Resp))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(HelpIsiMsg1Resp))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new Braretix.Connectivity.BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else //unsupported ISI msg
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name);
                    throw new Braretix.Connectivity.BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            int index = 2;
            int result = 0;

            // Only reply id 9 carries a result. Any other id returns -1, and an id 9 reply with
            // two data bytes or fewer returns 0.
            if (HelpIsiMsg1Resp.MessageId == 9)
            {
                if (HelpIsiMsg1Resp.IsiDataLength > 2)
                {
                    // Data bytes 2 to 5 are joined in order by fourBytesToInt32, so the frequency
                    // starts at the third data byte.
                    result = HelperFunctions.fourBytesToInt32(HelpIsiMsg1Resp.IsiData[index], HelpIsiMsg1Resp.IsiData[index + 1], HelpIsiMsg1Resp.IsiData[index + 2], HelpIsiMsg1Resp.IsiData[index + 3]);
                }
            }
            else
            {
                result = -1;
            }

            trace.TraceInformation("frequency : " + result);
            Console.WriteLine("frequency : " + result);
            return result;
        }

        /// <summary>
        /// Returns the RX level of the radio
        /// </summary>
        /// <returns>RX level in dBm</returns>
        public int RadioRxLevelGetReq()
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);

            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            Console.WriteLine("\r\nRadioRxLevelGetReq()");
			IsiMessage HelpIsiMsg1 = new IsiMessage();
			IsiMessage HelpIsiMsg1Resp;

            // The request is message id 0x20 with two zero data bytes.
            HelpIsiMsg1.Resource = FMResource.ResourceId; //resource ID, 
            //1
            HelpIsiMsg1.MessageId = 0x20; //FM messageID
            //2
            HelpIsiMsg1 += (byte)0x00;
            //3
            HelpIsiMsg1 += (byte)0x00;

			//print after setting ISI Message HelpIsiMsg1 for the request content
			trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(HelpIsiMsg1, true));

            //send & receive ISI message from Braretix
            try
            {
                HelpIsiMsg1Resp = iBraretixMessaging.SendAndReceive(HelpIsiMsg1, myTimeSpan);
            }
            catch (Exception e)
            {
                trace.TraceInformation("Timeout happened in method {0}", MethodInfo.GetCurrentMethod().Name);
                throw new TimeoutException("Exception from messaging was: " + e.GetType());
            }

			//print after getting IsiMessage HelpIsiMsg1Resp as the response
		    trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(HelpIsiMsg1Resp, false));

            if (HelperFunctions.IsThisCommonMsg(HelpIsiMsg1Resp))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(HelpIsiMsg1Resp))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new Braretix.Connectivity.BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else //unsupported ISI msg
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name);
                    throw new Braretix.Connectivity.BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            int index = 0;
            int rxLevel = 0;

            // For reply id 33 the first data byte is returned as read, with no conversion. Any
            // other reply id returns -1.
            if (HelpIsiMsg1Resp.MessageId == 33)
            {
                rxLevel = HelpIsiMsg1Resp.IsiData[index];
            }
            else
            {
                rxLevel = -1;
            }

            trace.TraceInformation("Response rxLevel: " + rxLevel);
            Console.WriteLine("Response rxLevel: " + rxLevel);
            return rxLevel;
        }


    }
}
