/*
 * Gives one reservation-state API over two COM sources: a Fuse connection and a messaging object.
 * Each public constructor wraps its source in a private adapter that implements this library's
 * IConnectionReservation, casting the COM object to the reservation interface it exposes. The
 * shared internal constructor stores that adapter together with an invocation context. Reading or
 * writing ReservationState goes through the context, while Translate and SetReservationKey call
 * the adapter directly. The adapters convert between the native reservation enums and
 * ConnectionReservationState, and throw ArgumentOutOfRangeException for any other value.
 */
namespace Nokia.Fuse
{
    using System;
    using System.Management.Instrumentation;
    using FuseLib;

    // The EnumDtlConnectionReservationState is a overlap of EnumConnectionReservationState, therefore the two following converts can be written in one way. However, IDtlMessaging derives from IConnectionReservation not IDtlConnectionReservation, therefore it has to be this way now.
    //// IDtlConnection => IDtlConnectionReservation => IConnectionReservation
    //// IDtlMessaging => IConnectionReservation

    /// <summary>
    /// ConnectionReservation is used to set or get the reservation state of a Fuse Connection.
    /// </summary>
    public class ConnectionReservation : IConnectionReservation
    {
        /// <summary>
        /// Runs the adapter's state calls. The public constructors supply an MTAInvocationContext,
        /// which runs them on an MTA thread and rethrows failures as FuseException.
        /// </summary>
        private readonly IInvocationContext context;
        /// <summary>
        /// Holds either a ConnectionReservationInternal or a MessagingReservationInternal,
        /// depending on which public constructor ran; every member of this class forwards to it.
        /// </summary>
        private readonly IConnectionReservation reservationInternal;

        /// <summary>
        /// Initializes a new instance of the ConnectionReservation class.
        /// </summary>
        /// <param name="connection">The Connection object that implements the Fuse IConnection interface</param>
        public ConnectionReservation(IConnection connection)
            : this(new ConnectionReservationInternal(connection.Translate<IDtlConnection>()), new MTAInvocationContext())
        {
        }

        /// <summary>
        /// Initializes a new instance of the ConnectionReservation class.
        /// </summary>
        /// <param name="messaging">The Messaging object that implements the Fuse IMessaging interface</param>
        public ConnectionReservation(IMessaging messaging)
            : this(new MessagingReservationInternal(messaging.Translate<IDtlMessaging>()), new MTAInvocationContext())
        {
        }

        /// <summary>
        /// Neither argument is checked for null here.
        /// </summary>
        internal ConnectionReservation(IConnectionReservation reservationInternal, IInvocationContext invocationContext)
        {
            this.reservationInternal = reservationInternal;
            this.context = invocationContext;
        }

        /// <summary>
        /// Gets or sets the reservation state of the connection.
        /// </summary>
        public ConnectionReservationState ReservationState
        {
            get
            {
                // The adapter's getter makes the native call and does the enum conversion, so both
                // run inside the context; with MTAInvocationContext, an unmapped native value
                // surfaces as a FuseException wrapping ArgumentOutOfRangeException.
                return this.context.Invoke(() => this.reservationInternal.ReservationState);
            }

            set
            {
                // The lambda assigns through the adapter's setter, which converts the value before
                // the native call, so a value other than Free, InUse or Reserved throws before
                // anything reaches COM.
                this.context.Invoke(() => this.reservationInternal.ReservationState = value);
            }
        }

        /// <summary>
        /// Converts the ConnectionReservation internal object to the given type.
        /// </summary>
        /// <typeparam name="T">The required type</typeparam>
        /// <returns>An object of the given type</returns>
        public T Translate<T>()
        {
            // Answers only with the adapter's own COM object: IDtlConnectionReservation for a
            // connection and FuseLib.IConnectionReservation for messaging. Any other type throws
            // InstanceNotFoundException.
            return this.reservationInternal.Translate<T>();
        }

        /// <summary>
        /// Sets the reservation key for the generic adapter.
        /// </summary>
        /// <param name="reservationKey">The reservation key for the service.</param>
        public void SetReservationKey(string reservationKey)
        {
            // Unlike ReservationState, this call is not wrapped in the invocation context, so it
            // runs on the caller's thread and COM errors reach the caller as they are.
            this.reservationInternal.SetReservationKey(reservationKey);
        }

        /// <summary>
        /// Adapter for the messaging source, whose reservation members live on
        /// FuseLib.IConnectionReservation and use EnumConnectionReservationState.
        /// </summary>
        private class MessagingReservationInternal : IConnectionReservation
        {
            private readonly FuseLib.IConnectionReservation reservation;

            public MessagingReservationInternal(IDtlMessaging messaging)
            {
                // The cast queries the COM object for FuseLib.IConnectionReservation; if the
                // object does not implement it, construction fails with InvalidCastException.
                this.reservation = (FuseLib.IConnectionReservation)messaging;
            }

