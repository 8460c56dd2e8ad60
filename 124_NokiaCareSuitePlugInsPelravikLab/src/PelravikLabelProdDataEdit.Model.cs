/*
 * Reads and writes a phone's product-label data through short-lived label components, and passes
 * connection-state changes on to listeners. Each read or write asks the factory for a new
 * component over the long-lived label's connection, initializes it, makes the calls and releases
 * it in a finally block. Reads go field by field through a helper that turns a known set of read
 * failures into per-field warnings and a running count, so one bad field does not stop the rest,
 * while write failures escape to the caller. Activate must run before state events reach
 * subscribers, and Deactivate detaches them.
 */
using System;
using System.Globalization;
using System.Reflection;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Pelravik;
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Connectivity.JsonMessaging;
using Newtonsoft.Json;

namespace Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit
{
	public class PelravikLabelProdDataEditModel : IPelravikLabelProdDataEditModel, IActivatable
	{
		/// <summary>
		/// Long-lived label that supplies the connection, connection id and readiness; reads and
		/// writes never go through it directly.
		/// </summary>
		private readonly IPelravikLabel pelravikLabel;
		private readonly IActionReporting actionReporting;
		private readonly IComponentsFactory componentsFactory;

		public PelravikLabelProdDataEditModel(IPelravikLabel pelravikLabel, IActionReporting actionReporting)
			: this(pelravikLabel, actionReporting, new ComponentsFactory())
		{
		}

		internal PelravikLabelProdDataEditModel(IPelravikLabel pelravikLabel, IActionReporting actionReporting, IComponentsFactory componentsFactory)
		{
			this.pelravikLabel = pelravikLabel;
			this.actionReporting = actionReporting;
			this.componentsFactory = componentsFactory;
		}

		public event EventHandler<PelravikLabelStateChangedEventArgs> ProductStateChanged;

		/// <summary>
		/// True only when a connection id is present and the product is both connected and ready;
		/// the presenter checks this before every read and write.
		/// </summary>
		public bool IsReady
		{
			get { return !string.IsNullOrEmpty(pelravikLabel.ConnectionId) && pelravikLabel.IsProductConnected && pelravikLabel.IsReady; }
		}

		/// <summary>
		/// Subscribes first, then pushes the current state through the same handler, so listeners
		/// learn the present state at once instead of waiting for the next change.
		/// </summary>
		public void Activate()
		{
			pelravikLabel.StateChanged += HandleProductStateChanged;

			PelravikLabelStateChangedEventArgs state = new PelravikLabelStateChangedEventArgs(null, new PelravikLabelState(pelravikLabel.ConnectionId, pelravikLabel.IsProductConnected, pelravikLabel.IsReady));
			HandleProductStateChanged(pelravikLabel, state);
		}

		public void Deactivate()
		{
			pelravikLabel.StateChanged -= HandleProductStateChanged;
		}

		/// <summary>
		/// Returns a ProductInfo in which each field holds the value read or null, with its warning
		/// set to an empty string on success or to the failure message otherwise.
		/// </summary>
		public ProductInfo ReadProductInformation()
		{
			// A separate component is created per call; it must be initialized before use and
			// released afterwards, even when a read throws.
			var pelravik = componentsFactory.CreatePelravikLabelComponent(pelravikLabel.GetConnection());
			try
			{
				((IInitializable)pelravik).Initialize();

				var productInfo = new ProductInfo();

				// Each read passes a setter for its own warning and a shared counter increment;
				// for example, if the PSN and serial number reads both fail, both fields stay null
				// and WarningsCount ends at 2.
				productInfo.Psn = TryReadValue(pelravik.ReadPSN, warning => productInfo.PsnWarning = warning, () => productInfo.WarningsCount += 1);
				productInfo.ProductCode = TryReadValue(pelravik.ReadProductCode, warning => productInfo.ProductCodeWarning = warning, () => productInfo.WarningsCount += 1);
				productInfo.BasicProductCode = TryReadValue(pelravik.ReadBasicProductCode, warning => productInfo.BasicProductCodeWarning = warning, () => productInfo.WarningsCount += 1);
				productInfo.ModuleCode = TryReadValue(pelravik.ReadModuleCode, warning => productInfo.ModuleCodeWarning = warning, () => productInfo.WarningsCount += 1);
				productInfo.HardwareVersion = TryReadValue(pelravik.ReadHWVersion, warning => productInfo.HardwareVersionWarning = warning, () => productInfo.WarningsCount += 1);
				productInfo.SoftwareVersion = TryReadValue(pelravik.ReadSwVersion, warning => productInfo.SoftwareVersionWarning = warning, () => productInfo.WarningsCount += 1);
				productInfo.SerialNumber = TryReadValue(pelravik.ReadSerialNumber, warning => productInfo.SerialNumberWarning = warning, () => productInfo.WarningsCount += 1);
				productInfo.PublicId = TryReadValue(pelravik.ReadPublicId, warning => productInfo.PublicIdWarning = warning, () => productInfo.WarningsCount += 1);

				var wlanMacAddresses = TryReadValue(pelravik.ReadWlanMacAddress, warning => productInfo.WlanMacWarning = warning, () => productInfo.WarningsCount += 1);
				// A failed WLAN MAC read returns null, which leaves the list empty, and the
				// presenter treats zero entries as a failure.
				if (wlanMacAddresses != null)
				{
					foreach (string mac in wlanMacAddresses)
					{
						productInfo.WlanMac.Add(mac);
					}
				}

				productInfo.BtId = TryReadValue(pelravik.ReadBtId, warning => productInfo.BtIdWarning = warning, () => productInfo.WarningsCount += 1);

				return productInfo;
			}
			finally
			{
				if (pelravik != null)
				{
					((IReleasable)pelravik).Release();
				}
			}
		}

