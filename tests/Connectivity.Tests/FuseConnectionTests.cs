using System;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.MultiTools.FuseConnectionManager;
using Nokia.Fuse;
using Xunit;

namespace Connectivity.Tests
{
    public class FuseConnectionTests : IDisposable
    {
        private const string PhoneId = "{0B6E2A54-5D1C-4B1E-9C2D-7A1F00C0FFEE}";

        private readonly string phoneFile = Path.GetTempFileName();

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("STANDIN_PHONE", null);
            File.Delete(this.phoneFile);
        }

        private void UsePhone(params string[] lines)
        {
            File.WriteAllLines(this.phoneFile, lines);
            Environment.SetEnvironmentVariable("STANDIN_PHONE", this.phoneFile);
            StandInPhone.Reset();
        }

        [Fact]
        public void ConnectedPhoneIsListedAndAttached()
        {
            this.UsePhone("device = Braretix", "media = USB", "connection.id = " + PhoneId, "connection.name = USB phone");

            var identifiers = new ConnectionManagement(new FuseService()).ConnectionIdentifiers.ToList();
            Assert.Equal(new[] { PhoneId }, identifiers.Select(i => i.Guid));
            Assert.Equal("USB phone", identifiers[0].FriendlyName);

            var client = new Client();
            ((IFuseConnectionManager)new FuseConnectionManager()).Attach(client, PhoneId);
            Assert.Equal(PhoneId, client.Connection.GetConnectionIdentifier().Guid);
            Assert.StartsWith("BUS_NAME:USB ", client.Connection.GetConfiguration());
        }

        [Fact]
        public void PhoneFileWithoutDeviceGivesNoConnection()
        {
            this.UsePhone("media = USB", "connection.id = " + PhoneId);

            Assert.Empty(new ConnectionManagement(new FuseService()).ConnectionIdentifiers);
            Assert.ThrowsAny<Exception>(() => ((IFuseConnectionManager)new FuseConnectionManager()).Attach(new Client(), PhoneId));
        }

        [Fact]
        public void ProductIdentityComesFromThePhoneFile()
        {
            this.UsePhone("device = Draco", "connection.id = " + PhoneId, "product.series = RM", "product.name = Phone 1", "product.code = 0661");

            var fuseService = new FuseService();
            var identifier = new ConnectionManagement(fuseService).GetConnectionIdentifier(PhoneId);
            var productServices = new ProductServices(fuseService);

            Assert.Equal(ProductPresenceState.Present, productServices.ReadProductPresence(identifier));
            var identity = productServices.ReadProductIdentity(identifier, ProductIdentityPart.Public);
            Assert.Equal("RM", identity.ProductType);
            Assert.Equal("Phone 1", identity.ProductName);
            Assert.Equal("0661", identity.ProductId);
            Assert.Equal(string.Empty, identity.ProductCode);
        }

        [Fact]
        public void MessageReachesThePhoneAndItsAnswerComesBack()
        {
            this.UsePhone("device = Draco", "connection.id = " + PhoneId);
            StandInPhone.RegisterResponder(message => message[0] == 0x7E ? new byte[] { 0x7E, (byte)(message[1] + 1) } : null);

            var fuseService = new FuseService();
            var connection = new Connection(fuseService);
            connection.Attach(new ConnectionManagement(fuseService).GetConnectionIdentifier(PhoneId));
            var messaging = new Messaging(fuseService);
            messaging.SetConnection(connection);

            using (var stream = new MessageStream(messaging, "test"))
            {
                var answer = stream.MsgIO(new Nokia.Fuse.Messages.RawMessage(new byte[] { 0x7E, 0x41 }, false));
                Assert.Equal(new byte[] { 0x7E, 0x42 }, answer.Contents);
            }
        }

        private class Client : IFuseConnectionClient
        {
            public DtlConnection Connection { get; private set; }

            public void Attach(string connectionId, DtlConnection connection)
            {
                this.Connection = connection;
            }

            public void Detach(string connectionId)
            {
                this.Connection = null;
            }
        }
    }
}
