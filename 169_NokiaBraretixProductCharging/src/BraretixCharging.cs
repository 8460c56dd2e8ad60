/*
 * Wraps a device connection in one shared, reference-counted object per connection id, which sends
 * charging and battery test requests as ISI messages and decodes the replies. CreateInstance finds
 * or builds the instance for an id in a static dictionary guarded by a lock and raises its count.
 * Release lowers the count, and only the last release closes tracing and releases the messaging
 * object. Initialize must run before any request. Each method that talks to the device checks the
 * released and initialized flags, builds a request, sends it through SendAndReceive with the
 * shared response timeout, turns failures into exceptions and reads status and values from fixed
 * byte offsets of the reply. Target voltage and input current are only stored by their setters,
 * and they reach the device inside the next UsbChargingControlOn request.
 */
namespace Nokia.Braretix.Product.Charging
{
	/// <summary>
	/// BraretixCharging is the derived class of the interface IBraretixCharging,
	/// which provides the Charging specific functions that apply on Braretix phones.
	/// <para>
	/// The corresponding interface IBraretixCharging can be inherited.
	/// Since the class implements IInitializable/IReleasable, their methods can be inherited as well.
	/// </para>
	/// </summary>
	public class BraretixCharging : IBraretixCharging, IInitializable, IReleasable
	{
		/// <summary>
		/// IBraretixConnection attribute of BraretixCharging providing low level communication means.
		/// </summary>
		private readonly Nokia.Braretix.Connectivity.IBraretixConnection BraretixConn;

		/// <summary>
		/// Readonly accessor of BraretixConnection attribute.
		/// </summary>
		public Nokia.Braretix.Connectivity.IBraretixConnection BraretixConnection
		{
			// Returns the connection given to the constructor. The backing field is readonly, so
			// this stays the same object for the whole life of the instance.
			get
			{
				return BraretixConn;
			}
		}

		/// <summary>
		/// IBraretixIsiMessaging attribute of BraretixCharging.
		/// </summary>
		private Nokia.Braretix.Connectivity.Messaging.IBraretixIsiMessaging iBraretixMessaging;

		/// <summary>
		/// A released flag.
		/// </summary>
		private bool released;

		/// <summary>
		/// An initializer flag.
		/// </summary>
		private bool initialized;

		/// <summary>
		/// Connection id of the connection this instance belongs to.
		/// </summary>
		private string connectionId;

		/// <summary>
		/// Charging target voltage, 0 when not set.
		/// </summary>
		private uint targetVoltageValue;

		/// <summary>
		/// Charging input current, 0 when not set.
		/// </summary>
		private uint inputCurrentValue;

		/// <summary>
		/// Static Dictionary to store BraretixCharging instance that connected to according BraretixConnection instance
		/// </summary>
		private static readonly System.Collections.Generic.Dictionary<string, BraretixCharging> BraretixChargingInstances;

		/// <summary>
		/// Static flag to protect the BraretixChargingInstances
		/// </summary>
		private static readonly object BraretixChargingInstancesFlagLock;

		/// <summary>
		/// Static constructor. This constructor initializes all static members of this class. 
		/// It is invoked before the first instance creation or any access of the static members.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Default constructor not used.")]
		static BraretixCharging()
		{
			// Both static members exist before any instance is built, so the first CreateInstance
			// already finds the lock and an empty registry keyed by connection id.
			BraretixChargingInstancesFlagLock = new object();
			BraretixChargingInstances = new System.Collections.Generic.Dictionary<string, BraretixCharging>();
		}

        /// <summary>
        /// Trace source created in the constructor and used by the public members; the final
        /// Release closes it and sets it to null. Release(bool) is the only member that checks it
        /// for null before use. Below it, myTimeout and myTimeSpan are two forms of one response
        /// timeout: 50,000,000 ticks of 100 ns equal the 5 s TimeSpan, and both timeout setters
        /// keep the two in step.
        /// </summary>
        private Nokia.Marvin.Utilities.MarvinTraceSource trace;

