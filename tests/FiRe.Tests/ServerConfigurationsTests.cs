namespace FiRe.Tests
{
    using System.IO;
    using Nokia.FiRe.Repository;
    using Xunit;
    using File = System.IO.File;

    public sealed class ServerConfigurationsTests
    {
        private const string Config =
            "<ServerConfiguration><Name>Local</Name><AuthenticationRequired>1</AuthenticationRequired>" +
            "<AuthenticationMethod>0</AuthenticationMethod></ServerConfiguration>";

        [Fact]
        public void AConfigFileGivesItsOwnAuthenticationMethod()
        {
            var directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(directory, "local.config"), Config);
            var configurations = new ServerConfigurations();

            configurations.LoadFromDirectory(directory);
            Directory.Delete(directory, true);

            Assert.True(configurations["Local"].AuthenticationRequired);
            Assert.Equal(AuthenticationMethod.None, configurations["Local"].AuthenticationMethod);
        }

        [Fact]
        public void AnEnterpriseConfigFileGivesItsOwnAuthenticationMethod()
        {
            var directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(directory, "local.config"), Config);
            var configurations = new Nokia.Enterprise.Repository.ServerConfigurations();

            configurations.LoadFromDirectory(directory);
            Directory.Delete(directory, true);

            Assert.True(configurations["Local"].AuthenticationRequired);
            Assert.Equal(Nokia.Enterprise.Repository.AuthenticationMethod.None, configurations["Local"].AuthenticationMethod);
        }
    }
}
