/*
 * Stand-in for the creatable classes of the FuseLib COM interop (USB connectivity server). The
 * server lists the simulated phone of StandInPhone as the one connected device (none when the
 * phone file names no device), with one connection for each endpoint (port) of the phone: its
 * connection identifier, its medium (USB or serial) and its product identity come from the phone file.
 * The connections of the reference phone (ReferencePhone) are listed after it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace FuseLib
{
    public class FuseLoaderClass : FuseLoader
    {
        public string RemoteFuseServerUrl { get; set; }

        public virtual ConnectionServices CreateConnectionServices()
        {
            return new ConnectionServicesClass();
        }

        public virtual DtlConnection CreateDtlConnection()
        {
            return new DtlConnectionClass();
        }

        public virtual DtlMessaging CreateDtlMessaging()
        {
            return new DtlMessagingClass();
        }

        public virtual Detection CreateDetection()
        {
            return new DetectionClass();
        }
    }

    public class DtlConnectionIdentifierClass : DtlConnectionIdentifier
    {
        internal DtlConnectionIdentifierClass(string guid, string friendlyName)
        {
            this.Guid = guid;
            this.FriendlyName = friendlyName;
            this.IpInformation = string.Empty;
        }

        public string Guid { get; private set; }

        public string FriendlyName { get; private set; }

        public string IpInformation { get; private set; }

        /// <summary>
        /// Gets one identifier for each endpoint of the connected phone, the ports that the phone
        /// file's port lists (comma separated); the first has the connection id, the next ones
        /// that id with its last digit counted on. Empty when no phone is connected.
        /// </summary>
        internal static List<DtlConnectionIdentifier> Endpoints()
        {
            var endpoints = new List<DtlConnectionIdentifier>();
            if (!StandInPhone.IsConnected)
            {
                return endpoints;
            }

            var media = StandInPhone.Get("media", "USB");
            var id = StandInPhone.Get("connection.id", "{7A3C5E10-0000-4000-8000-000000000001}");
            var ports = StandInPhone.Get("port", media + "1").Split(',');
            for (int i = 0; i < ports.Length; i++)
            {
                int last = id.Length - 2;
                var endpointId = i == 0 ? id : id.Substring(0, last) + ((Convert.ToInt32(id.Substring(last, 1), 16) + i) % 16).ToString("X") + id.Substring(last + 1);
                endpoints.Add(new DtlConnectionIdentifierClass(endpointId, StandInPhone.Get("connection.name", media + " " + StandInPhone.Get("device"))) { Port = ports[i].Trim() });
            }

            return endpoints;
        }

        internal static DtlConnectionIdentifier Find(string connectionId)
        {
            var endpoint = ReferencePhone.Connections().Find(c => string.Equals(c.Guid, connectionId, StringComparison.OrdinalIgnoreCase))
                ?? Endpoints().Find(phone => string.Equals(phone.Guid, connectionId, StringComparison.OrdinalIgnoreCase));
            if (endpoint == null)
            {
                throw new COMException("No connection " + connectionId, unchecked((int)0x80070057));
            }

            return endpoint;
        }

        /// <summary>The port of this endpoint (the connection's PORT_ID).</summary>
        internal string Port { get; private set; }
    }

    internal class PhoneConnectionIdentifiers : ConnectionIdentifiers
    {
        private readonly List<DtlConnectionIdentifier> identifiers = new List<DtlConnectionIdentifier>();

        public PhoneConnectionIdentifiers()
        {
            this.identifiers.AddRange(DtlConnectionIdentifierClass.Endpoints());
            this.identifiers.AddRange(ReferencePhone.Connections());
        }

        public int Count
        {
            get { return this.identifiers.Count; }
        }

        public DtlConnectionIdentifier this[int index]
        {
            get { return this.identifiers[index - 1]; }
        }
    }

    public partial class ConnectionServicesClass : ConnectionServices, IConnectionManagement, IDCMInfoCollection
    {
        public event IConnectionServicesEvents_OnConnectionAddedEventHandler OnConnectionAdded;

        public event IConnectionServicesEvents_OnConnectionRemovedEventHandler OnConnectionRemoved;

        public event IConnectionServicesEvents_OnConnectionModifiedEventHandler OnConnectionModified;

        public event IConnectionServicesEvents_OnConnectionOrderChangedEventHandler OnConnectionOrderChanged;

        public ConnectionIdentifiers ConnectionIdentifiers
        {
            get { return new PhoneConnectionIdentifiers(); }
        }

        public IConnectionManagement ConnectionManagement
        {
            get { return this; }
        }

        public DtlConnectionIdentifier GetConnectionIdentifier(string connectionId)
        {
            return DtlConnectionIdentifierClass.Find(connectionId);
        }

        IDCMInfoCollection IConnectionManagement.AvailableMediaTypes
        {
            get { return this; }
        }

        IDtlDeviceScan IConnectionManagement.DeviceScan
        {
            get { return new DtlDeviceScanClass(); }
        }

        int IDCMInfoCollection.Count
        {
            get { return 1; }
        }

        IDCMInfo IDCMInfoCollection.this[int index]
        {
            get { return new DCMInfoClass(StandInPhone.Get("media", "USB")); }
        }

        DtlConnectionIdentifier IConnectionManagement.AddConnection(string connectionName, string configuration)
        {
            throw new COMException("The stand-in server holds only the phone's connection.", unchecked((int)0x80004001));
        }

        void IConnectionManagement.RemoveConnection(DtlConnectionIdentifier connectionIdentifier)
        {
            throw new COMException("The stand-in server holds only the phone's connection.", unchecked((int)0x80004001));
        }

        void IConnectionManagement.RefreshConnection(DtlConnectionIdentifier connectionIdentifier)
        {
            var handler = this.OnConnectionModified;
            if (handler != null)
            {
                handler(connectionIdentifier);
            }
        }

        DtlConnectionIdentifier IConnectionManagement.ModifyConnection(DtlConnectionIdentifier connectionIdentifier, string connectionName, string configuration)
        {
            StandInPhone.Set("connection.name", connectionName);
            return DtlConnectionIdentifierClass.Find(connectionIdentifier.Guid);
        }

        void IConnectionManagement.MoveConnectionAfter(DtlConnectionIdentifier source, DtlConnectionIdentifier target)
        {
        }

        void IConnectionManagement.MoveConnectionBefore(DtlConnectionIdentifier source, DtlConnectionIdentifier target)
        {
        }

        void IConnectionManagement.PairServiceAdapterWithConnection(DtlConnectionIdentifier connectionIdentifier)
        {
            StandInPhone.Set("serviceadapter.paired", connectionIdentifier.Guid);
        }

        void IConnectionManagement.UnpairServiceAdapter()
        {
            StandInPhone.Set("serviceadapter.paired", string.Empty);
        }

        DtlConnectionIdentifier IConnectionManagement.GetServiceAdapterPairedConnection()
        {
            var paired = StandInPhone.Get("serviceadapter.paired");
            return string.IsNullOrEmpty(paired) ? null : DtlConnectionIdentifierClass.Find(paired);
        }
    }

    public class DtlConnectionClass : DtlConnection, IDtlConnectionReservation
    {
        private DtlConnectionIdentifier attached;
        private EnumDtlConnectionReservationState reservationState;

        public string ReservationKey { get; set; }

        internal bool IsConnectedToMedia { get; private set; }

        public void Attach(DtlConnectionIdentifier connectionIdentifier)
        {
            this.attached = DtlConnectionIdentifierClass.Find(connectionIdentifier.Guid);
        }

        public void Detach()
        {
            this.IsConnectedToMedia = false;
            this.attached = null;
        }

        public void ConnectToMedia()
        {
            this.GetConnectionIdentifier();
            this.IsConnectedToMedia = true;
        }

        public void DisconnectFromMedia()
        {
            this.IsConnectedToMedia = false;
        }

        public DtlConnectionIdentifier GetConnectionIdentifier()
        {
            if (this.attached == null)
            {
                throw new COMException("The connection is not attached.", unchecked((int)0x8000FFFF));
            }

            return this.attached;
        }

        public string GetConfiguration()
        {
            var guid = this.GetConnectionIdentifier().Guid;
            var media = ReferencePhone.ValuesOn(guid)("media") ?? "USB";
            return string.Format(
                CultureInfo.InvariantCulture,
                "BUS_NAME:{0} PORT_ID:{1}",
                media,
                ReferencePhone.PortOf(guid) ?? ((DtlConnectionIdentifierClass)this.attached).Port);
        }

        public void GetReservationState(out EnumDtlConnectionReservationState state)
        {
            state = this.reservationState;
        }

        public void SetReservationState(EnumDtlConnectionReservationState state)
        {
            this.reservationState = state;
        }
    }

    public class DtlMessagingClass : DtlMessaging, IConnectionReservation
    {
        private readonly List<IDtlMessagingAttachmentEvent> attachmentEvents = new List<IDtlMessagingAttachmentEvent>();
        private EnumConnectionReservationState reservationState;

        public string ReservationKey { get; set; }

        internal DtlConnection Connection { get; private set; }

        public void SetDtlConnection(object pIUnknown)
        {
            CommunicationStreams.Connect();
            this.Connection = (DtlConnection)pIUnknown;
            var identifier = this.Connection.GetConnectionIdentifier();
            foreach (var attachmentEvent in this.attachmentEvents.ToArray())
            {
                attachmentEvent.OnMessagingAttachmentChanged(EnumMessagingAttachmentState.ENUM_MSG_ATTACHED, identifier);
            }
        }

        public void RegisterMessagingAttachment(IDtlMessagingAttachmentEvent attachmentEvent)
        {
            this.attachmentEvents.Add(attachmentEvent);
        }

        public void UnregisterMessagingAttachment(IDtlMessagingAttachmentEvent attachmentEvent)
        {
            this.attachmentEvents.Remove(attachmentEvent);
        }

        public void GetReservationState(out EnumConnectionReservationState state)
        {
            state = this.reservationState;
        }

        public void SetReservationState(EnumConnectionReservationState state)
        {
            this.reservationState = state;
        }
    }

    public partial class DetectionClass : Detection, ProductPresence, ProductIdentification
    {
        private readonly Dictionary<string, Action<string>> presenceListeners = new Dictionary<string, Action<string>>();

        public event IProductPresenceEvents_OnProductPresenceChangedEventHandler OnProductPresenceChanged;

        public event IProductIdentificationEvents_OnProductIdentifiedEventHandler OnProductIdentified;

        public ProductPresence ProductPresence
        {
            get { return this; }
        }

        public ProductIdentification ProductIdentification
        {
            get { return this; }
        }

        public EnumDtlProductPresenceState ReadProductPresence(DtlConnectionIdentifier connectionIdentifier)
        {
            DtlConnectionIdentifierClass.Find(connectionIdentifier.Guid);
            return string.Equals(ReferencePhone.ValuesOn(connectionIdentifier.Guid)("presence"), "PcomClosed", StringComparison.OrdinalIgnoreCase)
                ? EnumDtlProductPresenceState.DtlProductPresenceStatePCOMClosed
                : EnumDtlProductPresenceState.DtlPrsPresent;
        }

        public void RegisterToProductPresenceEvents(DtlConnectionIdentifier connectionIdentifier)
        {
            this.UnregisterProductPresenceEvents(connectionIdentifier);
            Action<string> listener = key =>
            {
                var changed = this.OnProductPresenceChanged;
                if (key != "presence" || changed == null)
                {
                    return;
                }

                EnumDtlProductPresenceState presence;
                try
                {
                    presence = this.ReadProductPresence(connectionIdentifier);
                }
                catch (COMException)
                {
                    return; // another phone file now: that connection is gone
                }

                changed(connectionIdentifier, presence);
                var identified = this.OnProductIdentified;
                var identificationValues = this.RegisteredIdentification(connectionIdentifier);
                if (presence == EnumDtlProductPresenceState.DtlPrsPresent && identificationValues.HasValue && identified != null)
                {
                    identified(connectionIdentifier, this.ReadProductIdentity(connectionIdentifier, identificationValues.Value));
                }
            };
            lock (this.presenceListeners)
            {
                this.presenceListeners[connectionIdentifier.Guid] = listener;
            }
            StandInPhone.ValueChanged += listener;
            var handler = this.OnProductPresenceChanged;
            if (handler != null)
            {
                handler(connectionIdentifier, this.ReadProductPresence(connectionIdentifier));
            }
        }

        public void UnregisterProductPresenceEvents(DtlConnectionIdentifier connectionIdentifier)
        {
            Action<string> listener;
            lock (this.presenceListeners)
            {
                if (!this.presenceListeners.TryGetValue(connectionIdentifier.Guid, out listener))
                {
                    return;
                }
                this.presenceListeners.Remove(connectionIdentifier.Guid);
            }
            StandInPhone.ValueChanged -= listener;
        }

        public ProductIdentity ReadProductIdentity(DtlConnectionIdentifier connectionIdentifier, uint identificationValues)
        {
            DtlConnectionIdentifierClass.Find(connectionIdentifier.Guid);
            return new PhoneProductIdentity(identificationValues, ReferencePhone.ValuesOn(connectionIdentifier.Guid));
        }

        public void RegisterToProductIdentificationEvents(DtlConnectionIdentifier connectionIdentifier, uint identificationValues)
        {
            this.ListenToIdentification(connectionIdentifier, identificationValues);
            var handler = this.OnProductIdentified;
            if (handler != null)
            {
                handler(connectionIdentifier, this.ReadProductIdentity(connectionIdentifier, identificationValues));
            }
        }

        public void UnregisterProductIdentificationEvents(DtlConnectionIdentifier connectionIdentifier)
        {
            this.ForgetIdentification(connectionIdentifier);
        }
    }

    internal class PhoneProductIdentity : ProductIdentity
    {
        private static readonly Dictionary<EnumProductIdentification, string> Keys = new Dictionary<EnumProductIdentification, string>
        {
            { EnumProductIdentification.PiProductSeries, "product.series" },
            { EnumProductIdentification.ProductFcode, "product.fcode" },
            { EnumProductIdentification.PiSalesCode, "product.name" },
            { EnumProductIdentification.PiProductCode, "product.code" },
            { EnumProductIdentification.PiInternalType, "product.type" },
        };

        private readonly uint requested;
        private readonly Func<string, string> values;

        public PhoneProductIdentity(uint requested, Func<string, string> values)
        {
            this.requested = requested;
            this.values = values;
        }

        public uint AvailableIdentificationValues
        {
            get
            {
                uint available = 0;
                foreach (var key in Keys)
                {
                    if ((this.requested & (uint)key.Key) != 0 && this.values(key.Value) != null)
                    {
                        available |= (uint)key.Key;
                    }
                }

                return available;
            }
        }

        public string GetIdentityValue(EnumProductIdentification identification)
        {
            string key;
            return Keys.TryGetValue(identification, out key) ? this.values(key) : null;
        }
    }

    internal class DCMInfoClass : IDCMInfo, IDCMSetInfo, IDCMInitParameters, IDCMEnumInitParameters
    {
        private string name;
        private string friendlyName;
        private string description;
        private Guid guid;
        private byte currentMedia;
        private byte currentTracingMedia;
        private int countOfSupportedMedias = 1;
        private int countOfSupportedTracingMedias;
        private object mediaDependentInformation;

        public DCMInfoClass(string media)
        {
            this.name = media;
            this.friendlyName = media;
            this.description = media;
        }

        public string GetName() { return this.name; }

        public string GetFriendlyName() { return this.friendlyName; }

        public string GetDescription() { return this.description; }

        public Guid GetGuid() { return this.guid; }

        public byte GetCurrentMedia() { return this.currentMedia; }

        public byte GetCurrentTracingMedia() { return this.currentTracingMedia; }

        public int GetCountOfSupportedMedias() { return this.countOfSupportedMedias; }

        public int GetCountOfSupportedTracingMedias() { return this.countOfSupportedTracingMedias; }

        public object GetMediaDependentInformation() { return this.mediaDependentInformation; }

        public void SetName(string value) { this.name = value; }

        public void SetFriendlyName(string value) { this.friendlyName = value; }

        public void SetDescription(string value) { this.description = value; }

        public void SetGuid(Guid value) { this.guid = value; }

        public void SetCurrentMedia(byte value) { this.currentMedia = value; }

        public void SetCurrentTracingMedia(byte value) { this.currentTracingMedia = value; }

        public void SetCountOfSupportedMedias(int value) { this.countOfSupportedMedias = value; }

        public void SetCountOfSupportedTracingMedias(int value) { this.countOfSupportedTracingMedias = value; }

        public void SetMediaDependentInformation(object value) { this.mediaDependentInformation = value; }

        public string GetCurrentInitString() { return string.Empty; }

        public IDCMEnumInitParameters GetInitParametersEnum() { return this; }

        // The stand-in medium has no init parameters.
        public void Next(uint count, ref DCMInitParameter parameter, ref uint fetched) { fetched = 0; }

        public void Reset() { }
    }

    internal class DtlDeviceScanClass : IDtlDeviceScan
    {
        private IDtlDeviceScanEvent handler;

        public void Initialize(IDCMInfo media) { }

        public void RegisterScanEvents(IDtlDeviceScanEvent scanEvent) { this.handler = scanEvent; }

        public void UnregisterScanEvents() { this.handler = null; }

        /// <summary>Reports the phone's medium as the one found, or none without a phone.</summary>
        public void Start(string scanConfiguration)
        {
            var found = StandInPhone.IsConnected;
            var media = StandInPhone.Get("media", "USB");
            var port = StandInPhone.Get("port", media + "1").Split(',')[0].Trim();
            if (this.handler != null)
            {
                this.handler.OnDeviceScanParameters(
                    0,
                    string.Empty,
                    new[] { "BUS_NAME", "PORT_ID" },
                    new[] { "Bus", "Port" },
                    found ? new[] { media, port } : new string[0]);
            }
        }

        public void Stop() { }

        public IDCMEnumInitParameters GetScanInitParametersEnum() { return new DCMInfoClass(string.Empty); }
    }

    public class DCMInitParameterClass : DCMInitParameter
    {
        private readonly DCMValidateClass validate = new DCMValidateClass();
        private string name;
        private string friendlyName;
        private string type;
        private string description;
        private string defaultValue;
        private string currentValue;

        public object GetValidateObject() { return this.validate; }

        public string GetName() { return this.name; }

        public void SetName(string value) { this.name = value; }

        public string GetFriendlyName() { return this.friendlyName; }

        public void SetFriendlyName(string value) { this.friendlyName = value; }

        public new string GetType() { return this.type; }

        public void SetType(string value) { this.type = value; }

        public string GetDescription() { return this.description; }

        public void SetDescription(string value) { this.description = value; }

        public string GetDefaultValue() { return this.defaultValue; }

        public void SetDefaultValue(string value) { this.defaultValue = value; }

        public string GetCurrentValue() { return this.currentValue; }

        public void SetCurrentValue(string value) { this.currentValue = value; }
    }

    public class DCMValidateClass : DCMValidate, IDCMLongType, IDCMStringType
    {
        private ushort type;
        private int min;
        private int max;
        private int stringMaxLength;
        private IntPtr validValues;

        public new ushort GetType() { return this.type; }

        public void GetMinMax(ref int minValue, ref int maxValue)
        {
            minValue = this.min;
            maxValue = this.max;
        }

        public void SetMinMax(int minValue, int maxValue)
        {
            this.min = minValue;
            this.max = maxValue;
        }

        public int GetStringMaxLength() { return this.stringMaxLength; }

        public void SetStringMaxLength(int value) { this.stringMaxLength = value; }

        public IntPtr GetValidValues() { return this.validValues; }

        public void SetValidValues(IntPtr value) { this.validValues = value; }
    }
}
