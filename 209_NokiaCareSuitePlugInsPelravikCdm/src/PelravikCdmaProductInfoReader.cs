/*
 * Collects product information rows from a connected phone and delivers them through completion
 * events. Each public Async method passes a delegate to the system context's QueueUserWorkItem.
 * That delegate takes the shared lock, calls the matching read method, releases the lock and
 * raises the matching event with the rows and the caller's userState. The read methods shown here
 * ask the injected factory for a component, initialize it, and build a list of ProductInfoItem
 * rows (label, value, error). They release the component in a finally block. Failures that happen
 * after the component exists are stored on the rows as exceptions and are not thrown to the
 * caller.
 */
namespace Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo
{
    using System;
    using System.Collections.Generic;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Chi.Product.Information;
    using Nokia.Pelravik;
    using Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo.Properties;

    /// <summary>
    /// Class responsible for reading product info from mobile phones.
    /// </summary>
    internal partial class PelravikCdmaProductInfoReader : IPelravikCdmaProductInfoReader
    {
        /// <summary>
        /// System context field.
        /// </summary>
        private readonly ISystemContext systemContext;

        /// <summary>
        /// Pelravik components factory field.
        /// </summary>
        private readonly IPelravikComponentsFactory pelravikComponentsFactory;

        /// <summary>
        /// System sync object field.
        /// </summary>
        private readonly object syncObject = new object();

        /// <summary>
        /// Delegate for reading a single piece of information.
        /// </summary>
        /// <returns>The info requested.</returns>
        private delegate T ReadSingleInfoDelegate<T>();

        /// <summary>
        /// Delegate for reading informations
        /// </summary>
        /// <param name="connectionId">Id of the current start session</param>
        /// <returns>List of ProductInfoItem</returns>
        private delegate List<ProductInfoItem> ReadInfosDelegate(string connectionId);

        /// <summary>
        /// Initializes a new instance of the <see cref="PelravikCdmaProductInfoReader"/> class.
        /// </summary>
        /// <param name="systemContext">System context.</param>
        public PelravikCdmaProductInfoReader(ISystemContext systemContext)
            : this(new PelravikComponentsFactory(), systemContext)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PelravikCdmaProductInfoReader"/> class.
        /// </summary>
        /// <param name="pelravikComponentsFactory">Pelravik components factory.</param>
        /// <param name="systemContext">System context.</param>
        internal PelravikCdmaProductInfoReader(IPelravikComponentsFactory pelravikComponentsFactory, ISystemContext systemContext)
        {
            // The public constructor supplies a default PelravikComponentsFactory, so only this
            // overload lets a caller inject a different factory. systemContext is checked first,
            // so when both arguments are null the exception names systemContext.
            if (systemContext == null)
            {
                throw new ArgumentNullException("systemContext");
            }

            if (pelravikComponentsFactory == null)
            {
                throw new ArgumentNullException("pelravikComponentsFactory");
            }

            // Both fields are readonly and are set only here. Every read on this instance
            // therefore queues work through the same context and creates components through the
            // same factory.
            this.systemContext = systemContext;
            this.pelravikComponentsFactory = pelravikComponentsFactory;
        }

        /// <summary>
        /// Occurs when async basic information reading is completed.
        /// </summary>
        public event EventHandler<ProductInfoEventArgs> ReadBasicInfoCompleted;

        /// <summary>
        /// Occurs when async extended information reading is completed.
        /// </summary>
        public event EventHandler<ProductInfoEventArgs> ReadExtendedInfoCompleted;

        /// <summary>
        /// Occurs when async lifeTime information reading is completed.
        /// </summary>
        public event EventHandler<ProductInfoEventArgs> ReadLifeTimerInfoCompleted;

        /// <summary>
        /// Occurs when async test mode information reading is completed.
        /// </summary>
        public event EventHandler<ProductInfoEventArgs> ReadTestModePhoneInfoCompleted;

