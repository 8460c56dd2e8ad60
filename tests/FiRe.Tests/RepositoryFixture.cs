// Starts the repository replacement (stubs/FiReRepositoryServer) on a free loopback port over a
// temporary folder holding one product type with one variant package of two files, and signs in
// through the client's own AuthenticationClient.
namespace FiRe.Tests
{
    using System;
    using System.IO;
    using File = System.IO.File;
    using System.Net;
    using System.Net.Sockets;
    using FiReRepositoryServer;
    using Nokia.FiRe.Authentication;
    using Nokia.FiRe.Repository;

    public sealed class RepositoryFixture : IDisposable
    {
        public const string ProductType = "RM-1001";
        public const string ProductCode = "059Z001";
        public const string UserName = "servicepoint";
        public const string Password = "secret";

        public RepositoryFixture()
        {
            this.Folder = Path.Combine(Path.GetTempPath(), "fire-tests-" + Guid.NewGuid().ToString("N"));
            string variantFolder = Path.Combine(this.Folder, ProductType, ProductCode);
            Directory.CreateDirectory(Path.Combine(variantFolder, "content"));
            File.WriteAllText(Path.Combine(this.Folder, "users.txt"), UserName + " = " + Password + "\n");
            File.WriteAllText(Path.Combine(this.Folder, ProductType, "product.txt"), "marketName = Test Phone 1001\n");
            File.WriteAllText(Path.Combine(variantFolder, "variant.txt"), "name = Europe\nswVersion = 10.2.3\n");
            File.WriteAllText(Path.Combine(variantFolder, ProductCode + ".vpl"),
                "<VariantPackingList><Variant><VariantIdentification><TypeDesignator>" + ProductType + "</TypeDesignator></VariantIdentification></Variant></VariantPackingList>");
            var random = new Random(7);
            var image = new byte[300000];
            random.NextBytes(image);
            File.WriteAllBytes(Path.Combine(variantFolder, "content", "firmware.bin"), image);

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            this.Server = new RepositoryServer(this.Folder, "http://127.0.0.1:" + port + "/");
            this.Server.Start();
        }

        public string Folder { get; private set; }

        public RepositoryServer Server { get; private set; }

        public ServerAccessProperties CreateAccessProperties(string password)
        {
            return new ServerAccessProperties
            {
                UserName = UserName,
                Password = password,
                Proxy = null,
                ServerConfiguration = new ServerConfiguration(
                    "Local repository", this.Server.AuthenticationUrl, this.Server.RepositoryUrl, true, AuthenticationMethod.WebSso)
            };
        }

        public ServerAccessProperties SignIn()
        {
            var properties = this.CreateAccessProperties(Password);
            properties.AuthenticationData = new AuthenticationClient(properties, 10000).GetAuthenticationData();
            return properties;
        }

        public void Dispose()
        {
            this.Server.Dispose();
            Directory.Delete(this.Folder, true);
        }
    }
}
