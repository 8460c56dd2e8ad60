using System;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Pelravik.Label.Label;

namespace Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit
{
    /// <summary>
    /// Provides tools for reading and writing Label product data information.
    /// </summary>
    public interface IPelravikLabelProdDataEditModel : IActivatable
    {
        /// <summary>
        /// Gets whether the model is ready.
        /// </summary>
        bool IsReady
        {
            get;
        }

        /// <summary>
        /// Reports when the current product changed state
        /// </summary>
        /// <remarks>
        /// The event is fired if the product has disconnected and so no products are connected.
        /// </remarks>
        event EventHandler<PelravikLabelStateChangedEventArgs> ProductStateChanged;

        /// <summary>
        /// Gets the product information.
        /// </summary>
        /// <returns>Returns when the information has been read.</returns>
        ProductInfo ReadProductInformation();

        /// <summary>
        /// Writes the product information.
        /// </summary>
        void WriteProductInformation(ProductInfo productInfo);

        /// <summary>
        /// Sends a report.
        /// </summary>
        /// <param name="action">The action name.</param>
        /// <param name="status">The status of the action.</param>
        /// <param name="text">Description text.</param>
        void SendReport(string action, ActionStatus status, string text);

        /// <summary>
        /// Validates the contents of the provided product data
        /// </summary>
        /// <param name="info">Product data</param>
        void ValidateProductInfo(ProductInfo info);
    }
}
