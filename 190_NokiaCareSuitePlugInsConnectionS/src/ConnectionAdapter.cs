/*
 * Wraps one connection, together with the exception from its last attempt, as an item in the
 * connection combo box. Equals(object) compares connection ids, so a replacement adapter finds the
 * list entry it replaces. ToString builds the label the combo box shows, using the product type or
 * a failure text. GetToolTipText turns the exception into the error and refresh-prompt text.
 */
using System;
using System.Globalization;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.ConnectionSelection.Properties;

namespace Nokia.CareSuite.PlugIns.ConnectionSelection
{
    /// <summary>
    /// This is our own wrapper class, adapting an IConnection to make it easier to
    /// use when ConnectionAdapter objects are bound to GUI-components.
    /// </summary>
    internal sealed class ConnectionAdapter
    {
        /// <summary>
        /// Both arguments may be null. A null connection is shown as the no-connection entry, and a
        /// non-null exception marks a failed connection.
        /// </summary>
        public ConnectionAdapter(IConnection connection, Exception exception = null)
        {
            Connection = connection;
            Exception = exception;
        }

        internal IConnection Connection { get; private set; }

        internal Exception Exception { get; private set; }

        /// <summary>
        /// Compares the current adapter with another object for equality. (Overrides base Object.Equals())
        /// </summary>
        /// <param name="obj">The object to compare with the current adapter.</param>
        /// <returns>
        /// true if the specified object is equal to the current adapter; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            var other = obj as ConnectionAdapter;
            if (other == null)
            {
                return false;
            }

            // A null connection counts as an empty id, so two adapters without a connection are
            // equal. For example, an adapter with an exception and one without, for the same
            // connection id, are equal. This is what lets an updated adapter replace its entry in
            // the list.
            string ownId = Connection != null ? Connection.ConnectionId : string.Empty;
            string otherId = other.Connection != null ? other.Connection.ConnectionId : string.Empty;
            return ownId.Equals(otherId);
        }

        /// <summary>
        /// Compares the current adapter with another adapter for equality.
        /// </summary>
        /// <param name="other">The adapter to compare with the current adapter.</param>
        /// <returns>
        /// true if the specified adapter equals the current adapter; otherwise. false.
        /// </returns>
        public bool Equals(ConnectionAdapter other)
        {
            // This typed overload compares through Connection.Equals instead of the connection id.
            // Two adapters without a connection are still equal.
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            if (Connection == null && other.Connection == null) return true;
            return Connection != null && Connection.Equals(other.Connection);
        }

        /// <summary>
        /// Generates a hash code for the current adapter. (Overrides base Object.GetHashCode().)
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>
        public override int GetHashCode()
        {
            // Zero for an adapter without a connection, matching the way Equals treats two such
            // adapters as equal.
            if (Connection == null) return 0;
            return Connection.GetHashCode();
        }

        /// <summary>
        /// Returns the text version of the connection.
        /// </summary>
        /// <returns>
        /// The text version of the connection.
        /// </returns>
        public override string ToString()
        {
            // Used as the combo box text, so this entry needs no connection details.
            if (Connection == null)
            {
                return Nokia.CareSuite.PlugIns.ConnectionSelection.Properties.Resources.ConnectionAdapter_NoConnection_ConnectionName;
            }

            // take device type if possible, construct string
            string label = Connection.ProductConnected
                ? Nokia.CareSuite.PlugIns.ConnectionSelection.Properties.Resources.ConnectionAdapter_ToString_FormatStringWithProduct
                : Nokia.CareSuite.PlugIns.ConnectionSelection.Properties.Resources.ConnectionAdapter_ToString_FormatStringWithoutProduct;
            // An empty or null product type is replaced by a stored substitute text.
            string productType = string.IsNullOrEmpty(Connection.ProductType)
                ? Nokia.CareSuite.PlugIns.ConnectionSelection.Properties.Resources.ConnectionAdapter_EmptyProductTypeSubstitute
                : Connection.ProductType;
            // The connection name is always passed. The second argument is the failure text
            // whenever an exception is stored, even if the product type is known, and the product
            // type otherwise.
            return string.Format(CultureInfo.CurrentCulture, label, Connection.ConnectionName, Exception != null ? Nokia.CareSuite.PlugIns.ConnectionSelection.Properties.Resources.ConnectionAdapter_ConnectingFailed : productType);
        }

        /// <summary>
        /// Gets the exception message and a prompt to re-try.
        /// </summary>
        public string GetToolTipText()
        {
            // The empty string makes the view clear the combo box tooltip for connections that
            // have not failed.
            if (Exception == null) return string.Empty;
            // Show exception message as the first line and a "Please try Refresh" in the second one
            return string.Format(CultureInfo.CurrentCulture, Resources.FormatString_TryToRefresh, Exception.Message + Environment.NewLine);
        }
    }
}