        /// <summary>
        /// Reads a single piece of information and captures any error.
        /// </summary>
        /// <param name="readSingleInfoDelegate">The read single info delegate method.</param>
        /// <param name="error">The error.</param>
        /// <typeparam name="T">Any type.</typeparam>
        /// <returns>Value of the requested information</returns>
        private static T ReadInfo<T>(ReadSingleInfoDelegate<T> readSingleInfoDelegate, out Exception error)
        {
            // The error is cleared before the call. A caller that reuses one variable for several
            // reads, as the CHI test-mode reader does with err, never sees an error left over from
            // an earlier item.
            error = null;

            try
            {
                // Any exception from the delegate is caught here and not passed to the caller.
                // That includes an index out of range or a null reference while drilling into the
                // returned data.
                return readSingleInfoDelegate.Invoke();
            }
            catch (Exception ex)
            {
                Tracer<PelravikCdmaProductInfoReader>.WriteError(ex);
                // The exception is traced and also handed back, so the caller can attach it to the
                // row it builds for this value.
                error = ex;
            }

            // This is reached only on failure. For string results the value is null, so the row
            // gets a null value together with its exception.
            return default(T);
        }

        /// <summary>
        /// Reads lifeTime information.
        /// </summary>
        /// <param name="pelravikNcsd">Pelravik product access.</param>
        /// <returns>List of ProductInfoItem</returns>
        private List<ProductInfoItem> ReadLifeTimerInformation(IPelravikNcsd pelravikNcsd)
        {
            // Returns an empty list when no component can be created, and otherwise exactly one
            // LifeTimer row.
            List<ProductInfoItem> list = new List<ProductInfoItem>();

            Nokia.Pelravik.Ncsd.IPelravikNcsd productInformation;
            // The factory reports a creation failure through its return value. The call sits
            // outside the try, so anything it throws leaves this method and does not become an
            // error row.
            bool componentCreated = this.pelravikComponentsFactory.TryCreateProductInformationComponent(pelravikNcsd, out productInformation);

            if (componentCreated == false)
            {
                // Returning here skips the finally below, so Release is called only on a component
                // this method actually obtained.
                return list;
            }

            try
            {
                // Initialize is the only call made on the component. No life timer value is read,
                // and on success the row always shows the NotSupported resource text with no
                // error.
                productInformation.Initialize();
                string notSupported = PlugIns.PelravikCdmaProductInfo.Properties.Resources.NotSupported;

                list.Add(new ProductInfoItem(Resources.LifeTimer, notSupported, null));
            }
            catch (Exception ex)
            {
                Tracer<PelravikCdmaProductInfoReader>.WriteError(ex);
                // On failure the row keeps the same label but carries an empty value and the
                // exception. The consumer still receives exactly one LifeTimer row.
                list.Add(new ProductInfoItem(Resources.LifeTimer, string.Empty, ex));
            }
            finally
            {
                // Release runs whether Initialize succeeded or threw, so the component is freed on
                // both paths. The null check covers a factory that reports success without
                // supplying a component.
                if (productInformation != null)
                {
                    productInformation.Release();
                }
            }

            return list;
        }

        /// <summary>
        /// Reads lifeTime information.
        /// </summary>
        /// <param name="pelravikLabel">Pelravik product access.</param>
        /// <returns>List of ProductInfoItem</returns>
        private List<ProductInfoItem> ReadLifeTimerInformation(IPelravikLabel pelravikLabel)
        {
            // Follows the same steps as the IPelravikNcsd overload, using the label component type
            // from the factory. The result is either an empty list or one LifeTimer row, with the
            // NotSupported text or with the exception.
            List<ProductInfoItem> list = new List<ProductInfoItem>();

            Nokia.Pelravik.Label.Label.IPelravikLabel productInformation;
            bool componentCreated = this.pelravikComponentsFactory.TryCreateProductInformationComponent(pelravikLabel, out productInformation);

            if (componentCreated == false)
            {
                return list;
            }

            try
            {
                productInformation.Initialize();
                string notSupported = PlugIns.PelravikCdmaProductInfo.Properties.Resources.NotSupported;

                list.Add(new ProductInfoItem(Resources.LifeTimer, notSupported, null));
            }
            catch (Exception ex)
            {
                Tracer<PelravikCdmaProductInfoReader>.WriteError(ex);
                list.Add(new ProductInfoItem(Resources.LifeTimer, string.Empty, ex));
            }
            finally
            {
                if (productInformation != null)
                {
                    productInformation.Release();
                }
            }

            return list;
        }

