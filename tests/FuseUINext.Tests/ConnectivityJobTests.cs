/*
 * The connection manager's jobs through its view models, models and commands, with the FuseLib
 * stand-in's phone (STANDIN_PHONE) as the one connected device. No window is opened: the windows
 * are WPF, which Mono lacks.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using FuseLib;
using FuseUINext;
using FuseUINext.ApplicationCommands;
using FuseUINext.ConnectRemoteFuseDialog;
using Nokia.Fuse;
using Xunit;

namespace FuseUINext.Tests
{
    public class ConnectivityJobTests : IDisposable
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

        private static CommunicationService CreateCommunicationService(FuseService fuseService)
        {
            return new CommunicationService(new ConnectionManagement(fuseService), new ProductServices(fuseService), fuseService, new FuseUINext.Dispatcher());
        }

        [Fact]
        public void ConnectionsViewListsThePhonesConnection()
        {
            this.UsePhone("device = Braretix", "media = USB", "connection.id = " + PhoneId, "connection.name = Lab phone", "product.series = RM-1");

            var viewModel = new ConnectionsViewViewModel(CreateCommunicationService(new FuseService()), null, null, null, null, null);

            var connection = viewModel.ConnectionList.Single();
            Assert.Same(connection, viewModel.SelectedConnection);
            Assert.Equal("Lab phone", connection.FriendlyName);
            Assert.Equal("USB", connection.BusFriendlyName);
            Assert.True(connection.IsConnected);
            Assert.Equal("RM-1", connection.ProductType);
            Assert.Equal(ServiceAdapterPairState.NotPaired, connection.ServiceAdapterState);
        }

        [Fact]
        public void DeviceScanShowsTheFoundPhone()
        {
            this.UsePhone("device = Braretix", "media = Serial", "port = COM3", "connection.id = " + PhoneId);
            var fuseService = new FuseService();
            var connectionManagement = new ConnectionManagement(fuseService);
            var model = new DeviceScanModel(new ConnectivityMediaScanner(connectionManagement));
            model.SetConfiguration(CreateCommunicationService(fuseService).GetInitialConfigurations().Single());
            var viewModel = new DeviceScanViewModel(model, new ShowConfirmationWindowCommand(null, new ConfirmationDialogViewModel()));
            var scanned = new ManualResetEventSlim();
            viewModel.PropertyChanged += (sender, e) => { if (e.PropertyName == "SelectedIndex") scanned.Set(); };
            var testContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            try
            {
                viewModel.StartScanCommand.Execute(null);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(testContext);
            }

            Assert.True(scanned.Wait(10000));
            Assert.Equal("Device Scan - Serial", viewModel.WindowTitle);
            Assert.Equal(new[] { "Bus", "Port" }, viewModel.ParametersNames);
            Assert.Equal(new[] { "Serial", "COM3" }, viewModel.MediaParameters.Single());
        }

        [Fact]
        public void WizardOffersThePhonesMediumAndAFreeName()
        {
            this.UsePhone("device = Braretix", "media = Serial", "connection.id = " + PhoneId, "connection.name = Serial 1");
            var communicationService = CreateCommunicationService(new FuseService());

            var media = new ConnectionWizardModel(communicationService).GetAvailableMedias().Single();

            Assert.Equal("Serial", media.BusName);
            Assert.Equal("Serial 2", new ConnectionUtility(communicationService).GetNextName(media.BusFriendlyName));
        }

        [Fact]
        public void RemoteFuseUrlReachesTheRestartedConnectionManager()
        {
            this.UsePhone("device = Braretix", "connection.id = " + PhoneId);
            var dialog = new ConnectToRemoteFuseDialogViewModel();
            Assert.False(dialog.ConnectRemoteFuseCommand.CanExecute(null));

            dialog.FuseServerUrl = "http://127.0.0.1:8080/Fuse";
            dialog.ConnectRemoteFuseCommand.Execute(null);

            Assert.True(dialog.CloseWindow);
            var parameters = CommandParameters.Parse("-url " + dialog.FuseServerUrl + " -procId 1");
            Assert.Equal("http://127.0.0.1:8080/fuse", CreateCommunicationService(new FuseService(parameters.FuseServerUrl)).FuseServerAddress);
        }
    }
}
