/*
 * Stand-in for the interfaces of the FuseLib COM interop (USB connectivity server). As in an
 * imported type library, each creatable class X has an interface X (derived from IX) and a class
 * XClass. Only the members that the code calls.
 */
using System;

namespace FuseLib
{
    public delegate void IConnectionServicesEvents_OnConnectionAddedEventHandler(DtlConnectionIdentifier pDtlConnectionIdentifier);

    public delegate void IConnectionServicesEvents_OnConnectionRemovedEventHandler(DtlConnectionIdentifier pDtlConnectionIdentifier);

    public delegate void IConnectionServicesEvents_OnConnectionModifiedEventHandler(DtlConnectionIdentifier pDtlConnectionIdentifier);

    public delegate void IConnectionServicesEvents_OnConnectionOrderChangedEventHandler();

    public delegate void IProductPresenceEvents_OnProductPresenceChangedEventHandler(DtlConnectionIdentifier pDtlConnectionIdentifier, EnumDtlProductPresenceState state);

    public delegate void IProductIdentificationEvents_OnProductIdentifiedEventHandler(DtlConnectionIdentifier pDtlConnectionIdentifier, ProductIdentity productIdentity);

    public interface IFuseLoader
    {
        string RemoteFuseServerUrl { get; set; }

        ConnectionServices CreateConnectionServices();

        DtlConnection CreateDtlConnection();

        DtlMessaging CreateDtlMessaging();

        Detection CreateDetection();
    }

    public interface FuseLoader : IFuseLoader
    {
    }

    public interface IDtlConnectionIdentifier
    {
        string Guid { get; }

        string FriendlyName { get; }

        string IpInformation { get; }
    }

    public interface DtlConnectionIdentifier : IDtlConnectionIdentifier
    {
    }

    public interface ConnectionIdentifiers
    {
        int Count { get; }

        /// <summary>Gets the identifier at a 1-based index.</summary>
        DtlConnectionIdentifier this[int index] { get; }
    }

    public interface IConnectionServices
    {
        ConnectionIdentifiers ConnectionIdentifiers { get; }

        IConnectionManagement ConnectionManagement { get; }

        DtlConnectionIdentifier GetConnectionIdentifier(string connectionId);
    }

    public interface ConnectionServices : IConnectionServices
    {
        event IConnectionServicesEvents_OnConnectionAddedEventHandler OnConnectionAdded;

        event IConnectionServicesEvents_OnConnectionRemovedEventHandler OnConnectionRemoved;

        event IConnectionServicesEvents_OnConnectionModifiedEventHandler OnConnectionModified;

        event IConnectionServicesEvents_OnConnectionOrderChangedEventHandler OnConnectionOrderChanged;
    }

    public interface IDCMInfoCollection
    {
        int Count { get; }

        /// <summary>Gets the media type at a 1-based index.</summary>
        IDCMInfo this[int index] { get; }
    }

    public interface IConnectionManagement
    {
        IDCMInfoCollection AvailableMediaTypes { get; }

        IDtlDeviceScan DeviceScan { get; }

        DtlConnectionIdentifier AddConnection(string connectionName, string configuration);

        void RemoveConnection(DtlConnectionIdentifier connectionIdentifier);

        void RefreshConnection(DtlConnectionIdentifier connectionIdentifier);

        DtlConnectionIdentifier ModifyConnection(DtlConnectionIdentifier connectionIdentifier, string connectionName, string configuration);

        void MoveConnectionAfter(DtlConnectionIdentifier source, DtlConnectionIdentifier target);

        void MoveConnectionBefore(DtlConnectionIdentifier source, DtlConnectionIdentifier target);

        void PairServiceAdapterWithConnection(DtlConnectionIdentifier connectionIdentifier);

        void UnpairServiceAdapter();

        DtlConnectionIdentifier GetServiceAdapterPairedConnection();
    }

    public interface IDtlConnection
    {
        void Attach(DtlConnectionIdentifier connectionIdentifier);

        void Detach();

        void ConnectToMedia();

        void DisconnectFromMedia();

        DtlConnectionIdentifier GetConnectionIdentifier();