        /// <summary>
        /// Reads test mode phone product information.
        /// </summary>
        /// <param name="pelravikNcsd">Pelravik product access.</param>
        /// <returns>List of ProductInfoItem</returns>
        private List<ProductInfoItem> ReadTestModePhoneProductInformation(IPelravikNcsd pelravikNcsd)
        {
            // Yields an empty list when no component is created. Otherwise it yields one row whose
            // label is the SwitchModeMessage resource and whose value is always empty; only the
            // error field differs between success and failure.
            List<ProductInfoItem> list = new List<ProductInfoItem>();

            Nokia.Pelravik.Ncsd.IPelravikNcsd productInformation;
            bool componentCreated = this.pelravikComponentsFactory.TryCreateProductInformationComponent(pelravikNcsd, out productInformation);

            if (componentCreated == false)
            {
                return list;
            }

            try
            {
                // The component is only initialized and nothing is read from it. The single row
                // acts as a message, and a failing Initialize produces the same message row
                // carrying the exception.
                productInformation.Initialize();
                list.Add(new ProductInfoItem(PlugIns.PelravikCdmaProductInfo.Properties.Resources.SwitchModeMessage, string.Empty, null));
            }
            catch (Exception ex)
            {
                Tracer<PelravikCdmaProductInfoReader>.WriteError(ex);
                list.Add(new ProductInfoItem(PlugIns.PelravikCdmaProductInfo.Properties.Resources.SwitchModeMessage, string.Empty, ex));
            }
            finally
            {
                // The component is released on both the success and the failure path. It is not
                // released when the factory returned false above.
                if (productInformation != null)
                {
                    productInformation.Release();
                }
            }

            return list;
        }

        /// <summary>
        /// Reads test mode phone product information.
        /// </summary>
        /// <param name="pelravikLabel">Pelravik product access.</param>
        /// <returns>List of ProductInfoItem</returns>
        private List<ProductInfoItem> ReadTestModePhoneProductInformation(IPelravikLabel pelravikLabel)
        {
            // Mirrors the IPelravikNcsd overload for the label component and gives the same
            // one-row or empty result.
            List<ProductInfoItem> list = new List<ProductInfoItem>();

            Nokia.Pelravik.Label.Label.IPelravikLabel productInformation;
            bool componentCreated = this.pelravikComponentsFactory.TryCreateProductInformationComponent(pelravikLabel, out productInformation);

            if (componentCreated == false)
            {
                return list;
            }

            try
            {
                // As in the other overload, the component is only initialized before the message
                // row is added.
                productInformation.Initialize();
                list.Add(new ProductInfoItem(PlugIns.PelravikCdmaProductInfo.Properties.Resources.SwitchModeMessage, string.Empty, null));
            }
            catch (Exception ex)
            {
                Tracer<PelravikCdmaProductInfoReader>.WriteError(ex);
                list.Add(new ProductInfoItem(PlugIns.PelravikCdmaProductInfo.Properties.Resources.SwitchModeMessage, string.Empty, ex));
            }
            finally
            {
                if (productInformation != null)
                {
                    productInformation.Release();
                }
            }

            return list;
        }

