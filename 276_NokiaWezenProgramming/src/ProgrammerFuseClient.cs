/*
 * Opens a connection-services link for a given connection id, reserves it under a key built from
 * the current process id, and hands out a message stream over it. CreateFuseStream must run first,
 * because it sets dtlMessaging and reservationKey, which GetMessageStream and SetReservedState
 * both use. GetMessageStream builds the stream once and returns the same instance after that.
 * Dispose releases the stream and the COM objects, and the finalizer path goes through
 * Dispose(bool) to close the Win32 handle.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using FuseLib;
using Nokia.Fuse;
using IConnectionReservation = FuseLib.IConnectionReservation;

namespace Nokia.Wezen.Programming
{
    internal class ProgrammerFuseClient : IDisposable
    {
        /// <summary>
        /// Flag: Has Dispose already been called?
        /// </summary>
        private bool disposed;

        private Component component = new Component();

        IntPtr handle;

        /// <summary>
        /// DataTransportLayer connection
        /// </summary>
        private IDtlConnection dtlConnection;

        /// <summary>
        /// DataTransportLayer messaging
        /// </summary>
        private IDtlMessaging dtlMessaging;

        private DtlConnectionIdentifier connectionIdentifier;

        #region Close handle

        /// <summary>
        /// Usage for function to destroy Win32 handles
        /// </summary>
        /// <param name="handle">Win32 object handle</param>
        /// <returns>False when error</returns>
        [DllImport("Kernel32")]
        private static extern bool CloseHandle(IntPtr handle);

        #endregion

        private IConnectionServices connectionServices;

        /// <summary>
        /// True only after GetMessageStream has built the stream, not merely after
        /// CreateFuseStream.
        /// </summary>
        public bool IsCreated
        {
            get { return messageStream != null; }
        }

        private MessageStream messageStream;

        private FuseLoader fuseLoader;

        /// <summary>
        /// Set to "CoreProgrammerPid" plus the process id (process 4321 gives
        /// "CoreProgrammerPid4321"), and shared by dtlMessaging and the message stream.
        /// </summary>
        private string reservationKey;

        /// <summary>
        /// The id check runs only after the loader, connection services and DTL connection are
        /// created, so those fields are already set when the ArgumentException is thrown, and
        /// Dispose still releases them.
        /// </summary>
        public void CreateFuseStream(string fuseConnectionId)
        {
            // Releases the connection, services and loader of an earlier call as Dispose does, so
            // a repeated call leaves no old connection attached and connected to media.
            if (dtlConnection != null)
            {
                dtlConnection.Detach();
                ReleaseComObject(dtlConnection);
            }

            ReleaseComObject(connectionServices);
            ReleaseComObject(fuseLoader);

            fuseLoader = new FuseLoaderClass();

            this.connectionServices = fuseLoader.CreateConnectionServices();

            this.dtlConnection = fuseLoader.CreateDtlConnection();

            if (fuseConnectionId == string.Empty)
            {
                throw new ArgumentException("Fuse connection Id is not set");
            }

            // Releases the identifier from an earlier call before a new one is fetched, so
            // repeated calls drop the old COM reference.
            if (connectionIdentifier != null)
            {
                ReleaseComObject(connectionIdentifier);
                connectionIdentifier = null;
            }

            // Set reservation key
            reservationKey = String.Format("CoreProgrammerPid{0}", Process.GetCurrentProcess().Id);

            connectionIdentifier = this.connectionServices.GetConnectionIdentifier(fuseConnectionId);

            // On every call the connection is detached, attached to the new identifier and only
            // then connected to media.
            dtlConnection.Detach();
            dtlConnection.Attach(connectionIdentifier);
            dtlConnection.ConnectToMedia();


            // The messaging object is created once and reused by later calls, and only its
            // connection and reservation key are applied again.
            if (dtlMessaging == null)
            {
                dtlMessaging = fuseLoader.CreateDtlMessaging();
            }

            // Set connection
            dtlMessaging.SetDtlConnection(dtlConnection);
            ((IConnectionReservation)dtlMessaging).ReservationKey = reservationKey;
        }

        public MessageStream GetMessageStream()
        {
            if (messageStream == null)
            {
                CreateDotNetMessageStream();
            }

            return messageStream;
        }

        /// <summary>
        /// Needs CreateFuseStream first, because it casts dtlMessaging: true maps to
        /// eCRS_Reserved_Tcp and false to eCRS_NotReserved.
        /// </summary>
        public void SetReservedState(bool reserved)
        {
            // Set the fuse state
            IConnectionReservation connection = (IConnectionReservation)dtlMessaging;
            connection.SetReservationState(reserved ? EnumConnectionReservationState.eConnectionReservationStateReserved : EnumConnectionReservationState.eConnectionReservationStateFree);
        }

        private void CreateDotNetMessageStream()
        {
            messageStream = new MessageStream(dtlMessaging, "WP7 Programmer");

            // Turns the object id filter off when it is on, then gives the stream the same
            // reservation key as dtlMessaging.
            if (messageStream.IsObjectIdFilterEnabled)
            {
                messageStream.SetObjectIdFilterState(false);
            }
            messageStream.SetReservationKey(reservationKey);
        }

        private static void ReleaseComObject(object o)
        {
            if (o != null && Marshal.IsComObject(o))
            {
                Marshal.ReleaseComObject(o);
            }
        }

        /// <summary>
        /// Releases objects in order: stream, identifier, messaging, then the connection (detached
        /// first), services and loader. GC.SuppressFinalize keeps the finalizer, and so
        /// Dispose(bool), from running after this.
        /// </summary>
        public void Dispose()
        {

            if (messageStream != null)
            {
                messageStream.Dispose();
            }
            ReleaseComObject(connectionIdentifier);

            if (dtlMessaging != null)
            {
                ReleaseComObject(dtlMessaging);
            }

            if (dtlConnection != null)
            {
                dtlConnection.Detach();
                ReleaseComObject(dtlConnection);
            }

            if (connectionServices != null)
            {
                ReleaseComObject(connectionServices);
            }

            if (fuseLoader != null)
            {
                ReleaseComObject(fuseLoader);
            }

            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Passes false, so the component is not disposed here and only the handle is closed.
        /// </summary>
        ~ProgrammerFuseClient()
        {
            Dispose(false);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    component.Dispose();
                }

                // Call the Win32 CloseHandle function
                CloseHandle(handle);
                handle = IntPtr.Zero;

                disposed = true;
            }
        }
    }
}
