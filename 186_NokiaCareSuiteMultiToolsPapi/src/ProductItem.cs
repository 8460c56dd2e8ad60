/*
 * Wraps a Product API product object so that a DtlConnection can be attached to it and detected.
 * Construction sets retry values for PSN information and turns off automatic detection.
 * SetConnection and RemoveConnection attach and detach a DtlConnection through the connection's
 * InternalConnection property. Detect runs detection on demand. Disposing detaches the connection
 * and releases the product's COM object.
 */
namespace Nokia.CareSuite.MultiTools.Papi
{
    using System;
    using FuseLib;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.ProductApi.Communication;
    using Nokia.ProductApi.Product;
    using Nokia.ProductApi.ProductInformation;

    internal sealed class ProductItem : IDisposable
    {
        private bool disposed;
        /// <summary>
        /// Releases the product's COM object on dispose. The internal constructor lets a caller
        /// pass another implementation.
        /// </summary>
        private readonly IMarshalUtility marshal;

        public ProductItem(IProduct product)
            : this(product, new MarshalUtility())
        {
        }

        internal ProductItem(IProduct product, IMarshalUtility marshalUtility)
        {
            this.Product = product;
            this.marshal = marshalUtility;
            // Detection is made manual during construction, before any caller can use the item.
            this.SetManualDetection();
        }

        public IProduct Product { get; private set; }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        internal void SetConnection(DtlConnection connection)
        {
            // The cast throws InvalidCastException if the product's connection does not implement
            // IConnectionEx.
            var connectionEx = (IConnectionEx)this.Product.Communication.Connection;
            connectionEx.InternalConnection = connection;
        }

        internal void RemoveConnection()
        {
            var connectionEx = (IConnectionEx)this.Product.Communication.Connection;
            // Setting null detaches whatever connection SetConnection attached. Dispose calls this
            // as well.
            connectionEx.InternalConnection = null;
        }

        internal void Detect()
        {
            var detectionEx = (IProductDetectionControl3)this.Product.ProductInformation.ProductDetection;

            // A COMException from either call is logged as a warning and not rethrown, so callers
            // get no signal that detection failed.
            try
            {
                detectionEx.ClearForcedOption(EnumProductDetectionOption.EnumProductDetectionOption_Normal);
                detectionEx.DetectProduct();
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                Tracer<ProductItem>.WriteWarning(ex, "DetectProduct fails.");
            }
        }

        private void SetManualDetection()
        {
            var detection = (IProductDetection3)this.Product.ProductInformation.ProductDetection;
            // The retry values 10 and 500 apply only to the PSN information type.
            detection.SetRetryValues(EnumProductInformationType.EnumProductPSN, 10, 500);

            var detectionEx = (IProductDetectionControl3)this.Product.ProductInformation.ProductDetection;
            // With automatic detection off, detection happens here only through Detect.
            detectionEx.AutomaticDetection = false;
        }

        private void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call a no-op, so the COM object is released at most
            // once.
            if (!this.disposed)
            {
                // Only the public Dispose passes true. No finalizer is declared, so the false path
                // only sets the flag.
                if (disposing)
                {
                    // The connection is detached while the product is still usable, before its COM
                    // object is released.
                    this.RemoveConnection();
                    this.marshal.ReleaseComObject(this.Product);
                }

                this.disposed = true;
            }
        }
    }
}
