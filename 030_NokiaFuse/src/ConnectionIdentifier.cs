namespace Nokia.Fuse
{
    using System;
    using System.Management.Instrumentation;
    using DtlConnectionIdentifier = FuseLib.DtlConnectionIdentifier;
    using IDtlConnectionIdentifier = FuseLib.IDtlConnectionIdentifier;

    /// <summary>
    /// Describes the identifier of a connection which is given by Fuse.
    /// </summary>
    public class ConnectionIdentifier : IEquatable<ConnectionIdentifier>
    {
        private readonly string friendlyName;
        private readonly string guid;
        private readonly string ipInformation;
        private readonly IDtlConnectionIdentifier dtlConnectionIdentifier;

        /// <summary>
        /// Initializes a new instance of the ConnectiobIdentifier class.
        /// </summary>
        /// <param name="dtlConnectionIdentifier">A native paramter for initializing in COM interop.</param>
        internal ConnectionIdentifier(IDtlConnectionIdentifier dtlConnectionIdentifier)
        {
            this.dtlConnectionIdentifier = dtlConnectionIdentifier;

            this.ipInformation = dtlConnectionIdentifier.IpInformation;
            this.friendlyName = dtlConnectionIdentifier.FriendlyName;
            this.guid = dtlConnectionIdentifier.Guid;
        }

        /// <summary>
        /// Gets the friendly name of the connection.
        /// </summary>
        public string FriendlyName
        {
            get
            {
                return this.friendlyName;
            }
        }

        /// <summary>
        /// Gets the IP information of the connection.
        /// </summary>
        public string IPInformation
        {
            get
            {
                return this.ipInformation;
            }
        }

        /// <summary>
        /// Gets the globally unique identifier for the connection. This uniquely identifies the connection and does not change.
        /// </summary>
        public string Guid
        {
            get
            {
                return this.guid;
            }
        }

        /// <summary>
        /// Indicates whether two specified connection identifiers are equal.
        /// </summary>
        /// <param name="left">A connection identifier.</param>
        /// <param name="right">A connection identifier.</param>
        /// <returns>True if the reference to left and right are equal, otherwise false.</returns>
        public static bool operator ==(ConnectionIdentifier left, ConnectionIdentifier right)
        {
            return object.Equals(left, right);
        }

        /// <summary>
        /// Indicates whether two specified connection identifiers are not equal.
        /// </summary>
        /// <param name="left">A connection identifier.</param>
        /// <param name="right">A connection identifier.</param>
        /// <returns>True if the reference to left and right are not equal, otherwise false.</returns>
        public static bool operator !=(ConnectionIdentifier left, ConnectionIdentifier right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Converts the ConnectionIdentifier to a GUID string.
        /// </summary>
        /// <param name="connectionIdentifier">A ConnectionIdentifier object.</param>
        /// <returns>A string value which represents the GUID of the connection identifier.</returns>
        public static implicit operator string(ConnectionIdentifier connectionIdentifier)
        {
            if (connectionIdentifier == null)
            {
                return null;
            }

            return connectionIdentifier.Guid;
        }

        /// <summary>
        /// Converts the ConnectionIdentifier internal object to the given type.
        /// </summary>
        /// <typeparam name="T">The required type</typeparam>
        /// <returns>An object of the given type</returns>
        public T Translate<T>()
        {
            if (typeof(T) == typeof(IDtlConnectionIdentifier) || typeof(T) == typeof(DtlConnectionIdentifier))
            {
                return (T)(object)this.dtlConnectionIdentifier;
            }

            throw new InstanceNotFoundException("Could not find the object of the given type");
        }

        /// <summary>
        /// Determines if the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object that will be compared to the current object.</param>
        /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
        public bool Equals(ConnectionIdentifier other)
        {
            if (other == null)
            {
                return false;
            }

            return this.Guid == other.Guid;
        }

        /// <summary>
        /// Determines if the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object that will be compared to the current object.</param>
        /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            var right = obj as ConnectionIdentifier;
            return this.Equals(right);
        }

        /// <summary>
        /// Returns the hash code for this object.
        /// </summary>
        /// <remarks>
        /// In case the gurid is null or empty zero is returned.
        /// </remarks>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            if (string.IsNullOrEmpty(this.Guid))
            {
                return 0;
            }

            return this.Guid.GetHashCode();
        }
    }
}
