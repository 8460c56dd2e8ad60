/*
 * Carries the inputs of one asynchronous variant package lookup together with the caller's
 * callback and state object, which go to the RepositoryState base. The request values are fixed at
 * construction; VariantPackageInfo is the only settable member and holds the result.
 */
using System;

namespace Nokia.Enterprise.Repository.Firmware
{
    /// <summary>
    /// GetVariantPackageInfoState
    /// </summary>
    internal class GetVariantPackageInfoState : RepositoryState
    {
        private string productType;
        private string productCode;
        private string swVersion;
        private string certificateInfo;
        private VariantPackageInfo variantPackageInfo;        

        /// <summary>
        /// Parameter order puts productCode before productType, the reverse of the field order, so
        /// positional callers must follow this signature rather than the field layout.
        /// </summary>
        internal GetVariantPackageInfoState(
            FirmwareRepository repository, 
            string productCode, 
            string productType, 
            string swVersion, 
            string variantVersion, 
            string certificateInfo,
            AsyncCallback userCallback, 
            Object userStateObject)
            : base(repository, userCallback, userStateObject)
        {
            this.productType = productType;            
            this.productCode = productCode;
            this.swVersion = swVersion;
            this.VariantVersion = variantVersion;
            this.certificateInfo = certificateInfo;
        }

        internal string ProductType
        {
            get { return productType; }
        }

        internal string ProductCode
        {
            get { return productCode; }
        }

        internal string SwVersion
        {
            get { return swVersion; }
        }
        
        internal string VariantVersion { get; private set; }

        internal string CertificateInfo
        {
            get { return certificateInfo; }
        }

        /// <summary>
        /// Null until a result is assigned, so readers should check for null before using it.
        /// </summary>
        internal VariantPackageInfo VariantPackageInfo
        {
            get { return variantPackageInfo; }
            set { variantPackageInfo = value; }            
        }
    }
}
