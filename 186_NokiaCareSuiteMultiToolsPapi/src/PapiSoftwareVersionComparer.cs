/*
 * Orders software version strings by having the product's detection interface parse them into a
 * standard form and compare the results. A version that cannot be parsed sorts below one that can,
 * and two unparsable versions compare equal. Null or empty inputs throw.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Nokia.ProductApi.Product;
using Nokia.ProductApi.ProductInformation;

namespace Nokia.CareSuite.MultiTools.Papi
{
    public sealed class PapiSoftwareVersionComparer : IComparer<string>
    {
        private readonly IProduct product;

        /// <summary>
        /// A null product is rejected here, so Compare never has to check for it.
        /// </summary>
        public PapiSoftwareVersionComparer(IProduct product)
        {
            if (product == null)
            {
                throw new ArgumentNullException("product");
            }

            this.product = product;
        }

        public int Compare(string left, string right)
        {
            if (String.IsNullOrEmpty(left))
            {
                throw new InvalidOperationException("Software version of the left data package info can't be null or empty.");
            }

            if (String.IsNullOrEmpty(right))
            {
                throw new InvalidOperationException("Software version of the right data package info can't be null or empty.");
            }

            // The cast runs on each Compare and throws InvalidCastException if the detection
            // object lacks this interface.
            var detection = (IProductDetection3)product.ProductInformation.ProductDetection;

            string leftStandardFormat = null;
            bool leftParsed = false;

            // A COMException only marks the version as unparsed; other exception types propagate.
            try
            {
                leftStandardFormat = detection.ParseSwVersion(left);
                leftParsed = true;
            }
            catch (COMException)
            {
            }

            string rightStandartFormat = null;
            bool rightParsed = false;

            try
            {
                rightStandartFormat = detection.ParseSwVersion(right);
                rightParsed = true;
            }
            catch (COMException)
            {
            }

            // Unparsed versions are ordered: neither parsed gives 0, only left parsed gives 1,
            // only right parsed gives -1.
            if (!leftParsed && !rightParsed)
            {
                return 0;
            }

            if (leftParsed && !rightParsed)
            {
                return 1;
            }

            if (!leftParsed && rightParsed)
            {
                return -1;
            }

            // Both standard-format strings are compared by the product.
            var result = detection.CompareVersions(leftStandardFormat, rightStandartFormat);

            if (result == EnumSwVersionCompareResult.EnumSwVersionCompareResultGreaterThan)
            {
                return 1;
            }

            if (result == EnumSwVersionCompareResult.EnumSwVersionCompareResultLessThan)
            {
                return -1;
            }

            // Any result other than greater, less or equal throws instead of being treated as
            // equal.
            if (result != EnumSwVersionCompareResult.EnumSwVersionCompareResultEqual)
            {
                throw new InvalidOperationException();
            }

            return 0;
        }
    }
}