            public ConnectionReservationState ReservationState
            {
                get
                {
                    EnumConnectionReservationState state;
                    // The native getter returns the state through an out parameter, which is then
                    // mapped to the library enum.
                    this.reservation.GetReservationState(out state);
                    return this.GetConnectionReservationState(state);
                }

                set
                {
                    this.reservation.SetReservationState(this.GetEnumConnectionReservationState(value));
                }
            }

            public T Translate<T>()
            {
                if (typeof(T) == typeof(FuseLib.IConnectionReservation))
                {
                    return (T)(object)this.reservation;
                }

                throw new InstanceNotFoundException("Could not find the object of the given type");
            }

            public void SetReservationKey(string reservationKey)
            {
                this.reservation.ReservationKey = reservationKey;
            }

            private ConnectionReservationState GetConnectionReservationState(EnumConnectionReservationState state)
            {
                // Only the three known native states map. For example,
                // eConnectionReservationStateInUse becomes InUse, and any other value throws.
                switch (state)
                {
                    case EnumConnectionReservationState.eConnectionReservationStateFree:
                        return ConnectionReservationState.Free;
                    case EnumConnectionReservationState.eConnectionReservationStateInUse:
                        return ConnectionReservationState.InUse;
                    case EnumConnectionReservationState.eConnectionReservationStateReserved:
                        return ConnectionReservationState.Reserved;
                    default:
                        throw new ArgumentOutOfRangeException("state");
                }
            }

            private EnumConnectionReservationState GetEnumConnectionReservationState(ConnectionReservationState state)
            {
                // Inverse of the mapping above, so a state that is read and written back reaches
                // the native side unchanged.
                switch (state)
                {
                    case ConnectionReservationState.Free:
                        return EnumConnectionReservationState.eConnectionReservationStateFree;
                    case ConnectionReservationState.InUse:
                        return EnumConnectionReservationState.eConnectionReservationStateInUse;
                    case ConnectionReservationState.Reserved:
                        return EnumConnectionReservationState.eConnectionReservationStateReserved;
                    default:
                        throw new ArgumentOutOfRangeException("state");
                }
            }
        }

        /// <summary>
        /// Adapter for the connection source, which uses IDtlConnectionReservation and the separate
        /// EnumDtlConnectionReservationState enum.
        /// </summary>
        private class ConnectionReservationInternal : IConnectionReservation
        {
            private readonly IDtlConnectionReservation reservation;

            public ConnectionReservationInternal(IDtlConnection connection)
            {
                // A Connection hands over its DtlConnection from Translate<IDtlConnection>. This
                // cast requires that object to also implement IDtlConnectionReservation, or it
                // throws InvalidCastException.
                this.reservation = (IDtlConnectionReservation)connection;
            }

            public ConnectionReservationState ReservationState
            {
                get
                {
                    EnumDtlConnectionReservationState state;
                    this.reservation.GetReservationState(out state);
                    return this.GetConnectionReservationState(state);
                }

                set
                {
                    this.reservation.SetReservationState(this.GetEnumConnectionReservationState(value));
                }
            }

            public T Translate<T>()
            {
                // Only this exact interface type matches; asking for any other type, even a
                // related COM interface, throws.
                if (typeof(T) == typeof(IDtlConnectionReservation))
                {
                    return (T)(object)this.reservation;
                }

                throw new InstanceNotFoundException("Could not find the object of the given type");
            }

            public void SetReservationKey(string reservationKey)
            {
                this.reservation.ReservationKey = reservationKey;
            }

            private ConnectionReservationState GetConnectionReservationState(EnumDtlConnectionReservationState state)
            {
                // The same three-way mapping as the messaging adapter, but over the Dtl enum. For
                // example, eDtlConnectionReservationStateReserved becomes Reserved.
                switch (state)
                {
                    case EnumDtlConnectionReservationState.eDtlConnectionReservationStateFree:
                        return ConnectionReservationState.Free;
                    case EnumDtlConnectionReservationState.eDtlConnectionReservationStateInUse:
                        return ConnectionReservationState.InUse;
                    case EnumDtlConnectionReservationState.eDtlConnectionReservationStateReserved:
                        return ConnectionReservationState.Reserved;
                    default:
                        throw new ArgumentOutOfRangeException("state");
                }
            }

            private EnumDtlConnectionReservationState GetEnumConnectionReservationState(ConnectionReservationState state)
            {
                switch (state)
                {
                    case ConnectionReservationState.Free:
                        return EnumDtlConnectionReservationState.eDtlConnectionReservationStateFree;
                    case ConnectionReservationState.InUse:
                        return EnumDtlConnectionReservationState.eDtlConnectionReservationStateInUse;
                    case ConnectionReservationState.Reserved:
                        return EnumDtlConnectionReservationState.eDtlConnectionReservationStateReserved;
                    default:
                        throw new ArgumentOutOfRangeException("state");
                }
            }
        }
    }
}