        /// <summary>
        /// Reads test mode phone product information.
        /// </summary>
        /// <param name="chiTest">Chi product access.</param>
        /// <returns>List of ProductInfoItem</returns>
        private List<ProductInfoItem> ReadTestModePhoneProductInformation(IChiTest chiTest)
        {
            // Builds a sectioned table. Each section is a header row (title as label, empty value,
            // no error), then its value rows, then an empty separator row; the last section,
            // PROXIMITY, has no separator. The counts are 3+5+5+7+7+7+6+4+4+3, so a created
            // component always yields 51 rows, from either the success path or the catch. A failed
            // creation yields 0 rows.
            List<ProductInfoItem> list = new List<ProductInfoItem>();

            IChiInformation productInformation;
            bool componentCreated = this.pelravikComponentsFactory.TryCreateProductInformationComponent(chiTest, out productInformation);

            if (componentCreated == false)
            {
                return list;
            }

            try
            {
                // If Initialize throws, nothing has been added yet. The catch below then produces
                // the whole 51-row layout with the exception on each value row.
                productInformation.Initialize();

                ////MAIN ASIC
                list.Add(new ProductInfoItem("MAIN ASIC", string.Empty, null));

                Exception err;
                // Each value is read separately through ReadInfo. A failing lookup affects only
                // its own row, which gets a null value and that exception, and the remaining rows
                // are still read.
                string mainAsicVersion = ReadInfo<string>(() => productInformation.DeviceComponentInfo(1).componentInfos[0].infodata, out err);
                list.Add(new ProductInfoItem(Resources.MainAsicVersion, mainAsicVersion, err));
                // A row with empty label, empty value and no error serves as the blank separator
                // between sections.
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////POWER ASIC
                list.Add(new ProductInfoItem("POWER ASIC", string.Empty, null));

                // The argument to DeviceComponentInfo selects a component, and the index into
                // componentInfos selects a field within it; here component 2 supplies fields 0, 1
                // and 2 in turn. Each lambda calls DeviceComponentInfo again and does not reuse an
                // earlier result.
                string pmicModel = ReadInfo<string>(() => productInformation.DeviceComponentInfo(2).componentInfos[0].infodata, out err);
                list.Add(new ProductInfoItem(Resources.PmicModel, pmicModel, err));

                string pmicNumber = ReadInfo<string>(() => productInformation.DeviceComponentInfo(2).componentInfos[1].infodata, out err);
                list.Add(new ProductInfoItem(Resources.PmicNumber, pmicNumber, err));

                string pmicRevision = ReadInfo<string>(() => productInformation.DeviceComponentInfo(2).componentInfos[2].infodata, out err);
                list.Add(new ProductInfoItem(Resources.PmicRevision, pmicRevision, err));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////NCF
                list.Add(new ProductInfoItem("NCF", string.Empty, null));

                // Component 9 is read at indices 0 to 2, in the same pattern of one ReadInfo call
                // and one row per field.
                string firmwareVersion = ReadInfo<string>(() => productInformation.DeviceComponentInfo(9).componentInfos[0].infodata, out err);
                list.Add(new ProductInfoItem(Resources.FirmwareVersion, firmwareVersion, err));

                string hardwareVersion = ReadInfo<string>(() => productInformation.DeviceComponentInfo(9).componentInfos[1].infodata, out err);
                list.Add(new ProductInfoItem(Resources.HardwareVersion, hardwareVersion, err));

                // Labels such as ModelId, Manufacturer, Model and HardwareVersion recur in several
                // sections. A row is identified by the header above it and not by its label alone,
                // so headers and row order must stay together when editing.
                string modelId = ReadInfo<string>(() => productInformation.DeviceComponentInfo(9).componentInfos[2].infodata, out err);
                list.Add(new ProductInfoItem(Resources.ModelId, modelId, err));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////DISPLAY
                list.Add(new ProductInfoItem("DISPLAY", string.Empty, null));

                string manufacturer = ReadInfo<string>(() => productInformation.DeviceComponentInfo(11).componentInfos[0].infodata, out err);
                list.Add(new ProductInfoItem(Resources.Manufacturer, manufacturer, err));

                string displayType = ReadInfo<string>(() => productInformation.DeviceComponentInfo(11).componentInfos[1].infodata, out err);
                list.Add(new ProductInfoItem(Resources.DisplayType, displayType, err));

                string displayConsecutiveNumber = ReadInfo<string>(() => productInformation.DeviceComponentInfo(11).componentInfos[2].infodata, out err);
                list.Add(new ProductInfoItem(Resources.DisplayConsecutiveNumber, displayConsecutiveNumber, err));

                // Every value is kept as the infodata string, including the resolution fields, and
                // no parsing or unit conversion is done here.
                string displayHorizontalResolutionInPixels = ReadInfo<string>(() => productInformation.DeviceComponentInfo(11).componentInfos[3].infodata, out err);
                list.Add(new ProductInfoItem(Resources.DisplayHorizontalResolutionInPixels, displayHorizontalResolutionInPixels, err));

                string displayVerticalResolutionInPixels = ReadInfo<string>(() => productInformation.DeviceComponentInfo(11).componentInfos[4].infodata, out err);
                list.Add(new ProductInfoItem(Resources.DisplayVerticalResolutionInPixels, displayVerticalResolutionInPixels, err));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////MAIN CAMERA
                list.Add(new ProductInfoItem("MAIN CAMERA", string.Empty, null));

                // The main camera block reads indices 0 to 4 of component 12. The front camera
                // block below reads the same indices of component 13 with identical labels.
                string cameraModelId = ReadInfo<string>(() => productInformation.DeviceComponentInfo(12).componentInfos[0].infodata, out err);
                list.Add(new ProductInfoItem(Resources.ModelId, cameraModelId, err));

                string cameraRevision = ReadInfo<string>(() => productInformation.DeviceComponentInfo(12).componentInfos[1].infodata, out err);
                list.Add(new ProductInfoItem(Resources.Revision, cameraRevision, err));

                string cameraSerialNumber = ReadInfo<string>(() => productInformation.DeviceComponentInfo(12).componentInfos[2].infodata, out err);
                list.Add(new ProductInfoItem(Resources.SerialNumber, cameraSerialNumber, err));

                string cameraManufactureId = ReadInfo<string>(() => productInformation.DeviceComponentInfo(12).componentInfos[3].infodata, out err);
                list.Add(new ProductInfoItem(Resources.ManufactureId, cameraManufactureId, err));

                string sensorId = ReadInfo<string>(() => productInformation.DeviceComponentInfo(12).componentInfos[4].infodata, out err);
                list.Add(new ProductInfoItem(Resources.SensorId, sensorId, err));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////FRONT CAMERA
                list.Add(new ProductInfoItem("FRONT CAMERA", string.Empty, null));

                string frontCameraModelId = ReadInfo<string>(() => productInformation.DeviceComponentInfo(13).componentInfos[0].infodata, out err);
                list.Add(new ProductInfoItem(Resources.ModelId, frontCameraModelId, err));

                string frontCameraRevision = ReadInfo<string>(() => productInformation.DeviceComponentInfo(13).componentInfos[1].infodata, out err);
                list.Add(new ProductInfoItem(Resources.Revision, frontCameraRevision, err));

                string frontCameraSerialNumber = ReadInfo<string>(() => productInformation.DeviceComponentInfo(13).componentInfos[2].infodata, out err);
                list.Add(new ProductInfoItem(Resources.SerialNumber, frontCameraSerialNumber, err));

                string frontCameraManufactureId = ReadInfo<string>(() => productInformation.DeviceComponentInfo(13).componentInfos[3].infodata, out err);
                list.Add(new ProductInfoItem(Resources.ManufactureId, frontCameraManufactureId, err));

                string frontSensorId = ReadInfo<string>(() => productInformation.DeviceComponentInfo(13).componentInfos[4].infodata, out err);
                list.Add(new ProductInfoItem(Resources.SensorId, frontSensorId, err));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////CAMERA FLASH
                list.Add(new ProductInfoItem("CAMERA FLASH", string.Empty, null));

                // Component 14 supplies four fields at indices 0 to 3. Its second row reuses the
                // HardwareVersion label that also appears under NCF.
                string hardwareDesign = ReadInfo<string>(() => productInformation.DeviceComponentInfo(14).componentInfos[0].infodata, out err);
                list.Add(new ProductInfoItem(Resources.HardwareDesign, hardwareDesign, err));

                string flashHardwareVersion = ReadInfo<string>(() => productInformation.DeviceComponentInfo(14).componentInfos[1].infodata, out err);
                list.Add(new ProductInfoItem(Resources.HardwareVersion, flashHardwareVersion, err));

                string flashInfo1 = ReadInfo<string>(() => productInformation.DeviceComponentInfo(14).componentInfos[2].infodata, out err);
                list.Add(new ProductInfoItem(Resources.FlashInfo1, flashInfo1, err));

                string flashInfo2 = ReadInfo<string>(() => productInformation.DeviceComponentInfo(14).componentInfos[3].infodata, out err);
                list.Add(new ProductInfoItem(Resources.FlashInfo2, flashInfo2, err));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////ACCELOMETER
                list.Add(new ProductInfoItem("ACCELOMETER", string.Empty, null));

                // The ACCELOMETER, ALS and PROXIMITY sections each read two fields, indices 0 and
                // 1, labelled Manufacturer and Model.
                string accelerationSensorManufacturer = ReadInfo<string>(() => productInformation.DeviceComponentInfo(15).componentInfos[0].infodata, out err);
                list.Add(new ProductInfoItem(Resources.Manufacturer, accelerationSensorManufacturer, err));

                string accelerationSensorModel = ReadInfo<string>(() => productInformation.DeviceComponentInfo(15).componentInfos[1].infodata, out err);
                list.Add(new ProductInfoItem(Resources.Model, accelerationSensorModel, err));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////ALS
                list.Add(new ProductInfoItem("ALS", string.Empty, null));

                string alsSensorManufacturer = ReadInfo<string>(() => productInformation.DeviceComponentInfo(16).componentInfos[0].infodata, out err);
                list.Add(new ProductInfoItem(Resources.Manufacturer, alsSensorManufacturer, err));

                string alsSensorModel = ReadInfo<string>(() => productInformation.DeviceComponentInfo(16).componentInfos[1].infodata, out err);
                list.Add(new ProductInfoItem(Resources.Model, alsSensorModel, err));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////PROXIMITY
                list.Add(new ProductInfoItem("PROXIMITY", string.Empty, null));

                // PROXIMITY reads component 20 and closes the table without a separator row. The
                // catch path ends the same way.
                string proxiManufacturer = ReadInfo<string>(() => productInformation.DeviceComponentInfo(20).componentInfos[0].infodata, out err);
                list.Add(new ProductInfoItem(Resources.Manufacturer, proxiManufacturer, err));

                string proxiModel = ReadInfo<string>(() => productInformation.DeviceComponentInfo(20).componentInfos[1].infodata, out err);
                list.Add(new ProductInfoItem(Resources.Model, proxiModel, err));
            }
            catch (Exception ex)
            {
                // Reached when Initialize, or anything outside the ReadInfo calls, throws. The
                // block appends the same headers, labels and separators as the success path, with
                // an empty value and the caught exception on every value row, so consumers see one
                // layout in both cases. Rows are appended to whatever the list already holds.
                Tracer<PelravikCdmaProductInfoReader>.WriteError(ex);

                ////MAIN ASIC
                list.Add(new ProductInfoItem("MAIN ASIC", string.Empty, null));
                list.Add(new ProductInfoItem(Resources.MainAsicVersion, string.Empty, ex));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////POWER ASIC
                list.Add(new ProductInfoItem("POWER ASIC", string.Empty, null));
                list.Add(new ProductInfoItem(Resources.PmicModel, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.PmicNumber, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.PmicRevision, string.Empty, ex));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////NCF
                list.Add(new ProductInfoItem("NCF", string.Empty, null));
                list.Add(new ProductInfoItem(Resources.FirmwareVersion, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.HardwareVersion, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.ModelId, string.Empty, ex));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////DISPLAY
                list.Add(new ProductInfoItem("DISPLAY", string.Empty, null));
                list.Add(new ProductInfoItem(Resources.Manufacturer, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.DisplayType, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.DisplayConsecutiveNumber, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.DisplayHorizontalResolutionInPixels, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.DisplayVerticalResolutionInPixels, string.Empty, ex));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////MAIN CAMERA
                list.Add(new ProductInfoItem("MAIN CAMERA", string.Empty, null));
                list.Add(new ProductInfoItem(Resources.ModelId, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.Revision, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.SerialNumber, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.ManufactureId, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.SensorId, string.Empty, ex));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////FRONT CAMERA
                list.Add(new ProductInfoItem("FRONT CAMERA", string.Empty, null));
                list.Add(new ProductInfoItem(Resources.ModelId, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.Revision, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.SerialNumber, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.ManufactureId, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.SensorId, string.Empty, ex));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////CAMERA FLASH
                list.Add(new ProductInfoItem("CAMERA FLASH", string.Empty, null));
                list.Add(new ProductInfoItem(Resources.HardwareDesign, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.HardwareVersion, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.FlashInfo1, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.FlashInfo2, string.Empty, ex));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////ACCELOMETER
                list.Add(new ProductInfoItem("ACCELOMETER", string.Empty, null));
                list.Add(new ProductInfoItem(Resources.Manufacturer, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.Model, string.Empty, ex));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////ALS
                list.Add(new ProductInfoItem("ALS", string.Empty, null));
                list.Add(new ProductInfoItem(Resources.Manufacturer, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.Model, string.Empty, ex));
                list.Add(new ProductInfoItem(string.Empty, string.Empty, null));

                ////PROXIMITY
                list.Add(new ProductInfoItem("PROXIMITY", string.Empty, null));
                list.Add(new ProductInfoItem(Resources.Manufacturer, string.Empty, ex));
                list.Add(new ProductInfoItem(Resources.Model, string.Empty, ex));
            }
            finally
            {
                // The component is released after success and after failure. It is not released
                // when creation failed and the method returned before the try.
                if (productInformation != null)
                {
                    productInformation.Release();
                }
            }

            return list;
        }