		private delegate T ReadPelravikLabelValueOperation<T>(Nokia.Pelravik.Label.Label.IPelravikLabel pelravik);

		/// <summary>
		/// Clears the field's warning, then runs the read; only the three caught exception types
		/// become warnings, and any other exception propagates to the caller.
		/// </summary>
		private static T TryReadValue<T>(Func<T> readOperation, Action<string> warningSetter, Action warningCountIncrement)
		{
			try
			{
				warningSetter.Invoke(string.Empty);
				return readOperation.Invoke();
			}
			catch (TargetInvocationException exception)
			{
				GenerateError(warningSetter, warningCountIncrement, exception);
			}
			catch (JsonSerializationException exception)
			{
				GenerateError(warningSetter, warningCountIncrement, exception);
			}
			catch (InvalidResponseParametersException exception)
			{
				GenerateError(warningSetter, warningCountIncrement, exception);
			}

			// Reached only after a caught failure; default(T) is null for reference types, and the
			// presenter treats a null field as a failed read.
			return default(T);
		}

		/// <summary>
		/// Stores the inner exception's message as the warning, falling back to the outer message
		/// when there is no inner exception or its message is empty, then adds one to the warning
		/// count.
		/// </summary>
		private static void GenerateError(Action<string> warningSetter, Action warningCountIncrement, Exception exception)
		{
			string warning = string.Empty;
			if (exception.InnerException == null || string.IsNullOrEmpty(exception.InnerException.Message))
			{
				warning = exception.Message;
			}
			else
			{
				warning = exception.InnerException.Message;
			}

			warningSetter.Invoke(warning);
			warningCountIncrement.Invoke();
		}

		/// <summary>
		/// Writes the five editable fields in a fixed order: PSN, product code, basic product code,
		/// module code, hardware version. A failing write stops the sequence, leaving earlier
		/// writes in place, and its exception reaches the caller after the component is released.
		/// </summary>
		public void WriteProductInformation(ProductInfo productInfo)
		{
			var pelravik = componentsFactory.CreatePelravikLabelComponent(pelravikLabel.GetConnection());
			try
			{
				((IInitializable)pelravik).Initialize();

				WritePsn(pelravik, productInfo.Psn);
				WriteProductCode(pelravik, productInfo.ProductCode);
				WriteBasicProductCode(pelravik, productInfo.BasicProductCode);
				WriteModuleCode(pelravik, productInfo.ModuleCode);
				WriteHardwareVersion(pelravik, productInfo.HardwareVersion);
			}
			finally
			{
				if (pelravik != null)
				{
					((IReleasable)pelravik).Release();
				}
			}
		}

		private static void WriteProductCode(Nokia.Pelravik.Label.Label.IPelravikLabel pelravik, string value)
		{
			pelravik.WriteProductCode(value);
		}

		private static void WriteBasicProductCode(Nokia.Pelravik.Label.Label.IPelravikLabel pelravik, string value)
		{
			pelravik.WriteBasicProductCode(value);
		}

		private static void WriteHardwareVersion(Nokia.Pelravik.Label.Label.IPelravikLabel pelravik, string value)
		{
			pelravik.WriteHWVersion(value);
		}

		private static void WriteModuleCode(Nokia.Pelravik.Label.Label.IPelravikLabel pelravik, string value)
		{
			pelravik.WriteModuleCode(value);
		}

		private static void WritePsn(Nokia.Pelravik.Label.Label.IPelravikLabel pelravik, string value)
		{
			pelravik.WritePSN(value);
		}

		public void ValidateProductInfo(ProductInfo info)
		{
			ValidateValue(PelravikLabelProdDataEdit.Properties.Resources.Data_Psn, info.Psn);
			ValidateValue(PelravikLabelProdDataEdit.Properties.Resources.Data_ProductCode, info.ProductCode);
			ValidateValue(PelravikLabelProdDataEdit.Properties.Resources.Data_BasicProductCode, info.BasicProductCode);
			ValidateValue(PelravikLabelProdDataEdit.Properties.Resources.Data_ModuleCode, info.ModuleCode);
			ValidateValue(PelravikLabelProdDataEdit.Properties.Resources.Data_HardwareVersion, info.HardwareVersion);
		}

		/// <summary>
		/// Rejects any value containing a semicolon with an ArgumentException naming the field; the
		/// value must not be null, because Contains is called on it directly.
		/// </summary>
		private static void ValidateValue(string valueName, string value)
		{
			if (value.Contains(";"))
			{
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, PelravikLabelProdDataEdit.Properties.Resources.Warning_ValueContainsInvalidChars, valueName));
			}
		}

		private void HandleProductStateChanged(object sender, PelravikLabelStateChangedEventArgs productStateChangedEventArgs)
		{
			this.OnProductStateChanged(productStateChangedEventArgs);
		}

		private void OnProductStateChanged(PelravikLabelStateChangedEventArgs e)
		{
			var handler = this.ProductStateChanged;

			if (handler != null)
			{
				handler(this, e);
			}
		}

		public void SendReport(string action, ActionStatus status, string text)
		{
			var actionReport = new ActionReport(PelravikLabelProdDataEdit.Properties.Resources.Feature_DisplayName, action, status, text);

			this.actionReporting.Send(actionReport);
		}
	}
}
