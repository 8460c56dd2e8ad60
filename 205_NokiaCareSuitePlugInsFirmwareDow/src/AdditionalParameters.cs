/*
 * Carries a product type string to event handlers: AdditionalParameters keeps it unchanged after
 * construction, and AdditionalParametersEventArgs wraps one such holder so it can be raised with
 * an event.
 */
using System;

namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    internal class AdditionalParameters
    {
        private readonly string productType;

        /// <summary>
        /// The value is stored as given, so a null or empty product type is accepted here.
        /// </summary>
        public AdditionalParameters(string productType)
        {
            this.productType = productType;
        }

        public string ProductType
        {
            get
            {
                return this.productType;
            }
        }
    }

    internal class AdditionalParametersEventArgs : EventArgs
    {
        private readonly AdditionalParameters additionalParameters;

        public AdditionalParametersEventArgs(AdditionalParameters additionalParameters)
        {
            // A null holder is rejected at construction, so handlers can read AdditionalParameters
            // without checking for null.
            if (additionalParameters == null)
            {
                throw new ArgumentNullException("additionalParameters");
            }
            this.additionalParameters = additionalParameters;
        }

        public AdditionalParameters AdditionalParameters
        {
            get
            {
                return this.additionalParameters;
            }
        }
    }
}