        /// <summary>
        /// Rises the Read Completed event.
        /// </summary>
        /// <param name="handler">Event handler.</param>
        /// <param name="args">Event arguments.</param>
        private void RiseEvent(EventHandler<ProductInfoEventArgs> handler, ProductInfoEventArgs args)
        {
            // handler holds the event's delegate as it was when the caller read the field. The
            // null check and the call therefore use the same delegate even if subscribers change
            // in between. With no subscribers the rows are dropped.
            if (handler != null)
            {
                // Handlers run on whichever thread executes the queued work item, not on the
                // thread that called the Async method, and this reader is the sender.
                handler(this, args);
            }
        }

        /// <summary>
        /// Reads the basic info asynchronously
        /// </summary>
        /// <param name="pelravikNcsd">Pelravik object</param>
        /// <param name="userState">User state</param>
        public void ReadBasicInfoAsync(IPelravikNcsd pelravikNcsd, object userState)
        {
            // Returns as soon as the work is handed to QueueUserWorkItem. The read and the
            // ReadBasicInfoCompleted event happen later inside the queued delegate.
            this.systemContext.QueueUserWorkItem(
                delegate
                {
                    List<ProductInfoItem> items;

                    // syncObject is shared by every async read of this instance. Reads of all
                    // kinds therefore run one at a time and never use the factory and its
                    // components concurrently.
                    lock (this.syncObject)
                    {
                        items = this.ReadBasicProductInformation(pelravikNcsd);
                    }

                    // The event is raised after the lock is released, so a slow handler does not
                    // hold up other queued reads, and a handler can start another read. userState
                    // is passed back unchanged so the caller can match the rows to its request.
                    this.RiseEvent(this.ReadBasicInfoCompleted, new ProductInfoEventArgs(items, userState));
                });
        }

