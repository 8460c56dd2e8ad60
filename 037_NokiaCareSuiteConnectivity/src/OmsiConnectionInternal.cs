/*
 * Wraps one device connection and exposes its identifiers and product details through IConnection.
 * The constructor and the connection overload of Update parse the connection's description, and
 * the phone-info overload parses the model name read from the phone. In both, text inside
 * parentheses becomes the product type and text before them the product name. ProductIdentified is
 * false after construction and true after either Update.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System;
    using Nokia.Omsi;
    using Nokia.Omsi.Data;
    using Nokia.Omsi.Module.v20;
    using Nokia.CareSuite.ProductAdaptation;

    public class OmsiConnectionInternal : IConnection
    {
        public OmsiConnectionInternal(Nokia.Omsi.Data.Connection oclConnection)
        {
            this.ReadConnectionData(oclConnection);
        }

        #region IConnection Members

        public string ConnectionId { get; private set; }
        public string ConnectionName { get; private set; }
        public string ProductType { get; private set; }
        public string ProductName { get; private set; }
        public bool ProductIdentified { get; private set; }
        public bool ProductConnected { get; private set; }

        #endregion /* IConnection Members */

        internal Nokia.Omsi.Data.Connection OclConnection { get; private set; }

        public void Update(PhoneInfo phoneInfo)
        {
            try
            {
                Nokia.Omsi.Data.PhoneInformation phone = phoneInfo.Read(false).PhoneInformation;
                // Splitting "Name (Type)" on both brackets gives ["Name ", "Type", ""], so the
                // type is "Type" and the name "Name"; with no brackets, index 1 throws and the
                // catch below clears both fields.
                this.ProductType = phone.ModelName.Split('(', ')')[1].Trim();
                this.ProductName = phone.ModelName.Split('(', ')')[0].Trim();
            }
            catch (Exception)
            {
                this.ProductType = string.Empty;
                this.ProductName = string.Empty;
            }

            // Both flags are set even when reading failed, and the connected state comes from the
            // stored connection, not from the phone read.
            this.ProductConnected = this.OclConnection.IsPhoneConnected;
            this.ProductIdentified = true;
        }

        public void Update(Nokia.Omsi.Data.Connection oclConnection)
        {
            this.ReadConnectionData(oclConnection);
            this.ProductIdentified = true;
        }

        private void ReadConnectionData(Nokia.Omsi.Data.Connection oclConnection)
        {
            this.ConnectionId = oclConnection.Id;
            // ConnectionName takes the same Id value as ConnectionId.
            this.ConnectionName = oclConnection.Id;
            string[] Description = oclConnection.Description.Split('(', ')');
            // With no parentheses the split has one element, so the whole description becomes the
            // product type and the name stays empty.
            this.ProductType = Description.Length > 1 ? Description[1].Trim() : oclConnection.Description;
            this.ProductName = Description.Length > 1 ? Description[0].Trim() : string.Empty;
            this.ProductConnected = oclConnection.IsPhoneConnected;
            // Reset here so that a caller who wants the identified state, like Update(Connection),
            // must set it after this call.
            this.ProductIdentified = false;
            // The list and the event handler match entries by this object's Id.
            this.OclConnection = oclConnection;
        }
    }
}