        string GetConfiguration();
    }

    public interface DtlConnection : IDtlConnection
    {
    }

    public interface IDtlConnectionReservation
    {
        string ReservationKey { get; set; }

        void GetReservationState(out EnumDtlConnectionReservationState state);

        void SetReservationState(EnumDtlConnectionReservationState state);
    }

    public interface IConnectionReservation
    {
        string ReservationKey { get; set; }

        void GetReservationState(out EnumConnectionReservationState state);

        void SetReservationState(EnumConnectionReservationState state);
    }

    public interface IDtlMessagingAttachmentEvent
    {
        void OnMessagingAttachmentChanged(EnumMessagingAttachmentState state, object pdtlConnectionIdentifier);
    }

    public interface IDtlMessaging
    {
        void SetDtlConnection(object pIUnknown);

        void RegisterMessagingAttachment(IDtlMessagingAttachmentEvent attachmentEvent);

        void UnregisterMessagingAttachment(IDtlMessagingAttachmentEvent attachmentEvent);
    }

    public interface DtlMessaging : IDtlMessaging
    {
    }

    public interface ProductIdentity
    {
        uint AvailableIdentificationValues { get; }

        string GetIdentityValue(EnumProductIdentification identification);
    }

    public interface ProductPresence
    {
        event IProductPresenceEvents_OnProductPresenceChangedEventHandler OnProductPresenceChanged;

        EnumDtlProductPresenceState ReadProductPresence(DtlConnectionIdentifier connectionIdentifier);

        void RegisterToProductPresenceEvents(DtlConnectionIdentifier connectionIdentifier);

        void UnregisterProductPresenceEvents(DtlConnectionIdentifier connectionIdentifier);
    }

    public interface ProductIdentification
    {
        event IProductIdentificationEvents_OnProductIdentifiedEventHandler OnProductIdentified;

        ProductIdentity ReadProductIdentity(DtlConnectionIdentifier connectionIdentifier, uint identificationValues);

        void RegisterToProductIdentificationEvents(DtlConnectionIdentifier connectionIdentifier, uint identificationValues);

        void UnregisterProductIdentificationEvents(DtlConnectionIdentifier connectionIdentifier);
    }

    public interface Detection
    {
        ProductPresence ProductPresence { get; }

        ProductIdentification ProductIdentification { get; }
    }

    public interface IDCMInfo
    {
        string GetName();

        string GetFriendlyName();

        string GetDescription();

        Guid GetGuid();

        byte GetCurrentMedia();

        byte GetCurrentTracingMedia();

        int GetCountOfSupportedMedias();

        int GetCountOfSupportedTracingMedias();

        object GetMediaDependentInformation();
    }

    public interface IDCMSetInfo
    {
        void SetName(string value);

        void SetFriendlyName(string value);

        void SetDescription(string value);

        void SetGuid(Guid value);

        void SetCurrentMedia(byte value);

        void SetCurrentTracingMedia(byte value);

        void SetCountOfSupportedMedias(int value);

        void SetCountOfSupportedTracingMedias(int value);

        void SetMediaDependentInformation(object value);
    }

    public interface IDCMEnumInitParameters
    {
        void Next(uint count, ref DCMInitParameter parameter, ref uint fetched);

        void Reset();
    }

    public interface IDCMInitParameters
    {
        string GetCurrentInitString();

        IDCMEnumInitParameters GetInitParametersEnum();
    }

    public interface DCMInitParameter
    {
    }

    public interface DCMValidate
    {
    }

    public interface IDCMLongType
    {
    }

    public interface IDCMStringType
    {
    }

    public interface IDtlDeviceScanEvent
    {
        void OnDeviceScanParameters(int result, string errorString, object varParameterNames, object varParameterFriendlyNames, object varParameterValues);
    }

    public interface IDtlDeviceScan
    {
        void Initialize(IDCMInfo media);

        void RegisterScanEvents(IDtlDeviceScanEvent handler);

        void UnregisterScanEvents();

        void Start(string scanConfiguration);

        void Stop();

        IDCMEnumInitParameters GetScanInitParametersEnum();
    }
}