        /// <summary>
        /// Reads the basic info asynchronously
        /// </summary>
        /// <param name="pelravikLabel">Pelravik object</param>
        /// <param name="userState">User state</param>
        public void ReadBasicInfoAsync(IPelravikLabel pelravikLabel, object userState)
        {
            // Same flow as the IPelravikNcsd overload, with the same lock and the same
            // ReadBasicInfoCompleted event.
            this.systemContext.QueueUserWorkItem(
                delegate
                {
                    List<ProductInfoItem> items;

                    lock (this.syncObject)
                    {
                        items = this.ReadBasicProductInformation(pelravikLabel);
                    }

                    this.RiseEvent(this.ReadBasicInfoCompleted, new ProductInfoEventArgs(items, userState));
                });
        }

        /// <summary>
        /// Reads the extended info asynchronously
        /// </summary>
        /// <param name="pelravikNcsd">Pelravik object</param>
        /// <param name="userState">User state</param>
        public void ReadExtendedInfoAsync(IPelravikNcsd pelravikNcsd, object userState)
        {
            // Queues an extended read. The lock keeps it from overlapping any other read on this
            // reader.
            this.systemContext.QueueUserWorkItem(
                delegate
                {
                    List<ProductInfoItem> items;

                    lock (this.syncObject)
                    {
                        items = this.ReadExtendedProductInformation(pelravikNcsd);
                    }

                    // The event args carry only the rows and userState, so a caller that issues
                    // several requests tells them apart by userState.
                    this.RiseEvent(this.ReadExtendedInfoCompleted, new ProductInfoEventArgs(items, userState));
                });
        }

