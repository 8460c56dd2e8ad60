// The repository's download client (Nokia.Fire.Repository.Utilities.HttpWebClient, internal to
// Nokia.FiRe, so reached by reflection) resuming a partial download from the repository replacement.
namespace FiRe.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using Nokia.FiRe.Authentication;
    using Xunit;
    using File = System.IO.File;

    public sealed class HttpWebClientTests : IClassFixture<RepositoryFixture>
    {
        private readonly RepositoryFixture fixture;

        public HttpWebClientTests(RepositoryFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ADownloadTheServerAnswersWithNotFoundFailsAndLeavesThePartialFileAsItWas()
        {
            Type clientType = typeof(AuthenticationClient).Assembly.GetType("Nokia.Fire.Repository.Utilities.HttpWebClient", true);
            MethodInfo customDownload = clientType.GetMethod("CustomDownload");
            Type progressType = customDownload.GetParameters()[3].ParameterType;
            Delegate progress = Delegate.CreateDelegate(progressType, this, typeof(HttpWebClientTests).GetMethod("KeepDownloading", BindingFlags.NonPublic | BindingFlags.Instance));
            string partial = Path.Combine(this.fixture.Folder, "missing.bin.part");
            byte[] firstBytes = Enumerable.Range(0, 1000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(partial, firstBytes);
            var address = new Uri(this.fixture.Server.Address + "files/" + RepositoryFixture.ProductType + "/" + RepositoryFixture.ProductCode + "/content/missing.bin");

            using (var client = (WebClient)Activator.CreateInstance(clientType))
            {
                var error = Assert.Throws<TargetInvocationException>(() => customDownload.Invoke(client, new object[] { address, new FileInfo(partial), 300000L, progress }));
                var webError = Assert.IsType<WebException>(error.InnerException);
                Assert.Equal(WebExceptionStatus.ProtocolError, webError.Status);
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)webError.Response).StatusCode);
            }

            Assert.Equal(firstBytes, File.ReadAllBytes(partial));
        }

        private bool KeepDownloading(long bytes)
        {
            return false;
        }
    }
}
