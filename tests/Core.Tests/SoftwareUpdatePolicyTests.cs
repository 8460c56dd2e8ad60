using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.PolicyForExternal;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Xunit;

namespace Core.Tests
{
    public class SoftwareUpdatePolicyTests
    {
        [Theory]
        [InlineData(SoftwareVersionComparisonResult.SecondVersionIsGreater, true)]
        [InlineData(SoftwareVersionComparisonResult.VersionsAreEqual, false)]
        [InlineData(SoftwareVersionComparisonResult.FirstVersionIsGreater, false)]
        public void ExternalPolicyAllowsOnlyNewerPackageSoftware(SoftwareVersionComparisonResult comparison, bool allowed)
        {
            ISoftwareUpdatePolicy policy = new SoftwareUpdatePolicy(new ProductInformation(comparison, false));

            Assert.Equal(allowed, policy.CanUseDataPackage("1.0", "2.0"));
        }

        [Fact]
        public void ExternalPolicyRefusesSoftwareThatCannotBeNormalized()
        {
            ISoftwareUpdatePolicy policy = new SoftwareUpdatePolicy(new ProductInformation(SoftwareVersionComparisonResult.SecondVersionIsGreater, true));

            Assert.False(policy.CanUseDataPackage("bad", "2.0"));
        }

        private sealed class ProductInformation : IProductInformation, ISoftwareVersionComparer, ISoftwareVersionNormalizer
        {
            private readonly SoftwareVersionComparisonResult result;
            private readonly bool failNormalize;

            public ProductInformation(SoftwareVersionComparisonResult result, bool failNormalize)
            {
                this.result = result;
                this.failNormalize = failNormalize;
            }

            public IProductInformationReader GetReader() { return null; }
            public ISoftwareVersionComparer GetSoftwareComparer() { return this; }
            public ISoftwareVersionNormalizer GetSoftwareNormalizer() { return this; }
            public SoftwareVersionComparisonResult Compare(string software1, string software2) { return this.result; }

            public string Normalize(string softwareVersion)
            {
                if (this.failNormalize)
                {
                    throw new ProductInformationException();
                }

                return softwareVersion;
            }
        }
    }
}