        /// <summary>
        /// Reads the extended info asynchronously
        /// </summary>
        /// <param name="pelravikLabel">Pelravik object</param>
        /// <param name="userState">User state</param>
        public void ReadExtendedInfoAsync(IPelravikLabel pelravikLabel, object userState)
        {
            // Same flow for the label access type. The result arrives through
            // ReadExtendedInfoCompleted, like the IPelravikNcsd overload.
            this.systemContext.QueueUserWorkItem(
                delegate
                {
                    List<ProductInfoItem> items;

                    lock (this.syncObject)
                    {
                        items = this.ReadExtendedProductInformation(pelravikLabel);
                    }

                    this.RiseEvent(this.ReadExtendedInfoCompleted, new ProductInfoEventArgs(items, userState));
                });
        }

        /// <summary>
        /// Reads the lifetimer info asynchronously
        /// </summary>
        /// <param name="pelravikNcsd">Pelravik object</param>
        /// <param name="userState">User state</param>
        public void ReadLifeTimerInfoAsync(IPelravikNcsd pelravikNcsd, object userState)
        {
            // Queues a life timer read. The event later receives either an empty list, when no
            // component could be created, or one LifeTimer row.
            this.systemContext.QueueUserWorkItem(
                delegate
                {
                    List<ProductInfoItem> items;

                    lock (this.syncObject)
                    {
                        items = this.ReadLifeTimerInformation(pelravikNcsd);
                    }

                    // The event is raised even when the list is empty, so handlers must not assume
                    // a row is present.
                    this.RiseEvent(this.ReadLifeTimerInfoCompleted, new ProductInfoEventArgs(items, userState));
                });
        }