        /// <summary>
        /// timeout value in ticks
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "timeout in message is sais longer than int allows")]
        private long myTimeout = 50000000;


        /// <summary>
        /// timeout in timespan
        /// </summary>
        private System.TimeSpan myTimeSpan = new System.TimeSpan(hours: 0, minutes: 0, seconds: 5);

     
        /// <summary>
        /// Being protected, the constructor can be reached from outside only through CreateInstance
        /// or a derived class. It caches the connection and its id and sets up tracing. It never
        /// touches the registry or the messaging object. A null connection throws before any field
        /// is set.
        /// </summary>
        protected BraretixCharging(Nokia.Braretix.Connectivity.IBraretixConnection BraretixConnection)
        {
            if (BraretixConnection == null)
            {
                throw new System.ArgumentNullException("BraretixConnection");
            }
            // The id is cached because Release later uses it to find this instance's registry
            // entry. It matches the key CreateInstance used only as long as GetConnectionId keeps
            // returning the same id for the connection.
            connectionId = BraretixConnection.GetConnectionId();
            this.BraretixConn = BraretixConnection;
            System.Reflection.MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();
            // The trace source is named after this class's namespace, so every instance traces
            // under the same name whatever its connection.
            this.trace = new Nokia.Marvin.Utilities.MarvinTraceSource(methodBase.DeclaringType.Namespace);
            this.trace.TraceVerbose("{0} being initialized.", methodBase.Name);
            this.trace.TraceVerbose("Version of {0}.dll is {1}.",
                                System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            // At construction ReferenceCount is still 0 and CreateInstance increments it right
            // after, so this logs 1, the count the new instance has once it is handed out.
            trace.TraceVerbose("{0} called, instance count:{1}",
			System.Reflection.MethodBase.GetCurrentMethod().Name,
			ReferenceCount + 1);
        }

		/// <summary>
		/// Counts the CreateInstance calls on this instance that Release has not yet matched. It is
		/// only changed under BraretixChargingInstancesFlagLock.
		/// </summary>
		private int ReferenceCount { get; set; }

		/// <summary>
		/// Static instance creator method of the singleton pattern. Keeps track of instance count, new instance is created only when there is no instance or all existing instances have been invoked Release.
		/// </summary>
		/// <param name="BraretixConnection">Input BraretixConnection object which in turn holds reference to the entire object chain.</param>
		/// <returns>
		/// BraretixCharging instance that provides the IBraretixCharging interface.
		/// </returns>
		/// <exception cref="System.ArgumentNullException"><c>BraretixConnection</c> is null.</exception>
		/// <exception cref="SimultaneousResourceHandlingException">Method was called from two threads at exactly same time.</exception>
		public static IBraretixCharging CreateInstance(Nokia.Braretix.Connectivity.IBraretixConnection BraretixConnection)
		{
			// Null is rejected before the lock is taken, so a bad argument never waits behind
			// other callers and never changes a count.
			if (BraretixConnection == null)
			{
				throw new System.ArgumentNullException("BraretixConnection");
			}
			// Waits up to 5000 ms for the registry lock. If another thread holds it longer, the
			// call fails with SimultaneousResourceHandlingException instead of blocking further,
			// and no entry or count is touched.
			if (!System.Threading.Monitor.TryEnter(BraretixChargingInstancesFlagLock, 5 * 1000))
			{
				throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
			}
			try
			{
				// A second call for a connection reporting the same id gets the existing object,
				// not a new one. That means the stored voltage and current, the timeout, the
				// initialized flag and the messaging object are shared by every caller of that id.
				if (!BraretixChargingInstances.ContainsKey(BraretixConnection.GetConnectionId()))
				{
					BraretixChargingInstances[BraretixConnection.GetConnectionId()] = new BraretixCharging(BraretixConnection);
				}
				// Every call adds one reference, whether the instance is new or reused. Two calls
				// for the same id leave ReferenceCount at 2, and two Release calls are then needed
				// before the instance is torn down.
				BraretixChargingInstances[BraretixConnection.GetConnectionId()].ReferenceCount++;
				return BraretixChargingInstances[BraretixConnection.GetConnectionId()];
			}
			finally
			{
				// Exit sits in finally, so the lock is freed even when the constructor or
				// GetConnectionId throws inside the try block.
				System.Threading.Monitor.Exit(BraretixChargingInstancesFlagLock);
			}
		}

		/// <summary>
		/// This function is heavily coupled with the class BraretixIsiMessaging, which provides fundamental means
		/// of preparing/sending Isi Messsages.
		/// The relevant Isi functions are encapsulated in a class that provides specific and high-level
		/// functionality applicable on Braretix phones.
		/// <para>
		/// The local reference BraretixIsiMessaging is created and initialized.
		/// </para>
		/// </summary>
		/// <param name="braretixMessaging">Input processed BraretixIsiMessaging object, or null to create one.</param>
		/// <exception cref="Nokia.Braretix.Product.Charging.WrongConnectionTypeException">Messaging could not be created for the connection.</exception>
		internal virtual void InitializeMessaging(Nokia.Braretix.Connectivity.Messaging.IBraretixIsiMessaging braretixMessaging)
		{
			// Only the first call, while no messaging object is set, does anything. Later calls
			// keep the existing object and ignore whatever is passed in.
			if (iBraretixMessaging == null)
			{
				if (braretixMessaging != null)
				{
					// A supplied object is stored as it is. Unlike the object created below, its
					// Initialize is not called here.
					iBraretixMessaging = braretixMessaging;
				}
				else
				{
					// Otherwise a messaging object is created for the same connection. A null
					// result ends in WrongConnectionTypeException and leaves iBraretixMessaging
					// null, so a later call tries again.
					Nokia.Braretix.Connectivity.Messaging.IBraretixIsiMessaging messaging = Nokia.Braretix.Connectivity.Messaging.BraretixIsiMessaging.CreateInstance(BraretixConn);
					if (messaging == null)
					{
						System.Console.WriteLine("CHiCharging exception!");
						throw new WrongConnectionTypeException();
					}
					// The object is initialized before it is stored. If its Initialize throws,
					// iBraretixMessaging stays null rather than holding an object whose setup
					// failed.
					messaging.Initialize();
					iBraretixMessaging = messaging;
				}
			}
		}

		/// <summary>
		/// Attribute initialization function, which consists of
		/// null-assertion check and creation of attributes BraretixIsiMessaging.
		/// Must be called before calling any other public function.
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">Already released.</exception>
		public void Initialize()
		{
			// A released instance cannot be revived. The final release has already removed it from
			// the registry, so CreateInstance will build a fresh instance for its connection id.
			if (released)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			// Repeat calls return here without creating a second messaging object. Because the
			// instance is shared per connection id, this includes calls from other holders of the
			// same instance.
			if (initialized)
			{
				return;
			}
			// The flag is set only after messaging setup succeeds, so a failed Initialize leaves
			// the instance uninitialized and can be retried.
			InitializeMessaging(null);
			initialized = true;
		}

		/// <summary>
		/// A status checking function for checking whether BraretixCharging is released.
		/// </summary>
		/// <returns><c>true</c> if released.</returns>
		internal virtual bool IsReleased()
		{
			// The request methods and both Release methods test state through these virtual
			// checks, while Initialize reads the fields directly.
			return released;
		}

		/// <summary>
		/// A status checking function for checking whether BraretixCharging is initialized.
		/// </summary>
		/// <returns><c>true</c> if initialized.</returns>
		internal virtual bool IsInitialized()
		{
			return initialized;
		}

		/// <summary>
		/// Start release operation of the class BraretixCharging and nullift
		/// attributes BraretixIsiMessaging.
		/// </summary>
		/// <param name="releasing">Releasing flag to be checked.</param>
		protected virtual void Release(bool releasing)
		{
			// Releasing an instance that is already torn down does nothing and does not touch the
			// registry count.
			if (IsReleased())
			{
				return;
			}
			// Decrements the shared count under the registry lock. The returned value is read
			// before the lock is freed, so it reflects this call's own decrement.
			int remaining = ReleaseInstance(connectionId);
			if (this.trace != null)
			{
				trace.TraceVerbose("{0} called, instance count:{1}",
				System.Reflection.MethodBase.GetCurrentMethod().Name,
				remaining);
			}
			// While other holders remain, nothing is torn down. With a count of 2, the first
			// Release leaves 1 and returns here, and the instance stays initialized and usable for
			// the other holder.
			if (remaining > 0)
			{
				return;
			}
			// Teardown happens only when true is passed. With false, the reference is still taken
			// off the registry count, but trace, flags and messaging are left as they are.
			if (releasing)
			{
                this.trace.Close();
                this.trace = null;
				// The released flag is set before iBraretixMessaging.Release runs. If that call
				// throws, the instance already reports itself released, and a later Release
				// returns at once.
				released = true;
				initialized = false;
				connectionId = string.Empty;
				// Messaging is released only here, on the last reference, because all holders of
				// the instance share this one messaging object.
				iBraretixMessaging.Release();
				iBraretixMessaging = null;
			}
		}

		/// <summary>
		/// Static Release method for an unreferenced instance.
		/// </summary>
		/// <param name="connectionId">ConnectionId of the instance to be released.</param>
		/// <exception cref="SimultaneousResourceHandlingException">Method was called from two threads at exactly same time.</exception>
		/// <returns>This instance's reference count, read while the lock is still held.</returns>
		private int ReleaseInstance(string connectionId)
		{
			// Uses the same 5000 ms wait on the lock as CreateInstance. A failure throws before
			// any count is lowered.
			if (!System.Threading.Monitor.TryEnter(BraretixChargingInstancesFlagLock, 5 * 1000))
			{
				throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
			}
			try
			{
				// An id that is not in the registry is tolerated. Nothing is decremented, and the
				// current count of this instance is returned unchanged.
				if (BraretixChargingInstances.ContainsKey(connectionId))
				{
					BraretixCharging instance = BraretixChargingInstances[connectionId];
					instance.ReferenceCount--;
					// At zero or below, the entry is removed, so the next CreateInstance for this
					// id constructs a new instance rather than handing this one out again.
					if (instance.ReferenceCount <= 0)
					{
						BraretixChargingInstances.Remove(connectionId);
					}
				}
				// Returns this instance's own count. It equals the registry entry's count when
				// this instance is the one stored under the id.
				return ReferenceCount;
			}
			finally
			{
				System.Threading.Monitor.Exit(BraretixChargingInstancesFlagLock);
			}
		}

		/// <summary>
		/// Releases the BraretixCharging instance. 
		/// <para>
		/// Calls the release procedure of the BraretixCharging and sets GC.SuppressFinalize for current instance.
		/// </para>
		/// </summary>
		/// <exception cref="System.InvalidOperationException">Initialize was not called before Release.</exception>
		public void Release()
		{
			if (IsReleased())
			{
				return;
			}
			// Calling Release before Initialize is an error, not a no-op. Since instances are
			// shared per id, an Initialize by any holder satisfies this check.
			if (!IsInitialized())
			{
				throw new System.InvalidOperationException("Not initialized.");
			}
			this.trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			// Always passes true, so the public path does the full teardown once the last
			// reference is gone.
			Release(true);
			// Runs on every Release that gets past the checks, including calls where other
			// references keep the instance alive.
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Gets the configure timeout in ms. Obsolete, use TimeSpan  ResponseTimeout instead.!!!
		/// </summary>
		/// <returns>configure timeout in milliseconds.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Configure", Justification = "Timeout in message is sais longer than int allows, ChiTestAPI defines ms to be uint, long is used for simple transformation to timeSpan ")]
        public long ConfigureTimeout
        {
            get 
            {            
			    // Reports the timeout in milliseconds. myTimeout holds ticks of 100 ns, 10,000 per
			    // millisecond, so the default 50,000,000 ticks reads as 5000.
			    this.trace.TraceVerbose("{0} get called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                this.trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                return (myTimeout / 10000);
            }
            set
            {
			this.trace.TraceVerbose("{0} set called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
            this.trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
            // Only values above zero are accepted. Zero and negative values log an error and throw
            // InvalidDataException, and both timeout fields keep their old values.
            if (value > 0)
                    {
                this.trace.TraceVerbose("Charging ConfigureTimeout: " + value);
                        // Example: 2000 ms becomes 20,000,000 ticks and a TimeSpan of 2 s. Both
                        // fields change together, so ResponseTimeout then reads 2 s.
                        myTimeout = value * 10000;
                        myTimeSpan = new System.TimeSpan(myTimeout);
                        System.Console.WriteLine("Charging timeout: " + myTimeSpan);
                    }
                    else
                    {
                this.trace.TraceError("Charging ConfigureTimeout was negative, => Not allowed: " + value);
                throw new System.IO.InvalidDataException("Charging: Configure timeout does not allow negative ConfigureTimeout.");
                    }
                }
            }

        /// <summary>
        /// TimeSpan property to keep track of response message timeout.
        /// </summary>
        public System.TimeSpan ResponseTimeout
        {
            get
            {
                this.trace.TraceVerbose("{0} get called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                // Every request method passes this same value to SendAndReceive as its wait for a
                // reply, so it covers all requests of every holder of the shared instance.
                return myTimeSpan;
            }
            set
            {
                this.trace.TraceVerbose("{0} set called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                // The span must be strictly positive. TimeSpan.Zero and negative spans throw
                // without changing either field.
                if (value > new System.TimeSpan(0, 0, 0))
                {
                    myTimeSpan = value;
                    // Keeps the tick field in step. For example, 1.5 s stores 15,000,000 ticks,
                    // which ConfigureTimeout reports as 1500 ms.
                    myTimeout = value.Ticks;
                    System.Console.WriteLine("Charging timeout: " + myTimeSpan);
                }
                else
                {
                    this.trace.TraceError("Charging: ResponseTimeout does not allow negative ResponseTimeout: " + value);
                    throw new System.IO.InvalidDataException("Charging: ResponseTimeout does not allow negative ResponseTimeout.");
                }
            }
        }


		/// <summary>
		/// Request to set the charging target voltage.
		/// </summary>
		/// <param name="voltage"><para><c>Target voltage value </c></para></param>
		/// <returns><para><c>Return <c>true</c> if entire request passed without errors.</c></para></returns>
		/// <exception cref="System.InvalidOperationException">Not initialized.</exception>
		/// <exception cref="System.ObjectDisposedException">Already released.</exception>
		public bool SetChargingTargetVoltage(int voltage)
		{
			// Released is checked before initialized, so a released instance always gets
			// ObjectDisposedException and never InvalidOperationException. The request methods
			// below start with the same guards.
			if (IsReleased()) throw new System.ObjectDisposedException(ToString());
			
			if (!IsInitialized()){
                this.trace.TraceError("{0} ...not Initialized.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
			}			
			if (IsReleased()){
                this.trace.TraceError("{0} ...released already.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new System.ObjectDisposedException(ToString());
			}

            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);

			// Negative input is refused with false and leaves the previously stored voltage in
			// place. No exception is thrown.
			if (voltage < 0){
                trace.TraceWarning("SetChargingTargetVoltage voltage bellow zero: " + voltage);
				return false;
			}
		
			trace.TraceVerbose("SetChargingTargetVoltage voltage: " + voltage);
			// The value is only stored; no message is sent. UsbChargingControlOn reads it later
			// and treats 0 as unset. Passing 0 here returns true, but it drops the voltage
			// sub-block from the next request.
			targetVoltageValue = (uint)voltage;
			return true;
		}

		/// <summary>
		/// Request to set the charging input current.
		/// </summary>
		/// <param name="inputCurrent"><para><c>Input current value </c></para></param>
		/// <returns><para><c>Return <c>true</c> if entire request passed without errors.</c></para></returns>
		public bool SetChargingInputCurrent(int inputCurrent)
		{
			// Same guards as SetChargingTargetVoltage. The stored current is shared with every
			// other holder of this instance.
			if (IsReleased()) throw new System.ObjectDisposedException(ToString());
			if (!IsInitialized()){
                this.trace.TraceError("{0} ...not Initialized.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
			}			
			if (IsReleased()){
                this.trace.TraceError("{0} ...released already.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new System.ObjectDisposedException(ToString());
			}

            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);

			// Negative current is refused with false and keeps the old stored value.
			if (inputCurrent < 0)
			{
                trace.TraceWarning("SetChargingInputCurrent voltage bellow zero: " + inputCurrent);
				return false;
			}
		
			trace.TraceVerbose("SetChargingInputCurrent: " + inputCurrent);
			// Only stored. As with the voltage, 0 means unset, and UsbChargingControlOn then
			// leaves out the input-current sub-block.
			inputCurrentValue = (uint)inputCurrent;
			return true;
		}

		/// <summary>
		/// Request to control the power USB charging on.
		/// </summary>
		/// <returns><para><c>Return <c>true</c> if entire request passed without errors.</c></para></returns>
		public bool UsbChargingControlOn()
		{
			if (IsReleased()) throw new System.ObjectDisposedException(ToString());
			if (!IsInitialized()){
                this.trace.TraceError("{0} ...not Initialized.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
			}			
			if (IsReleased()){
                this.trace.TraceError("{0} ...released already.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new System.ObjectDisposedException(ToString());
			}

			// Isi Msg construct
            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			// The body is assembled in a list first because the sub-block count in byte 1 is known
			// only after the optional blocks are added.
			Nokia.Fuse.Messages.IsiMessage Msg = new Nokia.Fuse.Messages.IsiMessage();
			Msg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
			Msg.MessageId = 0x80; // TS_EM_CONTROL_REQ
			System.Collections.Generic.List<byte> sb = new System.Collections.Generic.List<byte>();
			sb.Add(0x03); // TS_EM_CONTROL_POWER_USB_CHARGING_CTRL
			// Placeholder for the sub-block count, which is patched once all blocks are in the
			// list.
			sb.Add(0x00); // SB number place holder
				
			// Counts the sub-blocks added below. It ends between 1 and 3, since the charging block
			// is always present and the other two depend on stored non-zero values.
			int nSB_SIZE = 0;
			// Input current
			if (inputCurrentValue != 0)
			{
				// Each sub-block here is eight bytes: the 0x98 id, a 0x08 that matches that size,
				// two selector bytes, and four bytes split from the stored value.
				trace.TraceVerbose("EM_CONTROL_INPUT_CURRENT SB added. Current: " + inputCurrentValue);
				nSB_SIZE++;
				sb.Add(0x98); //EM_CONTROL_INPUT_CURRENT
				sb.Add(0x08);
				sb.Add(0x00);
				sb.Add(0x00);
				// The four bytes are appended in the order HiByte, HMidByte, LMidByte, LoByte.
				// Every four-byte field this class sends uses that same order.
				sb.Add(HelperFunctions.HiByteOfDWord(inputCurrentValue));
				sb.Add(HelperFunctions.HMidByteOfDWord(inputCurrentValue));
				sb.Add(HelperFunctions.LMidByteOfDWord(inputCurrentValue));
				sb.Add(HelperFunctions.LoByteOfDWord(inputCurrentValue));                    
			}

			// Target voltage 
			if (targetVoltageValue != 0)
			{					
				trace.TraceVerbose("EM_CONTROL_CHARGING_VOLTAGE SB added. Voltage: " + targetVoltageValue);
				nSB_SIZE++;
				// Same layout as the input-current block. Only the fourth byte, 0x03 here and 0x00
				// there, tells the two apart.
				sb.Add(0x98); //EM_CONTROL_CHARGING_VOLTAGE
				sb.Add(0x08);
				sb.Add(0x00);
				sb.Add(0x03);
				sb.Add(HelperFunctions.HiByteOfDWord(targetVoltageValue));
				sb.Add(HelperFunctions.HMidByteOfDWord(targetVoltageValue));
				sb.Add(HelperFunctions.LMidByteOfDWord(targetVoltageValue));
				sb.Add(HelperFunctions.LoByteOfDWord(targetVoltageValue));
				
			}

			nSB_SIZE++;
			// The charging block is always appended last. It ends in 0x01, while
			// UsbChargingControlOff ends the same block in 0x00.
			sb.Add(0x98); //EM_CONTROL_POWER_USB_CHARGING
			sb.Add(0x08);
			sb.Add(0x00);
			sb.Add(0x02);
			sb.Add(0x00);
			sb.Add(0x00);
			sb.Add(0x00);
			sb.Add(0x01);

			// SB count
			sb[1] = (byte)nSB_SIZE;

			// By now byte 1 holds the final count. With only input current set, the list is 2 + 8
			// + 8 = 18 bytes with count 2. With nothing stored, it is 10 bytes with count 1.
			foreach (byte value in sb)
			{
				Msg += value;
			}

			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Msg, true));
			
            Nokia.Fuse.Messages.IsiMessage receivedMsg;
            try
            {
                // Blocks for up to ResponseTimeout waiting for the reply to the request.
                receivedMsg = iBraretixMessaging.SendAndReceive(Msg, myTimeSpan);
            }
            catch (System.Exception e)
            {
                // Any exception from SendAndReceive, not only a timeout, is rethrown as
                // TimeoutException that carries just the original message text.
                string errorDescr = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                 System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorDescr);


				throw new System.TimeoutException(errorDescr);
            }
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(receivedMsg, false));

			// A common reply means the request was not served. An authentication reply raises
			// BraretixDeviceAuthenticationException, and any other common reply raises
			// BraretixDeviceException.
			if (HelperFunctions.IsThisCommonMsg(receivedMsg))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(receivedMsg))
				{

                    this.trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				else
				{
                    this.trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
				}
			}

			// Check status
            int dwStatus = receivedMsg[10];

            // The status was read from index 10 of the whole reply, the position GetBatteryVoltage
            // also reads as status. Only 0 gives true; any other status returns false rather than
            // throwing.
            trace.TraceVerbose("Response status: " + dwStatus);
            System.Console.WriteLine("Response status: " + dwStatus);
				
			if (dwStatus == 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Request to control the power USB charging off.
		/// <para>TS_EM_CONTROL_POWER_USB_CHARGING_CTRL (0x03)
		/// General description: control handling for USB charging.
		/// </para>
		/// </summary>
		/// <returns><para><c>Return <c>true</c> if entire request passed without errors.</c></para></returns>
		public bool UsbChargingControlOff()
		{
			// Same guards as the other request methods.
			if (IsReleased()) throw new System.ObjectDisposedException(ToString());
			if (!IsInitialized()){
                this.trace.TraceError("{0} ...not Initialized.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }
			if (IsReleased()){
                this.trace.TraceError("{0} ...released already.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

			// Isi Msg construct
            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
		
			// A fixed frame with a single sub-block, laid out like the last block of
			// UsbChargingControlOn but ending in 0x00. The stored voltage and current are not
			// sent.
			Nokia.Fuse.Messages.IsiMessage Msg = new Nokia.Fuse.Messages.IsiMessage();
			Msg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
			Msg.MessageId = 0x80; // TS_EM_CONTROL_REQ
			Msg += 0x03; // TS_EM_CONTROL_POWER_USB_CHARGING_CTRL
			Msg += 0x01; // SB count
			Msg += 0x98; //EM_CONTROL_POWER_USB_CHARGING
			Msg += 0x08;
			Msg += 0x00;			
			Msg += 0x02;
			Msg += 0x00;
			Msg += 0x00;
			Msg += 0x00;
			Msg += 0x00;
		
			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Msg, true));
            Nokia.Fuse.Messages.IsiMessage receivedMsg;
            try
            {
                // Same send, error wrapping and common-reply checks as UsbChargingControlOn.
                receivedMsg = iBraretixMessaging.SendAndReceive(Msg, myTimeSpan);
            }
            catch (System.Exception e)
            {
                string errorDescr = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                 System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorDescr);


                throw new System.TimeoutException(errorDescr);
            }
			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(receivedMsg, false));

			if (HelperFunctions.IsThisCommonMsg(receivedMsg))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(receivedMsg))
				{
                    this.trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				else
				{
                    this.trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
				}
			}

			// Only status 0 at index 10 of the reply counts as success; anything else returns
			// false.
			int dwStatusPDMV = receivedMsg[10];
			trace.TraceVerbose("Response status: " + dwStatusPDMV);
			System.Console.WriteLine("Response status: " + dwStatusPDMV);
			if (dwStatusPDMV == 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Request to get the battery voltage.
		/// <para>TS_EM_CONTROL_READ_REQ (0x08)
		/// General description: read control status.
		/// </para>
		/// </summary>
		/// <returns><para><c>Return battery voltage.</c></para></returns>
		public int GetBatteryVoltage()
		{
			// This method traces its call before checking initialization, while most request
			// methods trace after their guards.
			if (IsReleased()) throw new System.ObjectDisposedException(ToString());
			trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			if (!IsInitialized()){
                this.trace.TraceError("{0} ...not Initialized.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
			}			
			if (IsReleased()){
                this.trace.TraceError("{0} ...released already.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new System.ObjectDisposedException(ToString());
			}
			int dwBatteryVoltage = 0;
			
			// Isi Msg construct
			Nokia.Fuse.Messages.IsiMessage Msg = new Nokia.Fuse.Messages.IsiMessage();
			Msg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
			// A read request with selector 0x03 and no sub-blocks. GetBatteryStatus sends the
			// identical frame and decodes more of the reply.
			Msg.MessageId = 0x88; // TS_EM_CONTROL_READ_REQ
			Msg += 0x03; // TS_EM_CONTROL_READ_IND
			Msg += 0x00; // SB count

			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Msg, true));

            Nokia.Fuse.Messages.IsiMessage receivedMsg;
            try
            {
                receivedMsg = iBraretixMessaging.SendAndReceive(Msg, myTimeSpan);
            }
            catch (System.Exception e)
            {
                string errorDescr = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                 System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorDescr);


                throw new System.TimeoutException(errorDescr);
            }
			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(receivedMsg, false));

			if (HelperFunctions.IsThisCommonMsg(receivedMsg))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(receivedMsg))
				{
                    this.trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				else
				{
                    this.trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
				}
			}
			
			// Check status
			int offset = 9;
			// Walks the reply with a running offset: index 9 is the reply message id, 10 the
			// status and 11 the sub-block count, so the sub-block starts at 12.
			byte msgId = receivedMsg[offset++];
			byte status = receivedMsg[offset++];
			byte dwSBCount = receivedMsg[offset++];

			// Both reply id 0x89 and status 0 are required. Any other combination throws
			// InvalidDataException instead of returning a value.
			if ((msgId == 0x89) && (status == 0x00))
			{
				if (dwSBCount == 0x01)
				{
					byte sbId = receivedMsg[offset++];
					byte sbLen = receivedMsg[offset++];
					// Skips the two bytes after the sub-block id and length, so the voltage is
					// taken from indices 16 to 19.
					offset += 2;

					// Lengths 0x08 and 0x0c are both accepted. Here the longer form's extra four
					// bytes are ignored; GetBatteryStatus decodes them.
					if ((sbId == 0xA1) && ((sbLen == 0x08) || (sbLen == 0x0c)))
					{
						dwBatteryVoltage = HelperFunctions.fourBytesToInt32(
							receivedMsg[offset],receivedMsg[offset+1],receivedMsg[offset+2],receivedMsg[offset+3]);					
					}
					else
					{
						string errMessage = string.Format("TS_EM_CONTROL_READ_RESP, has wrong SB content, sBId = {0:X}, sBLen = {1:X}", sbId, sbLen);
                        this.trace.TraceError(errMessage);
						throw new System.IO.InvalidDataException(errMessage);
					}
				}
				else
				{
					string errMessage = string.Format("TS_EM_CONTROL_READ_RESP, has wrong amount of sBs, sBCount = {0}", dwSBCount);
                    this.trace.TraceError(errMessage);
					throw new System.IO.InvalidDataException(errMessage);
				}
			}
			else
			{
				string errMessage = string.Format("TS_EM_CONTROL_READ_RESP(0x89) with status TEST OK expected but msgId = {0:X}, status = {1:X}", msgId, status);
                this.trace.TraceError(errMessage);
				throw new System.IO.InvalidDataException(errMessage);
			}

			string message = string.Format("Response TS_EM_CONTROL_READ_RESP status = {0}, Battery voltage = {1} ",
				status, dwBatteryVoltage);
            this.trace.TraceVerbose(message);
			System.Console.WriteLine(message);

			// Reached only on the success path; every failure above throws, so the initial 0 is
			// never returned.
			return dwBatteryVoltage;
			
		}
        
		/// <summary>
		/// Request to get the battery status.
		/// <para>TS_EM_CONTROL_READ_REQ (0x08)
		/// General description: read control status.
		/// </para>
		/// </summary>
		/// <returns><para><c>Return battery status.</c></para></returns>
		public BatteryStatus GetBatteryStatus()
		{
			// Same guards as the other request methods.
			if (IsReleased()) throw new System.ObjectDisposedException(ToString());
			if (!IsInitialized()){
                this.trace.TraceError("{0} ...not Initialized.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
			}			
			if (IsReleased()){
                this.trace.TraceError("{0} ...released already.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new System.ObjectDisposedException(ToString());
			}

            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);

			int dwBatteryVoltage = 0;
			// The result object is created up front so its status can be filled in before the
			// sub-block checks decide whether to throw.
			BatteryStatus batteryStatus = new BatteryStatus();

			// Isi Msg construct
			Nokia.Fuse.Messages.IsiMessage Msg = new Nokia.Fuse.Messages.IsiMessage();
			Msg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
			Msg.MessageId = 0x88; // TS_EM_CONTROL_READ_REQ
			Msg += 0x03; // TS_EM_CONTROL_READ_IND
			Msg += 0x00; // SB count

			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Msg, true));

            Nokia.Fuse.Messages.IsiMessage receivedMsg;
            try
            {
                receivedMsg = iBraretixMessaging.SendAndReceive(Msg, myTimeSpan);
            }
            catch (System.Exception e)
            {
                string errorDescr = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                 System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorDescr);


                throw new System.TimeoutException(errorDescr);
            }
			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(receivedMsg, false));

			if (HelperFunctions.IsThisCommonMsg(receivedMsg))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(receivedMsg))
				{
                    this.trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				else
				{
                    this.trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
				}
			}
			
			// Check status
			int offset = 9;
			byte msgId = receivedMsg[offset++];			
			byte status = receivedMsg[offset++];
			// The status is copied as received. Unlike GetBatteryVoltage, only the reply id is
			// checked below, so a non-zero status still returns an object carrying that status.
			batteryStatus.TestResultStatus = status;
			byte dwSBCount = receivedMsg[offset++];

			// A reply id other than 0x89, a sub-block count other than 1, or an unexpected
			// sub-block id or length throws InvalidDataException.
			if (msgId == 0x89)
			{
				if (dwSBCount == 0x01)
				{
					byte sbId = receivedMsg[offset++];
					byte sbLen = receivedMsg[offset++];
					offset += 2;

					if ((sbId == 0xA1) && ((sbLen == 0x08) || (sbLen == 0x0c)))
					{
						dwBatteryVoltage = HelperFunctions.fourBytesToInt32(
							receivedMsg[offset],receivedMsg[offset+1],receivedMsg[offset+2],receivedMsg[offset+3]);
						batteryStatus.BatteryVoltage = dwBatteryVoltage;
						// -1 marks the capacity as absent and stays when the sub-block length is
						// 0x08.
						batteryStatus.BatteryCapacityLevel = -1;
						if (sbLen == 0x0c)
						{
							// The capacity follows the voltage, so the offset moves from 16 to 20
							// and indices 20 to 23 hold it.
							offset += 4;
							int batteryCapacityLevel = HelperFunctions.fourBytesToInt32(
								receivedMsg[offset], receivedMsg[offset + 1], receivedMsg[offset + 2], receivedMsg[offset + 3]);
							batteryStatus.BatteryCapacityLevel = batteryCapacityLevel;
						}
					}
					else
					{
						string errMessage = string.Format("TS_EM_CONTROL_READ_RESP, has wrong SB content, sBId = {0:X}, sBLen = {1:X}", sbId, sbLen);
                        this.trace.TraceError(errMessage);
						throw new System.IO.InvalidDataException(errMessage);
					}
				}
				else
				{
					string errMessage = string.Format("TS_EM_CONTROL_READ_RESP, has wrong amount of sBs, sBCount = {0}", dwSBCount);
                    this.trace.TraceError(errMessage);
					throw new System.IO.InvalidDataException(errMessage);
				}
			}
			else
			{
				string errMessage = string.Format("TS_EM_CONTROL_READ_RESP(0x89) with status TEST OK expected but msgId = {0:X}", msgId);
                this.trace.TraceError(errMessage);
				throw new System.IO.InvalidDataException(errMessage);
			}

			string message = string.Format("Response TS_EM_CONTROL_READ_RESP status = {0}, Battery voltage = {1} , Battery left Capacity = {2}",
				batteryStatus.TestResultStatus, batteryStatus.BatteryVoltage, batteryStatus.BatteryCapacityLevel);
            this.trace.TraceVerbose(message);
			System.Console.WriteLine(message);

			// On return, BatteryVoltage comes from indices 16 to 19, and BatteryCapacityLevel is
			// either -1 or the value from indices 20 to 23.
			return batteryStatus;
			
		}

		/// <summary>
		/// Request to control the wireless charging on.
		/// <para>TS_EM_CONTROL_POWER_WIRELESS_CHARGING_CTRL (0x04)
		/// General description: control handling for wireless charging.
		/// </para>
		/// </summary>
		/// <returns><para><c>Return <c>true</c> if entire request passed without errors.</c></para></returns>
		public bool WirelessChargingControlOn()
		{
			// Same guards as the other request methods.
			if (IsReleased()) throw new System.ObjectDisposedException(ToString());
            if (!IsInitialized())
            {
                this.trace.TraceError("{0} ...not Initialized.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                this.trace.TraceError("{0} ...released already.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

			// Isi Msg construct
            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);

            // Same frame shape as the USB requests, but with selector 0x04 and 0x05 in the
            // sub-block's fourth byte. A last byte of 0x01 is sent here, and 0x00 in
            // WirelessChargingControlOff.
            Nokia.Fuse.Messages.IsiMessage Msg = new Nokia.Fuse.Messages.IsiMessage();
			Msg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
			Msg.MessageId = 0x80; // TS_EM_CONTROL_REQ
			Msg += 0x04; // TS_EM_CONTROL_POWER_WIRELESS_CHARGING_CTRL
			Msg += 0x01; // SB count
			Msg += 0x98; //EM_CONTROL_POWER_WIRELESS_CHARGING
			Msg += 0x08;
			Msg += 0x00;			
			Msg += 0x05;
			Msg += 0x00;
			Msg += 0x00;
			Msg += 0x00;
			Msg += 0x01;
		
			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Msg, true));

            Nokia.Fuse.Messages.IsiMessage receivedMsg;
            try
            {
                // Same send, error wrapping and common-reply checks as the other control requests.
                receivedMsg = iBraretixMessaging.SendAndReceive(Msg, myTimeSpan);
            }
            catch (System.Exception e)
            {
                string errorDescr = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                 System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorDescr);


                throw new System.TimeoutException(errorDescr);
            }
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(receivedMsg, false));

            if (HelperFunctions.IsThisCommonMsg(receivedMsg))
			{
                if (HelperFunctions.IsThisCommonAuthMsg(receivedMsg))
				{
                   this.trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                   throw new Nokia.Braretix.Connectivity.BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				else
				{
                   this.trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                   throw new Nokia.Braretix.Connectivity.BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
				}
			}

			// Check status
			int dwStatusPDMV = receivedMsg[10]; 
			trace.TraceVerbose("Response status: " + dwStatusPDMV);
			System.Console.WriteLine("Response status: " + dwStatusPDMV);
			// Status at index 10 of the reply decides the result: 0 gives true, anything else
			// false.
			if (dwStatusPDMV == 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Request to control the wireless charging off.
		/// <para>TS_EM_CONTROL_POWER_WIRELESS_CHARGING_CTRL (0x04)
		/// General description: control handling for wireless charging.
		/// </para>
		/// </summary>
		/// <returns><para><c>Return <c>true</c> if entire request passed without errors.</c></para></returns>
		public bool WirelessChargingControlOff()
		{
			// Same guards as the other request methods.
			if (IsReleased()) throw new System.ObjectDisposedException(ToString());
			if (!IsInitialized()){
                this.trace.TraceError("{0} ...not Initialized.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }
			if (IsReleased()){
                this.trace.TraceError("{0} ...released already.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

			// Isi Msg construct
            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);

			// Identical to WirelessChargingControlOn except that the last byte is 0x00.
			Nokia.Fuse.Messages.IsiMessage Msg = new Nokia.Fuse.Messages.IsiMessage();
			Msg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
			Msg.MessageId = 0x80; // TS_EM_CONTROL_REQ
			Msg += 0x04; // TS_EM_CONTROL_POWER_WIRELESS_CHARGING_CTRL
			Msg += 0x01; // SB count
			Msg += 0x98; //EM_CONTROL_POWER_WIRELESS_CHARGING
			Msg += 0x08;
			Msg += 0x00;		
			Msg += 0x05;
			Msg += 0x00;
			Msg += 0x00;
			Msg += 0x00;
			Msg += 0x00;
		
			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Msg, true));

            Nokia.Fuse.Messages.IsiMessage receivedMsg;
            try
            {
                receivedMsg = iBraretixMessaging.SendAndReceive(Msg, myTimeSpan);
            }
            catch (System.Exception e)
            {
                string errorDescr = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                 System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorDescr);


                throw new System.TimeoutException(errorDescr);
            }
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(receivedMsg, false));

            if (HelperFunctions.IsThisCommonMsg(receivedMsg))
			{
                if (HelperFunctions.IsThisCommonAuthMsg(receivedMsg))
				{
                    this.trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				else
				{
                    this.trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
				}
			}

			// Check status
			int dwStatusPDMV = receivedMsg[10]; 
			trace.TraceVerbose("Response status: " + dwStatusPDMV);
			System.Console.WriteLine("Response status: " + dwStatusPDMV);
			// Only status 0 counts as success; other values return false without an exception.
			if (dwStatusPDMV == 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Request to control the wireless sleeve detection.
		/// <para>TS_EM_CONTROL_POWER_WIRELESS_CHARGING_SLEEVE_STATUS (0x05)
		/// General description: used to check wireless charger (sleeve) conditions.
		/// </para>
		/// </summary>
		/// <param name="maxSampleCount"><para><c>Count of samples. </c></para></param>
		/// <param name="timeout"><para><c>Timeout for test to end in seconds</c></para></param>
		/// <returns><para><c>Return <c> wireless charge sleeve status object</c></para></returns>
        /// <exception cref="System.InvalidOperationException">Not initialized yet.</exception>
        public WLCSleeveStatus WirelessChargerSleeveDetection(System.Int32 maxSampleCount, System.UInt32 timeout)
		{           
			// Same guards as the other request methods.
			if (IsReleased()) throw new System.ObjectDisposedException(ToString());
			if (!IsInitialized()){
                this.trace.TraceError("{0} ...not Initialized.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
			}
			if (IsReleased()){
                this.trace.TraceError("{0} ...released already.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new System.ObjectDisposedException(ToString());
			}

			// Isi Msg construct
            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);

			Nokia.Fuse.Messages.IsiMessage Msg = new Nokia.Fuse.Messages.IsiMessage();
			Msg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
			Msg.MessageId = 0x80; // TS_EM_CONTROL_REQ
			Msg += 0x05; // TS_EM_CONTROL_POWER_WIRELESS_CHARGING_SLEEVE_STATUS
			Msg += 0x01; // SB count
			// Sub-block 0xA2 has length 0x08: one id byte, one length byte, two count bytes and
			// four timeout bytes.
			Msg += 0xA2; // EM_CONTROL_POWER_WIRELESS_CHARGING_SLEEVE_STATUS           
			Msg += 0x08;									// SB length
			// The sample count is narrowed to Int16 before being split into two bytes, so only
			// counts that fit in 16 bits are sent as given.
			Msg += HelperFunctions.MsOfWord((System.Int16)maxSampleCount);  // Count of samples 
            Msg += HelperFunctions.LsOfWord((System.Int16)maxSampleCount);  // Count of samples
			// The timeout in seconds goes into the request as four bytes. It is separate from
			// ResponseTimeout, which only bounds the wait for the reply.
			Msg += HelperFunctions.HiByteOfDWord(timeout);                  // Timeout for test to end in seconds
			Msg += HelperFunctions.HMidByteOfDWord(timeout);                // Timeout for test to end in seconds
            Msg += HelperFunctions.LMidByteOfDWord(timeout);                // Timeout for test to end in seconds
            Msg += HelperFunctions.LoByteOfDWord(timeout);                  // Timeout for test to end in seconds
		
			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Msg, true));

            Nokia.Fuse.Messages.IsiMessage receivedMsg;
            try
            {
                // The reply wait uses ResponseTimeout, so a test timeout longer than that can
                // leave the caller with TimeoutException before the reply arrives.
                receivedMsg = iBraretixMessaging.SendAndReceive(Msg, myTimeSpan);
            }
            catch (System.Exception e)
            {
                string errorDescr = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                 System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorDescr);


                throw new System.TimeoutException(errorDescr);
            }
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(receivedMsg, false));

            if (HelperFunctions.IsThisCommonMsg(receivedMsg))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(receivedMsg))
				{
                    this.trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				else
				{
                    this.trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
				}
			}
            // Unlike the battery reads, this reply is parsed through IsiData, where index 0 holds
            // the status and index 1 the sub-block count.
            int offset = 0;
			// Check status
            int dwStatusMsg = receivedMsg.IsiData[offset];
            trace.TraceVerbose("Response status: " + dwStatusMsg);
			System.Console.WriteLine("Response status: " + dwStatusMsg);

            WLCSleeveStatus wlcSleeveStatus = new WLCSleeveStatus();
            wlcSleeveStatus.TestStatus = dwStatusMsg;
            offset++;
            // The status has already been stored in the result, so it is returned even when the
            // checks below fail.
            int nSBCount = receivedMsg.IsiData[offset];
            
            // Fields are filled only for status 0 with exactly one sub-block. Otherwise the object
            // returns with only TestStatus set and the other fields at their defaults.
            if (dwStatusMsg == 0 && nSBCount == 1)
            {
                // Three steps take the offset from 1 to 4, past indices 2 and 3, so the sample
                // count is read from indices 4 and 5.
                offset++;
                offset++; //sbId
                offset++; // sbPaddingSize
                wlcSleeveStatus.MeasureSampleCount = HelperFunctions.MsLsToWord(receivedMsg.IsiData[offset], receivedMsg.IsiData[offset + 1]);  // Measurement sample count
                offset++;
                offset++;
                // The threshold time comes from indices 6 to 9, after two steps past the sample
                // count.
                wlcSleeveStatus.TresholdTime = HelperFunctions.fourBytesToUInt32(receivedMsg.IsiData[offset], receivedMsg.IsiData[offset + 1],
                    receivedMsg.IsiData[offset + 2], receivedMsg.IsiData[offset + 3]); // Threshold time
                offset++;
                offset++;
                offset++;
                offset++;
                // Four more steps reach index 10, whose byte is cast to SelfDiagnosticStatus
                // without a range check.
                wlcSleeveStatus.SelfDiagStatus = (SelfDiagnosticStatus)receivedMsg.IsiData[offset];
            }

            return wlcSleeveStatus;
		}

		/// <summary>
		/// Request to start the emitter charging test controls.
		/// <para>TS_EM_CONTROL_TEST_BOOST_MODE (0x06)
		/// General description: used to start the emitter charging tests.
		/// </para>
		/// </summary>
		/// <returns><para><c>Return EM boost test status object.</c></para></returns>
        public EmBoostStatus EmControlBoostTest() 
		{
			// Same guards as the other request methods.
			if (IsReleased()) throw new System.ObjectDisposedException(ToString());
			if (!IsInitialized()){
                this.trace.TraceError("{0} ...not Initialized.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
			}			
			if (IsReleased()){
                this.trace.TraceError("{0} ...released already.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

			// Isi Msg construct
            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
		
			Nokia.Fuse.Messages.IsiMessage Msg = new Nokia.Fuse.Messages.IsiMessage();
			Msg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
			Msg.MessageId = 0x80; // TS_EM_CONTROL_REQ
            // No sub-blocks are sent; the selector alone makes up the request body.
            Msg += 0x06; // TS_EM_CONTROL_TEST_BOOST_MODE
			Msg += 0x00; // SB count
		
			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Msg, true));

            Nokia.Fuse.Messages.IsiMessage receivedMsg;
            try
            {
                receivedMsg = iBraretixMessaging.SendAndReceive(Msg, myTimeSpan);
            }
            catch (System.Exception e)
            {
                string errorDescr = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                 System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorDescr);


                throw new System.TimeoutException(errorDescr);
            }
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(receivedMsg, false));

            if (HelperFunctions.IsThisCommonMsg(receivedMsg))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(receivedMsg))
				{
                    this.trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				else
				{
                    this.trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
				}
			}
            
			// Check status
            int offset = 0;

            // As in the sleeve request, IsiData index 0 is the status and index 1 the sub-block
            // count.
            int dwStatusMsg = receivedMsg.IsiData[offset];
            trace.TraceVerbose("Response status: " + dwStatusMsg);
            System.Console.WriteLine("Response status: " + dwStatusMsg);

            EmBoostStatus emBoostStatus = new EmBoostStatus();
            emBoostStatus.TestStatus = dwStatusMsg;
            offset++;
            int sbCount = receivedMsg.IsiData[offset];

            // Measurements are read only for status 0 with one sub-block. Other replies return
            // just the received TestStatus.
            if (dwStatusMsg == 0 && sbCount == 1)
            { 
                offset++;
                uint sbId = receivedMsg.IsiData[offset];

                // A sub-block id other than 0xa5 overwrites TestStatus with 4 and leaves every
                // measurement at its default.
                if (sbId == 0xa5)
                {
                    // The offset moves from 2 to 4, skipping the byte after the id, so the four
                    // two-byte readings sit at indices 4–5, 6–7, 8–9 and 10–11.
                    offset++;
                    offset++; // sbPaddingSize
                    emBoostStatus.MeasuredVbat = HelperFunctions.MsLsToWord(receivedMsg.IsiData[offset], receivedMsg.IsiData[offset + 1]); // Vbat measurement
                    offset+=2;
                    emBoostStatus.MeasuredByPassVoltage = HelperFunctions.MsLsToWord(receivedMsg.IsiData[offset], receivedMsg.IsiData[offset + 1]);  // ByPass voltage measurement
                    offset+=2;
                    emBoostStatus.MeasuredLowBoostVoltage = HelperFunctions.MsLsToWord(receivedMsg.IsiData[offset], receivedMsg.IsiData[offset + 1]);  // LowBoost voltage measurement
                    offset+=2;
                    emBoostStatus.MeasuredHighBoostVoltage = HelperFunctions.MsLsToWord(receivedMsg.IsiData[offset], receivedMsg.IsiData[offset + 1]);  // HighBoost voltage measurement
                }
                else
                {
                    emBoostStatus.TestStatus = 4;
                }
            }
			// Always returns an object. Callers must check TestStatus before trusting the
			// measurements, which are set only on the 0xa5 path.
			return emBoostStatus;
		}

		/// <summary>
		/// Request to GPADC read/measure from the ADC input e.g. Vbat.
		/// <para>TS_EM_CONTROL_READ_REQ (0x88)
		/// General description: used to read a measurement from the given ADC channel.
		/// </para>
		/// </summary>
		/// <returns><para><c>Return first measurement value -1 on error.</c></para></returns>
		/// <param name="channelFlag">Data channel ADC from which the measurement is read.</param>
        public int EmControlAdcRead(byte channelFlag)             
		{
			// This method traces its call before checking initialization, like GetBatteryVoltage.
			if (IsReleased()) throw new System.ObjectDisposedException(ToString());
                                                          trace.TraceInformation("{0} called.", 
			System.Reflection.MethodBase.GetCurrentMethod().Name);
			int dwFirstValue = 0;
			if (!IsInitialized()){
                this.trace.TraceError("{0} ...not Initialized.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
			}
			if (IsReleased()){
                this.trace.TraceError("{0} ...released already.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new System.ObjectDisposedException(ToString());
			}

			// Isi Msg construct
			Nokia.Fuse.Messages.IsiMessage Msg = new Nokia.Fuse.Messages.IsiMessage();
			Msg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
			Msg.MessageId = 0x88; // TS_EM_CONTROL_READ_REQ
			// Channel values up to 0x1B are accepted. A larger value throws
			// InvalidOperationException before anything is sent.
			if(channelFlag > 0x1B) // TS_EM_CONTROL_ADC_GPADC9
			{
				dwFirstValue = -1;
                this.trace.TraceError("{0} ...input parameters invalid.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Input parameters invalid.");
			}
			// The channel byte takes the slot where the battery reads put 0x03, followed by a
			// sub-block count of 0.
			Msg += channelFlag; // ADC channel
			Msg += 0x00; // SB count
		
			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Msg, true));

            Nokia.Fuse.Messages.IsiMessage receivedMsg;
            try
            {
                receivedMsg = iBraretixMessaging.SendAndReceive(Msg, myTimeSpan);
            }
            catch (System.Exception e)
            {
                string errorDescr = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                 System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorDescr);


                throw new System.TimeoutException(errorDescr);
            }
			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(receivedMsg, false));

            if (HelperFunctions.IsThisCommonMsg(receivedMsg))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(receivedMsg))
				{
                    this.trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				else
				{
                    this.trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
				}
			}

			int offSet = 0;
			// A non-zero status or a reply id other than 0x89 returns -1 instead of throwing.
			int dwStatusMsg = receivedMsg.IsiData[offSet];

			// Check status
			if (dwStatusMsg != 0x00 || receivedMsg.MessageId != 0x89)
			{
				dwFirstValue = -1;
				return dwFirstValue;
			}
			// IsiData index 2 must hold sub-block id 0xA6; otherwise -1 is returned.
			offSet = 2;
			byte offsetToAdcTestValueAndTimeStamp = receivedMsg.IsiData[offSet];
			if (offsetToAdcTestValueAndTimeStamp != 0xA6) // TS_EM_CONTROL_SB_ADC_TEST_VALUE_AND_TIMESTAMP
			{
				dwFirstValue = -1;
				return dwFirstValue;
			}
			
			// The first value is read from IsiData indices 10 to 13. Any further data in the reply
			// is ignored.
			offSet = 10;
			dwFirstValue = HelperFunctions.fourBytesToInt32(receivedMsg.IsiData[offSet], receivedMsg.IsiData[offSet + 1],
                receivedMsg.IsiData[offSet + 2], receivedMsg.IsiData[offSet + 3]);

			return dwFirstValue;
		}

		/// <summary>
		/// Request to to enable/disable charging in emitter charging device.
		/// <para>TS_EM_CONTROL_CHARGING_EN (0x02)
		/// General description: used to enable/disable charging in emitter charging device.
		/// </para>
		/// </summary>
		/// <returns>
		/// Return true = charging OK, false = failed
		/// </returns>
        public bool EmControlChargingEnable(bool bEnable)
		{
			// This method also traces before its initialization check.
			if (IsReleased()) throw new System.ObjectDisposedException(ToString());
			trace.TraceInformation("{0} called.", 
			System.Reflection.MethodBase.GetCurrentMethod().Name);

			if (!IsInitialized()){
                this.trace.TraceError("{0} ...not Initialized.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
			}
			if (IsReleased()){
                this.trace.TraceError("{0} ...released already.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new System.ObjectDisposedException(ToString());
			}

			// Isi Msg construct
			Nokia.Fuse.Messages.IsiMessage Msg = new Nokia.Fuse.Messages.IsiMessage();
			// Builds the same single-block frame as UsbChargingControlOff. The last byte is 0x01
			// for true and 0x00 for false. Unlike UsbChargingControlOn, the stored voltage and
			// current are never included.
			Msg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
			Msg.MessageId = 0x80; // TS_EM_CONTROL_REQ
			Msg += 0x03; // TS_EM_CONTROL_POWER_USB_CHARGING_CTRL
			Msg += 0x01; // SB count
			Msg += 0x98; // EM_CONTROL_POWER_USB_CHARGING
			Msg += 0x08;
			Msg += 0x00;
			Msg += 0x02;
			Msg += 0x00;
			Msg += 0x00;
			Msg += 0x00;
			// Only the final byte depends on the argument; every other byte of the frame is fixed.
			if (bEnable)
			{
				Msg += 0x01;
			}
			else
			{
				Msg += 0x00;
			}					
			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Msg, true));
		
            // Response message is
			// TS_EM_CONTROL_RESP(0x81),  status, sbCount=0
			Nokia.Fuse.Messages.IsiMessage receivedMsg;
            try
            {
                // Same send, error wrapping and common-reply checks as the other requests.
                receivedMsg = iBraretixMessaging.SendAndReceive(Msg, myTimeSpan);
            }
            catch (System.Exception e)
            {
                string errorDescr = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                 System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorDescr);


                throw new System.TimeoutException(errorDescr);
            }
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(receivedMsg, false));

            if (HelperFunctions.IsThisCommonMsg(receivedMsg))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(receivedMsg))
				{
                    this.trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				else
				{
                    this.trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new Nokia.Braretix.Connectivity.BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!"); 
				}
			}

            bool success = false;           
            int offSet = 0; 
            int dwStatusMsg = receivedMsg.IsiData[offSet];
            // Success needs reply id 0x81 and status 0 at IsiData index 0. A different reply or
            // status returns false rather than throwing.
            if (receivedMsg.MessageId == 0x81 && dwStatusMsg == 0)
            {
				success = true;
			}
			else
			{
				success = false;
			}

            return success;
		}
	}
}
