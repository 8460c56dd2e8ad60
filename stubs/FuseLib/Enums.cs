/*
 * Stand-in for the enumerations of the FuseLib COM interop (USB connectivity server). Only the
 * values that the code uses; several values carry two names because the code was written
 * against more than one release of the server.
 */
namespace FuseLib
{
    /// <summary>Presence of a product on a connection.</summary>
    public enum EnumDtlProductPresenceState
    {
        DtlPrsNotPresent = 0,
        DtlPrsPresent = 1,
        DtlProductPresenceStatePCOMClosed = 2,
    }

    /// <summary>Identification values of a product (bit flags).</summary>
    public enum EnumProductIdentification : uint
    {
        PiProductSeries = 1,
        ProductFcode = 2,
        PiSalesCode = 4,
        PiProductCode = 8,
        PiInternalType = 64,
    }

    /// <summary>Reservation state of a messaging channel.</summary>
    public enum EnumConnectionReservationState
    {
        eConnectionReservationStateFree = 0,
        eConnectionReservationStateInUse = 1,
        eConnectionReservationStateReserved = 2,
    }

    /// <summary>Reservation state of a connection.</summary>
    public enum EnumDtlConnectionReservationState
    {
        eDtlConnectionReservationStateFree = 0,
        eDtlConnectionReservationStateInUse = 1,
        eDtlConnectionReservationStateReserved = 2,
    }

    /// <summary>Whether messaging is attached to a connection.</summary>
    public enum EnumMessagingAttachmentState
    {
        ENUM_MSG_DETACHED = 0,
        ENUM_MSG_ATTACHED = 1,
    }
}
