/*
 * Stand-in for the variant reads of the test framework part of the Product API (PAPI): the type
 * designator of the loaded data package, the comparison of variant versions, and what programming
 * the phone with the loaded data package writes into it (the product code of the variant). The
 * variant's identification is read from its VPL (VariantIdentification/TypeDesignator and
 * ProductCode). Only the members that the code calls.
 */
namespace Nokia.ProductApi.Framework
{
    using System;

    public enum EnumVariantVersionCompareResult
    {
        TaVariantIsOld = 0,
        TaVariantIsSame = 1,
        TaVariantIsNewer = 2,
    }

    public partial interface ITaDataPackage
    {
        string TypeDesignator { get; }
    }

    internal sealed partial class TaFrameworkClass
    {
        private const string VariantIdentification = "/VariantPackingList/Variant/VariantIdentification/";

        public string TypeDesignator
        {
            get { return this.PackingList.GetString(VariantIdentification + "TypeDesignator"); }
        }

        /// <summary>Compares the versions part by part (numbers as numbers), e.g. 1.10 is newer than 1.9.</summary>
        public EnumVariantVersionCompareResult CompareVariantVersions(string oldVersion, string newVersion)
        {
            var left = (oldVersion ?? string.Empty).Split('.', ' ');
            var right = (newVersion ?? string.Empty).Split('.', ' ');
            for (var i = 0; i < Math.Max(left.Length, right.Length); i++)
            {
                var a = i < left.Length ? left[i] : string.Empty;
                var b = i < right.Length ? right[i] : string.Empty;
                int x, y;
                var result = int.TryParse(a, out x) && int.TryParse(b, out y) ? x.CompareTo(y) : string.CompareOrdinal(a, b);
                if (result != 0)
                {
                    return result < 0 ? EnumVariantVersionCompareResult.TaVariantIsNewer : EnumVariantVersionCompareResult.TaVariantIsOld;
                }
            }

            return EnumVariantVersionCompareResult.TaVariantIsSame;
        }

        /// <summary>Writes the loaded variant's product code into the programmed phone, where its VPL names one.</summary>
        internal void WriteVariant()
        {
            var productCode = this.PackingList.GetNodes(VariantIdentification + "ProductCode");
            if (productCode.Count > 0)
            {
                FuseLib.StandInPhone.Set("papi.productcode", productCode.Item(0).GetString(".").Trim());
            }
        }
    }
}
