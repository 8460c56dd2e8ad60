namespace Nokia.CareSuite.PlugIns.DracoPegasusProductInfo
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.PlugIns.ProductInfoPrimitives;
    using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
    using Nokia.Draco.Pegasus.ProductInformation;

    /// <summary>
    /// Represents Product Information state with Pegasus Draco Library.
    /// </summary>
    public class DracoProductInformationState : ProductInformationStateBase
    {
        private readonly IDictionary<string,
        Func<CancellationToken, ReadOnlyCollection<ProductInformationItem>>>
            sectionDictionary =
            new Dictionary<string, Func<CancellationToken,
            ReadOnlyCollection<ProductInformationItem>>>();

        private readonly IDraco draco;

        private readonly IDracoPegasusFactory dracoPegasusFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="DracoProductInformationState"/>
        /// class.
        /// </summary>
        /// <param name="draco">
        /// An instance of <see cref="IDraco"/> service.
        /// </param>
        /// <param name="displayPolicy">
        /// An instance of <see cref="IDisplayPolicy"/> type.
        /// </param>
        /// <param name="productSoftwareStatus">
        /// An instance of <see cref="IProductSoftwareStatus"/> type.
        /// </param>
        [CLSCompliant(false)]
        public DracoProductInformationState(
            IDraco draco, IDisplayPolicy displayPolicy, IProductSoftwareStatus productSoftwareStatus)
            : this(draco, displayPolicy, productSoftwareStatus,
            new DracoPegasusPegasusFactory())
        {
        }

        internal DracoProductInformationState(
            IDraco draco, IDisplayPolicy displayPolicy, IProductSoftwareStatus productSoftwareStatus, IDracoPegasusFactory dracoPegasusFactory)
            : base(displayPolicy, productSoftwareStatus)
        {
            this.draco = draco;
            this.dracoPegasusFactory = dracoPegasusFactory;
            this.draco.StateChanged += this.HandleStateChanged;

            this.Initailize();
        }

        /// <summary>
        /// This method queries information of plug-ins whether it is available or not.
        /// The availability means the data source is ready to provide product
        /// information, the connected product is able to be identified and get product
        /// information.
        /// </summary>
        /// <returns>
        /// True if able get product information; False if unable.
        /// </returns>
        protected override bool QueryProductInformationAvailableCore()
        {
            return draco.IsReady && draco.IsProductConnected;
        }

        /// <summary>
        /// Query the product information sections provided by data source.
        /// </summary>
        /// <returns>
        /// The names of product information sections.
        /// </returns>
        protected override ReadOnlyCollection<string> QuerySectionsNamesCore()
        {
            return
                Array.AsReadOnly(this.sectionDictionary.Keys.ToArray());
        }

        /// <summary>
        /// Query the product information of given section from data source.
        /// </summary>
        /// <param name="sectionName">
        /// The section name which information to be queried.
        /// </param>
        /// <param name="cancellationToken">
        /// The token to cancel the operation.
        /// </param>
        /// <returns>
        /// The information of given section.
        /// </returns>
        protected override ReadOnlyCollection<ProductInformationItem>
            QueryProductInformationCore(string sectionName, CancellationToken cancellationToken)
        {
            return this.sectionDictionary[sectionName].Invoke(
                cancellationToken);
        }

        // This method initializes the data source.
        private void Initailize()
        {
            this.sectionDictionary.Add(Properties.Resources.BasicInfoSectionName,
                this.ReadBasicInformation);
            this.sectionDictionary.Add(Properties.Resources.LifeTimeInfoSectionName,
                this.ReadLifeTimeInformation);
            this.sectionDictionary.Add(Properties.Resources.ExtendedInfoSectionName,
                this.ReadExtendedInformation);
        }

        // This method is used to read the basic information of phone.
        private ReadOnlyCollection<ProductInformationItem>
            ReadBasicInformation(CancellationToken cancellationToken)
        {
            var dracoInformationService = this.dracoPegasusFactory.CreateDracoInformation(this.draco.GetConnection());
            ProductInformationItem softwareVersion;
            try
            {
                dracoInformationService.Initialize();
                Exception error;
                var mcuswVersion = this.ReadValue(
                    dracoInformationService.ReadMcuswVersion, cancellationToken, out error);
                if (error != null)
                {
                    softwareVersion = new ProductInformationItem(
                        Properties.Resources.SoftwareVersion, null, error);
                }
                else if (!string.IsNullOrEmpty(mcuswVersion))
                {
                    softwareVersion = new ProductInformationItem(
                        Properties.Resources.SoftwareVersion, mcuswVersion.Split(new[]
                        {
                            '\n'
                        })[0],
                        null);
                }
                else
                {
                    softwareVersion = new ProductInformationItem(
                        Properties.Resources.SoftwareVersion,
                        string.Empty, null);
                }

                return (new[]
                    {
                        this.ReadItem(dracoInformationService.ReadTypeDesignator,
                        cancellationToken, Properties.Resources.TypeDesignator),
                        this.ReadItem(dracoInformationService.ReadProductName,
                        cancellationToken, Properties.Resources.ModelName),
                        this.ReadItem(dracoInformationService.ReadProductCode,
                        cancellationToken, Properties.Resources.ProductCode),
                        this.ReadItem(dracoInformationService.ReadImei,
                        cancellationToken, Properties.Resources.Imei),
                        this.ReadItem(dracoInformationService.ReadImei2,
                        cancellationToken, Properties.Resources.Imei2),
                        softwareVersion,
                        ReadSoftwareStatus()

                    }).CreateReadOnlyCollection();
            }
            finally
            {
                dracoInformationService.Release();
            }
        }

        /// <summary>
        /// This method reads the lifetime information from phone.
        /// </summary>
        private ReadOnlyCollection<ProductInformationItem>
            ReadLifeTimeInformation(CancellationToken cancellationToken)
        {
            var dracoInformationService = this.dracoPegasusFactory.CreateDracoInformation(this.draco.GetConnection());
            try
            {
                dracoInformationService.Initialize();
                Exception error;
                List<ProductInformationItem> information =
                    new List<ProductInformationItem>();
                var lifetimer = this.ReadValue(
                    dracoInformationService.ReadLifetimeInfo, cancellationToken, out error);
                information.Add(this.CreateProductInformationItem(
                    Properties.Resources.TalkTime, (int)lifetimer, error));
                return information.AsReadOnly();
            }
            finally
            {
                dracoInformationService.Release();
            }
        }

        /// <summary>
        /// This method is used to read the extended information of phone.
        /// </summary>
        private ReadOnlyCollection<ProductInformationItem>
            ReadExtendedInformation(CancellationToken cancellationToken)
        {
            var dracoInformationService = this.dracoPegasusFactory.CreateDracoInformation(this.draco.GetConnection());
            ProductInformationItem specificData;
            try
            {
                dracoInformationService.Initialize();
                Exception error;
                
                var productSpecificData = this.ReadValue(
                    dracoInformationService.ReadProductSpecificData, cancellationToken, out error);

                if (productSpecificData != null)
                {
                    var data = string.Format(
                        "{0}, {1}, {2}, {3}, {4}",
                        productSpecificData.SelfTestStatus,
                        productSpecificData.Project,
                        productSpecificData.Customer,
                        productSpecificData.CsType,
                        productSpecificData.RevisionLevel);
                    specificData = new ProductInformationItem(
                        Properties.Resources.ProductSpecificData, data, null);
                }
                else
                {
                    specificData = new ProductInformationItem(
                        Properties.Resources.ProductSpecificData,
                        Properties.Resources.DefaultProductInformationFailedValue, error);
                }

                return (new[]
                    {
                        this.ReadItem(dracoInformationService.ReadPsn,
                        cancellationToken, Properties.Resources.PSNNumber),
                        this.ReadItem(dracoInformationService.ReadLongPsn,
                        cancellationToken, Properties.Resources.LongPSN),
                        this.ReadItem(dracoInformationService.ReadImeiSpareToNet,
                        cancellationToken, Properties.Resources.ImeiSpareToNet),
                        this.ReadItem(dracoInformationService.ReadImei2SpareToNet,
                        cancellationToken, Properties.Resources.Imei2SpareToNet),
                        this.ReadItem(dracoInformationService.ReadImeiSvToNet,
                        cancellationToken, Properties.Resources.ImeiSvToNet),
                        this.ReadItem(dracoInformationService.ReadImei2SvToNet,
                        cancellationToken, Properties.Resources.Imei2SvToNet),
                        this.ReadItem(dracoInformationService.ReadModuleCode,
                        cancellationToken, Properties.Resources.ModuleCode),
                        this.ReadItem(dracoInformationService.ReadBasicProductCode,
                        cancellationToken, Properties.Resources.BasicProductCode),
                        this.ReadItem(dracoInformationService.ReadHwVersion,
                        cancellationToken, Properties.Resources.HardwareVersion),
                        specificData,
                        this.ReadItem(dracoInformationService.ReadSnDefaultType,
                        cancellationToken, Properties.Resources.SnDefaultType),
                        this.ReadItem(dracoInformationService.ReadOrderNumber,
                        cancellationToken, Properties.Resources.OrderNumber),
                        this.ReadItem(dracoInformationService.ReadBluetoothMacAddress,
                        cancellationToken, Properties.Resources.BluetoothId),
                        this.ReadItem(dracoInformationService.ReadWlanMacAddress,
                        cancellationToken, Properties.Resources.WlanMacAddress),
                        this.ReadItem(dracoInformationService.ReadWlanVersion,
                        cancellationToken, Properties.Resources.WlanVersion),
                        this.ReadItem(dracoInformationService.ReadPublicId,
                        cancellationToken, Properties.Resources.PublicId),
                    }).CreateReadOnlyCollection();
            }
            finally
            {
                dracoInformationService.Release();
            }
        }

        private void HandleStateChanged(
            object sender, DracoStateChangedEventArgs e)
        {
            this.OnProductInformationStateChanged(
                new ProductInformationStateEventArgs(
                    e.OldState.IsReady,
                    e.NewState.IsReady));
        }

        /// <summary>
        /// This method is used to create the product information item. If
        /// the operation is completed successfully, the product information item will
        /// contain the key and value in accordance with the inputed parameter; Otherwise,
        /// The product information item will contain an error and the value will
        /// be set to the default failed value.
        /// </summary>
        /// <param name="key">The name of the product information item.</param>
        /// <param name="value">The corresponding value of the key.</param>
        /// <param name="error">If operation failed, the error would be contained in
        /// this parameter.</param>
        /// <returns>The product information item in accordance with the inputed
        /// parameters.</returns>
        private ProductInformationItem CreateProductInformationItem(
            string key, int value, Exception error)
        {
            if (error == null)
            {
                var span = TimeSpan.FromSeconds(value);
                var formattedSpan = string.Format(
                    System.Globalization.CultureInfo.CurrentUICulture,
                    "{0:00}:{1:00}:{2:00}",
                    Math.Floor(span.TotalHours),
                    span.Minutes,
                    span.Seconds);

                return new ProductInformationItem(key, formattedSpan, null);
            }
            else
            {
                return new ProductInformationItem(
                    key,
                    Properties.Resources.DefaultProductInformationFailedValue,
                    error,
                    ProductInformationItemStatus.Faulted);
            }
        }
    }
}
