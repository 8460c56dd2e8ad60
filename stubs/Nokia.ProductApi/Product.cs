/*
 * Stand-in for the product object of the Product API (PAPI) of the Papi phones. As in an imported
 * type library, the interfaces come in versions (IProduct, IProduct5, ...) and one class answers all
 * of them. Only the members that the code calls.
 */
namespace Nokia.ProductApi.Product
{
    using Nokia.ProductApi.AudioVisual;
    using Nokia.ProductApi.Communication;
    using Nokia.ProductApi.EnergyManagement;
    using Nokia.ProductApi.Firmware;
    using Nokia.ProductApi.Framework;
    using Nokia.ProductApi.HardwareTest;
    using Nokia.ProductApi.KeyboardTest;
    using Nokia.ProductApi.ProductInformation;
    using Nokia.ProductApi.Security;

    public partial interface IProduct
    {
        Communication Communication { get; }

        ProductInformation ProductInformation { get; }

        TaFramework TaFramework { get; }

        EnergyManagement EnergyManagement { get; }

        Firmware Firmware { get; }

        AudioVisual AudioVisual { get; }

        KeyboardTest KeyboardTest { get; }

        IHardwareTest6 HardwareTest { get; }
    }

    public interface IProduct5 : IProduct
    {
    }

    public interface IProduct6 : IProduct5
    {
    }

    public interface IProduct7 : IProduct6
    {
    }

    public interface IProduct8 : IProduct7
    {
        Security Security { get; }
    }

    public interface Product : IProduct8
    {
    }

    public partial class ProductClass : Product
    {
        private readonly PapiPhone phone = new PapiPhone();
        private readonly CommunicationClass communication;
        private readonly ProductInformationClass productInformation;
        private readonly TaFrameworkClass taFramework;
        private readonly HardwareTestClass hardwareTest;
        private readonly EnergyManagementClass energyManagement;
        private readonly FirmwareClass firmware;
        private readonly AudioVisualClass audioVisual;
        private readonly KeyboardTestClass keyboardTest;
        private readonly SecurityClass security = new SecurityClass();

        public ProductClass()
        {
            this.communication = new CommunicationClass(this.phone);
            this.productInformation = new ProductInformationClass(this.phone);
            this.taFramework = new TaFrameworkClass();
            this.hardwareTest = new HardwareTestClass(this.phone);
            this.energyManagement = new EnergyManagementClass(this.phone);
            this.firmware = new FirmwareClass(this.phone, this.taFramework);
            this.audioVisual = new AudioVisualClass(this.phone);
            this.keyboardTest = new KeyboardTestClass(this.phone);
        }

        public Communication Communication
        {
            get { return this.communication; }
        }

        public ProductInformation ProductInformation
        {
            get { return this.productInformation; }
        }

        public TaFramework TaFramework
        {
            get { return this.taFramework; }
        }

        public EnergyManagement EnergyManagement
        {
            get { return this.energyManagement; }
        }

        public Firmware Firmware
        {
            get { return this.firmware; }
        }

        public KeyboardTest KeyboardTest
        {
            get { return this.keyboardTest; }
        }

        public AudioVisual AudioVisual
        {
            get { return this.audioVisual; }
        }

        public IHardwareTest6 HardwareTest
        {
            get { return this.hardwareTest; }
        }

        public Security Security
        {
            get { return this.security; }
        }
    }
}
