using System;

namespace Nokia.Fuse
{
    /// <summary>
    /// Parts of a product's identity (flags).
    /// </summary>
    [Flags]
    public enum ProductIdentityPart : uint
    {
        ProductType = 1,
        ProductCode = 2,
        ProductName = 4,
        ProdId = 8,
        Public = ProductType | ProductName | ProdId,
        All = ProductType | ProductCode | ProductName | ProdId,
    }

    /// <summary>
    /// Product presence and identity on the Fuse connections.
    /// </summary>
    public interface IProductServices
    {
        /// <summary>
        /// Occurs when a product appears on or leaves a registered connection.
        /// </summary>
        event EventHandler<ProductPresenceEventArgs> ProductPresenceChanged;

        /// <summary>
        /// Occurs when a product on a registered connection is identified.
        /// </summary>
        event EventHandler<ProductIdentityEventArgs> ProductIdentified;

        /// <summary>
        /// Reads whether a product is present on a connection.
        /// </summary>
        ProductPresenceState ReadProductPresence(ConnectionIdentifier connectionIdentifier);

        /// <summary>
        /// Reads the identity of the product on a connection.
        /// </summary>
        ProductIdentity ReadProductIdentity(ConnectionIdentifier connectionIdentifier, ProductIdentityPart parts);

        /// <summary>
        /// Registers to the presence events of a connection.
        /// </summary>
        void RegisterToPresenceEvents(ConnectionIdentifier connectionIdentifier);

        /// <summary>
        /// Unregisters from the presence events of a connection.
        /// </summary>
        void UnregisterPresenceEvents(ConnectionIdentifier connectionIdentifier);

        /// <summary>
        /// Registers to the identification events of a connection.
        /// </summary>
        void RegisterToIdentificationEvents(ConnectionIdentifier connectionIdentifier, ProductIdentityPart parts);

        /// <summary>
        /// Unregisters from the identification events of a connection.
        /// </summary>
        void UnregisterIdentificationEvents(ConnectionIdentifier connectionIdentifier);
    }
}