        /// <summary>
        /// Reads the lifetimer info asynchronously
        /// </summary>
        /// <param name="pelravikLabel">Pelravik object</param>
        /// <param name="userState">User state</param>
        public void ReadLifeTimerInfoAsync(IPelravikLabel pelravikLabel, object userState)
        {
            // Same flow as the IPelravikNcsd overload, with the same possible results: no rows or
            // one LifeTimer row.
            this.systemContext.QueueUserWorkItem(
                delegate
                {
                    List<ProductInfoItem> items;

                    lock (this.syncObject)
                    {
                        items = this.ReadLifeTimerInformation(pelravikLabel);
                    }

                    this.RiseEvent(this.ReadLifeTimerInfoCompleted, new ProductInfoEventArgs(items, userState));
                });
        }

        /// <summary>
        /// Reads the testmode phone info asynchronously
        /// </summary>
        /// <param name="pelravikNcsd">Pelravik object</param>
        /// <param name="userState">User state</param>
        public void ReadTestModePhoneInfoAsync(IPelravikNcsd pelravikNcsd, object userState)
        {
            // Queues a test-mode read. The event receives either no rows or the single
            // SwitchModeMessage row.
            this.systemContext.QueueUserWorkItem(
                delegate
                {
                    List<ProductInfoItem> items;

                    lock (this.syncObject)
                    {
                        items = this.ReadTestModePhoneProductInformation(pelravikNcsd);
                    }

                    this.RiseEvent(this.ReadTestModePhoneInfoCompleted, new ProductInfoEventArgs(items, userState));
                });
        }

        /// <summary>
        /// Reads the testmode phone info asynchronously
        /// </summary>
        /// <param name="pelravikLabel">Pelravik object</param>
        /// <param name="userState">User state</param>
        public void ReadTestModePhoneInfoAsync(IPelravikLabel pelravikLabel, object userState)
        {
            // Same flow for the label access type, with the same single message row or empty
            // result.
            this.systemContext.QueueUserWorkItem(
                delegate
                {
                    List<ProductInfoItem> items;

                    lock (this.syncObject)
                    {
                        items = this.ReadTestModePhoneProductInformation(pelravikLabel);
                    }

                    this.RiseEvent(this.ReadTestModePhoneInfoCompleted, new ProductInfoEventArgs(items, userState));
                });
        }

        /// <summary>
        /// Reads the testmode phone info asynchronously
        /// </summary>
        /// <param name="chiTest">Chi object</param>
        /// <param name="userState">User state</param>
        public void ReadTestModePhoneInfoAsync(IChiTest chiTest, object userState)
        {
            // The CHI overload takes the same lock and raises the same
            // ReadTestModePhoneInfoCompleted event as the other test-mode overloads. The rows it
            // delivers are the 51-row sectioned table, or none if the component could not be
            // created.
            this.systemContext.QueueUserWorkItem(
                delegate
                {
                    List<ProductInfoItem> items;

                    lock (this.syncObject)
                    {
                        items = this.ReadTestModePhoneProductInformation(chiTest);
                    }

                    // The event args built here carry only the rows and userState. A handler
                    // serving several access types can use userState, or the row count, to tell
                    // which request produced the result.
                    this.RiseEvent(this.ReadTestModePhoneInfoCompleted, new ProductInfoEventArgs(items, userState));
                });
        }
    }
}
