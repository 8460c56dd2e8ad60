namespace FiRe.Tests
{
    using System.Linq;
    using System.Security.Authentication;
    using Nokia.FiRe.Authentication;
    using Nokia.FiRe.Repository;
    using Nokia.FiRe.Repository.Exceptions;
    using Xunit;

    public sealed class RepositoryClientTests : IClassFixture<RepositoryFixture>
    {
        private readonly RepositoryFixture fixture;

        public RepositoryClientTests(RepositoryFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ListsProductsAndTheVariantsOfAProductCode()
        {
            var client = new RepositoryClient { AccessProperties = this.fixture.SignIn() };

            var product = client.GetProductList(string.Empty).Single();
            Assert.Equal(RepositoryFixture.ProductType, product.ProductType);
            Assert.Equal("Test Phone 1001", product.MarketName);

            var variant = client.GetListOfAllLatestVariants2(
                RepositoryFixture.ProductType, RepositoryFixture.ProductCode,
                SwVersionInclusion.LatestSwVersion, string.Empty, FileListInclusion.AllFiles).Single();
            Assert.Equal("Europe", variant.Name);
            Assert.Equal("10.2.3", variant.VariantPackageVersion.SoftwareVersion);
            Assert.Equal(new[] { "059Z001.vpl", "firmware.bin" }, variant.Files.Select(f => f.FileName).OrderBy(n => n).ToArray());

            Assert.Throws<VariantPackageNotFoundException>(() => client.GetListOfAllLatestVariants2(
                RepositoryFixture.ProductType, "000NONE",
                SwVersionInclusion.LatestSwVersion, string.Empty, FileListInclusion.AllFiles));
        }

        [Fact]
        public void SignInWithAWrongPasswordIsRefused()
        {
            var properties = this.fixture.CreateAccessProperties("wrong");

            Assert.Throws<AuthenticationException>(() => new AuthenticationClient(properties, 10000).GetAuthenticationData());
        }
    }
}
