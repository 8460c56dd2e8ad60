/*
 * Exposes information read from a connected product as four named sections for the care-suite
 * product information base class. The constructor fills a dictionary that maps each localized
 * section name to a reader method, and the base class's core overrides answer from it: section
 * names come from its keys, and a query for one section runs that section's reader. Each reader
 * fetches the current product from the papi object and builds a read-only list of items in a fixed
 * display order. State changes raised by papi are forwarded to the base class as a change in
 * readiness.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.ProductInfoPrimitives;
using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;

namespace Nokia.CareSuite.PlugIns.PapiProductInfo
{
	/// <summary>	Product information state And behavior. </summary>
	public class PapiProductInformationState : ProductInformationStateBase
	{
		#region Fields

		/// <summary>
		/// Adapter to the product connection; it is never replaced after construction, so the
		/// StateChanged subscription stays on this one instance for the object's lifetime.
		/// </summary>
		private readonly IPapi papi;
		/// <summary>
		/// Maps section name to the reader that builds that section; filled once by Initailize
		/// during construction and only read afterwards.
		/// </summary>
		private readonly IDictionary<string, Func<CancellationToken, ReadOnlyCollection<ProductInformationItem>>> sectionDictionary =
			new Dictionary<string, Func<CancellationToken, ReadOnlyCollection<ProductInformationItem>>>();
		#endregion

		#region Constructors

		/// <summary>	Initializes a new instance of the PapiProductInformationState class. </summary>
		///
		/// <param name="papi">						The papi. </param>
		/// <param name="displayPolicy">			The display policy. </param>
		/// <param name="productSoftwareStatus">	The product software status. </param>
		public PapiProductInformationState(IPapi papi, IDisplayPolicy displayPolicy, IProductSoftwareStatus productSoftwareStatus)
			: base(displayPolicy, productSoftwareStatus)
		{
			// A null papi would throw NullReferenceException on the subscription below, before any
			// section is registered.
			this.papi = papi;
			// Subscribed before the sections are registered, so a state change raised during
			// construction would reach the base class while the dictionary is still empty.
			this.papi.StateChanged += HandleStateChanged;
			Initailize();
		}

		#endregion

		#region Other methods

		/// <summary>	Query if product information is available core. </summary>
		///
		/// <returns>	true if product information available core, false if not. </returns>
		protected override bool QueryProductInformationAvailableCore()
		{
			// Both flags must hold; a product that is connected while papi is not ready counts as
			// unavailable. The reader methods below do not check these flags themselves.
			return this.papi.IsReady && this.papi.IsProductConnected;
		}

		/// <summary>	Query sections names core. </summary>
		///
		/// <returns>	The section names. </returns>
		protected override ReadOnlyCollection<string> QuerySectionsNamesCore()
		{
			// Keys are copied into a new array, so the returned collection does not change if the
			// dictionary is later modified.
			return Array.AsReadOnly(this.sectionDictionary.Keys.ToArray());
		}

		/// <summary>	Query product information core. </summary>
		///
		/// <param name="sectionName">			Name of the section. </param>
		/// <param name="cancellationToken">	The cancellation token. </param>
		///
		/// <returns>	The product information core. </returns>
		protected override ReadOnlyCollection<ProductInformationItem> QueryProductInformationCore(string sectionName, CancellationToken cancellationToken)
		{
			// The dictionary indexer throws KeyNotFoundException for a name that was not
			// registered and ArgumentNullException for a null name; the reader runs synchronously
			// on the caller's thread with the caller's token.
			return this.sectionDictionary[sectionName].Invoke(cancellationToken);
		}

		#endregion

		#region Private methods

		/// <summary>	Initailizes this object. </summary>
		private void Initailize()
		{
			// The section names come from resources, so they follow the resource culture. If two
			// of these strings were equal, Add would throw ArgumentException and the constructor
			// would fail.
			this.sectionDictionary.Add(Properties.Resources.BasicInfoSectionName, ReadBasicInformation);
			this.sectionDictionary.Add(Properties.Resources.SimInfoSectionName, ReadSimInformation);
			this.sectionDictionary.Add(Properties.Resources.LifeTimeInfoSectionName, ReadLifeTimeInformation);
			this.sectionDictionary.Add(Properties.Resources.ExtendedInfoSectionName, ReadExtendedInformation);
		}

		/// <summary>	Reads the basic information. </summary>
		///
		/// <param name="cancellationToken">	The cancellation token. </param>
		///
		/// <returns>	The basic information. </returns>
		private ReadOnlyCollection<ProductInformationItem> ReadBasicInformation(CancellationToken cancellationToken)
		{
			// The product is fetched on every query rather than cached, so each read targets
			// whatever product papi reports at that moment.
			Nokia.ProductApi.Product.IProduct mobile = this.papi.GetProduct();

			// Items are read one after another in array order, which is also the display order;
			// the last entry comes from ReadSoftwareStatus, which takes neither the product nor
			// the token, so this section has six items.
			return new ProductInformationItem[]{
				ReadItem(ProductInformation.ProductType,mobile,cancellationToken,Properties.Resources.ProductType),
				ReadItem(ProductInformation.ProductCode,mobile,cancellationToken,Properties.Resources.ProductCode),
				ReadItem(ProductInformation.Imei,mobile,cancellationToken,Properties.Resources.Imei),
				ReadItem(ProductInformation.Imei2,mobile,cancellationToken,Properties.Resources.Imei2),
				ReadItem(ProductInformation.FirmwareVersion,mobile,cancellationToken,Properties.Resources.FirmwareVersion),
				ReadSoftwareStatus()
			}.CreateReadOnlyCollection();
		}

		/// <summary>	Reads the sim information. </summary>
		///
		/// <param name="cancellationToken">	The cancellation token. </param>
		///
		/// <returns>	The sim information. </returns>
		private ReadOnlyCollection<ProductInformationItem> ReadSimInformation(CancellationToken cancellationToken)
		{
			// Six SIM items: three for the inserted card, then three for the SIM lock, in that
			// order.
			Nokia.ProductApi.Product.IProduct mobile = this.papi.GetProduct();

			return new ProductInformationItem[]{
				ReadItem(ProductInformation.SimCardStatus,mobile,cancellationToken, Properties.Resources.SimCardStatus),
				ReadItem(ProductInformation.SimCardCountry,mobile,cancellationToken, Properties.Resources.SimCardCountry),
				ReadItem(ProductInformation.SimCardOperator,mobile,cancellationToken, Properties.Resources.SimCardOperator),
				ReadItem(ProductInformation.SimlockStatus,mobile,cancellationToken, Properties.Resources.SimlockStatus),
				ReadItem(ProductInformation.SimlockCountry,mobile,cancellationToken, Properties.Resources.SimlockCountry),
				ReadItem(ProductInformation.SimlockOperator,mobile,cancellationToken, Properties.Resources.SimlockOperator)
			}.CreateReadOnlyCollection();
		}

		/// <summary>	Reads the life time information. </summary>
		///
		/// <param name="cancellationToken">	The cancellation token. </param>
		///
		/// <returns>	The life time information. </returns>
		private ReadOnlyCollection<ProductInformationItem> ReadLifeTimeInformation(CancellationToken cancellationToken)
		{
			// Five counters read from the same product instance in sequence; each ReadItem call
			// receives the same cancellation token.
			Nokia.ProductApi.Product.IProduct mobile = this.papi.GetProduct();

			return new ProductInformationItem[]{
				ReadItem(ProductInformation.TalkTime,mobile,cancellationToken, Properties.Resources.TalkTime),
				ReadItem(ProductInformation.CallsDialled,mobile,cancellationToken, Properties.Resources.CallsDialled),
				ReadItem(ProductInformation.CallsReceived,mobile,cancellationToken, Properties.Resources.CallsReceived),
				ReadItem(ProductInformation.CallsLastActive,mobile,cancellationToken, Properties.Resources.CallsLastActive),
				ReadItem(ProductInformation.CallsAll,mobile,cancellationToken, Properties.Resources.CallsAll)
			}.CreateReadOnlyCollection();
		}

		/// <summary>	Reads the extended information. </summary>
		///
		/// <param name="cancellationToken">	The cancellation token. </param>
		///
		/// <returns>	The extended information. </returns>
		private ReadOnlyCollection<ProductInformationItem> ReadExtendedInformation(CancellationToken cancellationToken)
		{
			// Built as a mutable List rather than an array, because the NFC entries come from
			// ReadItems and their count is not fixed.
			Nokia.ProductApi.Product.IProduct mobile = this.papi.GetProduct();
			// First block: 19 fixed items ending with the Bluetooth address. The NFC entries are
			// inserted right after it.
			List<ProductInformationItem> infos = new List<ProductInformationItem>(){
				ReadItem(ProductInformation.ApeSwCore,mobile,cancellationToken, Properties.Resources.ApeSwCore),
				ReadItem(ProductInformation.McuSoftwareVersion,mobile,cancellationToken, Properties.Resources.McuVersion),
				ReadItem(ProductInformation.EnoSoftwareVersion,mobile,cancellationToken, Properties.Resources.EnoSoftwareVersion),
				ReadItem(ProductInformation.Hardware,mobile,cancellationToken, Properties.Resources.Hardware),
				ReadItem(ProductInformation.ProductionSerialNumber,mobile,cancellationToken, Properties.Resources.ProductionSerialNumber),
				ReadItem(ProductInformation.ImeiSpareToNet,mobile,cancellationToken, Properties.Resources.ImeiSpareToNet),
				ReadItem(ProductInformation.ImeiSvToNet,mobile,cancellationToken, Properties.Resources.ImeiSvToNet),
				ReadItem(ProductInformation.Imei2SpareToNet,mobile,cancellationToken, Properties.Resources.Imei2SpareToNet),
				ReadItem(ProductInformation.Imei2SvToNet,mobile,cancellationToken, Properties.Resources.Imei2SvToNet),
				ReadItem(ProductInformation.ProductSpecificData,mobile,cancellationToken, Properties.Resources.ProductSpecificData),
				ReadItem(ProductInformation.BasicProductCode,mobile,cancellationToken, Properties.Resources.BasicProductionCode),
				ReadItem(ProductInformation.SnDefaultType,mobile,cancellationToken, Properties.Resources.SnDefaultType),
				ReadItem(ProductInformation.ModuleCode,mobile,cancellationToken, Properties.Resources.ModuleCode),
				ReadItem(ProductInformation.FlashCode,mobile,cancellationToken, Properties.Resources.FlashCode),
				ReadItem(ProductInformation.LongProductionSn,mobile,cancellationToken, Properties.Resources.LongProductionSn),
				ReadItem(ProductInformation.OrderNumber,mobile,cancellationToken, Properties.Resources.OrderNumber),
				ReadItem(ProductInformation.WlanMacAddress,mobile,cancellationToken,Properties.Resources.WLanMacAddress),
				ReadItem(ProductInformation.Bluetooth,mobile,cancellationToken,Properties.Resources.Bluetooth),
				ReadItem(ProductInformation.BluetoothAddress,mobile,cancellationToken,Properties.Resources.BluetoothAddress)
			};
			// ReadItems returns a sequence instead of a single item, so NFC data can add any
			// number of entries. For example, with two NFC entries the section holds 19 + 2 + 28 =
			// 49 items. AddRange throws ArgumentNullException if the sequence is null.
			infos.AddRange(this.ReadItems(ProductInformation.NfcData, mobile, cancellationToken));

			// Second block: 28 fixed items appended after the NFC entries, keeping hardware, band,
			// battery and info entries at the end of the section.
			infos.AddRange(new List<ProductInformationItem>(){
				ReadItem(ProductInformation.ApeAdsp,mobile,cancellationToken, Properties.Resources.ApeAdsp),
				ReadItem(ProductInformation.ApeHw,mobile,cancellationToken, Properties.Resources.ApeHw),
				ReadItem(ProductInformation.ApeVariant,mobile,cancellationToken, Properties.Resources.ApeVariant),
				ReadItem(ProductInformation.TouchSensor,mobile,cancellationToken, Properties.Resources.TouchSensor),
				ReadItem(ProductInformation.Naviscroll,mobile,cancellationToken, Properties.Resources.Naviscroll),
				ReadItem(ProductInformation.Camera,mobile,cancellationToken, Properties.Resources.Camera),
				ReadItem(ProductInformation.Rfic,mobile,cancellationToken, Properties.Resources.RFIC),
				ReadItem(ProductInformation.LCD,mobile,cancellationToken, Properties.Resources.LCD),
				ReadItem(ProductInformation.DSP,mobile,cancellationToken, Properties.Resources.DSP),
				ReadItem(ProductInformation.GPS,mobile,cancellationToken, Properties.Resources.GPS),
				ReadItem(ProductInformation.ContentPackage,mobile,cancellationToken, Properties.Resources.ContentPackage),
				ReadItem(ProductInformation.DvbhRxBootloader,mobile,cancellationToken, Properties.Resources.DvbhRxBootloader),
				ReadItem(ProductInformation.DvbhRxHw,mobile,cancellationToken, Properties.Resources.DvbhRxHw),
				ReadItem(ProductInformation.DvbhRxSw,mobile,cancellationToken, Properties.Resources.DvbhRxSw),
				ReadItem(ProductInformation.Tahvo,mobile,cancellationToken, Properties.Resources.Tahvo),
				ReadItem(ProductInformation.AtoInfo,mobile,cancellationToken, Properties.Resources.Ato),
				ReadItem(ProductInformation.GsmBands,mobile,cancellationToken, Properties.Resources.Gsm),
				ReadItem(ProductInformation.WcdmaBands,mobile,cancellationToken, Properties.Resources.Wcdma),
				ReadItem(ProductInformation.ResetReason,mobile,cancellationToken, Properties.Resources.ResetReason),
				ReadItem(ProductInformation.Retu,mobile,cancellationToken, Properties.Resources.Retu),
				ReadItem(ProductInformation.BatteryDesignator,mobile,cancellationToken, Properties.Resources.BatteryDesignator),
				ReadItem(ProductInformation.BatteryCapacityNominal,mobile,cancellationToken, Properties.Resources.BatteryNominalCapacity),
				ReadItem(ProductInformation.BatteryTargetVoltage,mobile,cancellationToken,Properties.Resources.BatteryTargetVoltage),
				ReadItem(ProductInformation.WLanInfo,mobile,cancellationToken, Properties.Resources.WLanInfo),
				ReadItem(ProductInformation.InfoSimSwitch,mobile,cancellationToken, Properties.Resources.InfoSimSwitch),
				ReadItem(ProductInformation.InfoMemory,mobile,cancellationToken, Properties.Resources.InfoMemory),
				ReadItem(ProductInformation.InfoBtMcm,mobile,cancellationToken, Properties.Resources.InfoBtMcm),
				ReadItem(ProductInformation.InfoCwsChipId,mobile,cancellationToken, Properties.Resources.InfoCwsChipId)
				});

			// AsReadOnly wraps the local list without copying it; since no other reference to
			// infos escapes, the returned view cannot change afterwards.
			return infos.AsReadOnly();
		}

		/// <summary>	Handles the state changed. </summary>
		///
		/// <param name="sender">	Source of the event. </param>
		/// <param name="e">		Papi state changed event information. </param>
		private void HandleStateChanged(object sender, Nokia.CareSuite.ProductAdaptation.PapiStateChangedEventArgs e)
		{
			// Only the IsReady flags of the old and new papi states are passed on, and one base
			// event is raised for every papi event. A change that leaves IsReady the same is still
			// forwarded, with equal old and new values.
			this.OnProductInformationStateChanged(new ProductInformationStateEventArgs(e.OldState.IsReady, e.NewState.IsReady));
		}

		#endregion
	}
}
