/*
 * Supplies MEF with a software update policy that needs an IProductInformation import to be built.
 * It accepts every data package whatever the product and package versions are.
 */
using System;
using System.ComponentModel.Composition;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.ProductInformation;

namespace Nokia.CareSuite.PlugIns.PolicyForInternal
{
    [Export(typeof(ISoftwareUpdatePolicy))]
    public sealed class SoftwareUpdatePolicy : ISoftwareUpdatePolicy
    {
        private readonly IProductInformation productInformation = null;

        [ImportingConstructor]
        public SoftwareUpdatePolicy(IProductInformation productInformation)
        {
            // A null import is rejected at construction.
            if (productInformation == null)
            {
                throw new ArgumentNullException("productInformation");
            }

            this.productInformation = productInformation;
        }

        public bool CanUseDataPackage(string productSoftwareVersion, string packageSoftwareVersion)
        {
            // Neither version string is read, so any pair, even null or empty, yields true.
            return true;
        }
    }
}
