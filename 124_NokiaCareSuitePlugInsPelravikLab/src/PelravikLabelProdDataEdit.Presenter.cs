/*
 * Connects the product-data editing view to its model, handling button clicks and connection-state
 * events and keeping the view enabled only while the product is usable. A read fills every view
 * field with either the value read or its warning, flags failed fields and reports success or
 * partial success. A write takes the five editable fields from the view, validates them, asks the
 * user to confirm, then writes and reports. Each failure path sends a failed action report, shows
 * the error message and marks the result as failed.
 */
using System;
using System.Globalization;
using System.Text;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit
{
	public class PelravikLabelProdDataEditPresenter : IActivatable
	{
		private readonly IPelravikLabelProdDataEditView view;
		private readonly IPelravikLabelProdDataEditModel model;

		public PelravikLabelProdDataEditPresenter(IPelravikLabelProdDataEditView view, IPelravikLabelProdDataEditModel model)
		{
			this.view = view;
			this.model = model;
			// Subscribed in the constructor rather than in Activate, so the initial state that the
			// model's Activate replays already reaches this presenter.
			this.model.ProductStateChanged += this.HandleProductStateChanged;
		}

		public void Activate()
		{
			model.Activate();
		}

		public void Deactivate()
		{
			model.Deactivate();
		}

		public void HandleReadButtonClick()
		{
			try
			{
				// The thrown exception is caught below and shown like any other failure; the write
				// handler uses the same guard.
				if (!model.IsReady)
				{
					throw new InvalidOperationException(Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit.Properties.Resources.Warning_ProdDataEditNotUsable);
				}

				ProductInfo info = model.ReadProductInformation();

				// Shows the value, or its warning text when the read returned null; the second
				// argument flags the field as failed.
				view.SetPsn(info.Psn ?? info.PsnWarning, info.Psn == null);
				view.SetProductCode(info.ProductCode ?? info.ProductCodeWarning, info.ProductCode == null);
				view.SetBasicProductCode(info.BasicProductCode ?? info.BasicProductCodeWarning, info.BasicProductCode == null);
				view.SetModuleCode(info.ModuleCode ?? info.ModuleCodeWarning, info.ModuleCode == null);
				view.SetHardwareVersion(info.HardwareVersion ?? info.HardwareVersionWarning, info.HardwareVersion == null);
				view.SetSoftwareVersion(info.SoftwareVersion ?? info.SoftwareVersionWarning, info.SoftwareVersion == null);
				view.SetSerialNumber(info.SerialNumber ?? info.SerialNumberWarning, info.SerialNumber == null);
				view.SetPublicId(info.PublicId ?? info.PublicIdWarning, info.PublicId == null);
				view.SetBtId(info.BtId ?? info.BtIdWarning, info.BtId == null);

				// WLAN MAC is a list, so failure is signalled by an empty list rather than null; a
				// successful read that returns no addresses is flagged as well.
				view.SetWlanMac(info.WlanMac, info.WlanMacWarning, info.WlanMac.Count == 0);

				// The action is reported as succeeded even when some fields failed; the partial
				// outcome shows only in the view.
				model.SendReport(Properties.Resources.Action_ReadProductData, ActionStatus.Succeeded, Properties.Resources.Action_ReadProductDataSuccessful);

				if(info.WarningsCount > 0)
				{
					// For example, three failed fields give WarningsCount 3, which is formatted
					// into the partial-success text and shown as a non-success result.
					view.ShowResult(false, string.Format(CultureInfo.InvariantCulture, Properties.Resources.ReadProductDataPartialSuccess, info.WarningsCount));
				}
				else
				{
					view.ShowResult(true, Properties.Resources.Action_ReadProductDataSuccessful);
				}
			}
			catch (InvalidOperationException exception)
			{
				// Only InvalidOperationException is handled here; other exception types from
				// reading propagate out of the handler.
				model.SendReport(Properties.Resources.Action_ReadProductData, ActionStatus.Failed, Properties.Resources.Action_ReadProductDataFailure);

				view.ShowWarning(exception.Message);
				view.ShowResult(false, Properties.Resources.Action_ReadProductDataFailure);
			}
		}

		public void HandleWriteButtonClick()
		{
			try
			{
				if (!model.IsReady)
				{
					throw new InvalidOperationException(Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit.Properties.Resources.Warning_ProdDataEditNotUsable);
				}

				// Only the five editable fields are taken from the view; the read-only fields are
				// not written.
				var info = new ProductInfo
				{
					Psn = view.Psn,
					ProductCode = view.ProductCode,
					BasicProductCode = view.BasicProductCode,
					ModuleCode = view.ModuleCode,
					HardwareVersion = view.HardwareVersion
				};

				// Throws ArgumentException for a semicolon before the dialog appears, so nothing
				// is written.
				model.ValidateProductInfo(info);

				var message = new StringBuilder();
				message.Append("Following data will be written into the phone:\n\n");
				message.Append(string.Format(CultureInfo.InvariantCulture, "{0}: {1}\n", Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit.Properties.Resources.Data_Psn, info.Psn));
				message.Append(string.Format(CultureInfo.InvariantCulture, "{0}: {1}\n", Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit.Properties.Resources.Data_ProductCode, info.ProductCode));
				message.Append(string.Format(CultureInfo.InvariantCulture, "{0}: {1}\n", Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit.Properties.Resources.Data_BasicProductCode, info.BasicProductCode));
				message.Append(string.Format(CultureInfo.InvariantCulture, "{0}: {1}\n", Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit.Properties.Resources.Data_ModuleCode, info.ModuleCode));
				message.Append(string.Format(CultureInfo.InvariantCulture, "{0}: {1}\n", Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit.Properties.Resources.Data_HardwareVersion, info.HardwareVersion));
				message.Append("\nAre you sure?");

				if (view.ShowInteractionDialog("Write confirmation", message.ToString(), MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// Old error markers are cleared only once the user confirms.
					view.ClearErrorMessages();

					model.WriteProductInformation(info);
					model.SendReport(Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit.Properties.Resources.Action_WriteProductData, ActionStatus.Succeeded, Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit.Properties.Resources.Action_WriteProductDataSuccessful);

					view.ShowResult(true, Properties.Resources.Action_WriteProductDataSuccessful);
				}
				else
				{
					// Declining hides any earlier result and sends no report.
					view.HideResult();
				}
			}
			catch (System.Reflection.TargetInvocationException exception)
			{
				// Shows the inner exception's message when there is one with text, otherwise the
				// exception's own message.
				string errorMessage = string.Empty;
				if (exception.InnerException == null || string.IsNullOrEmpty(exception.InnerException.Message))
				{
					errorMessage = exception.Message;
				}
				else
				{
					errorMessage = exception.InnerException.Message;
				}

				model.SendReport(Properties.Resources.Action_WriteProductData, ActionStatus.Failed, Properties.Resources.Action_WriteProductDataFailure);
				view.ShowWarning(errorMessage);
				view.ShowResult(false, Properties.Resources.Action_WriteProductDataFailure);
			}
			catch (InvalidOperationException exception)
			{
				model.SendReport(Properties.Resources.Action_WriteProductData, ActionStatus.Failed, Properties.Resources.Action_WriteProductDataFailure);
				view.ShowWarning(exception.Message);
				view.ShowResult(false, Properties.Resources.Action_WriteProductDataFailure);
			}
			catch (ArgumentException exception)
			{
				// Raised by validation when a value contains a semicolon, in which case nothing
				// has been written.
				model.SendReport(Properties.Resources.Action_WriteProductData, ActionStatus.Failed, Properties.Resources.Action_WriteProductDataFailure);
				view.ShowWarning(exception.Message);
				view.ShowResult(false, Properties.Resources.Action_WriteProductDataFailure);
			}
		}

		private void HandleProductStateChanged(object sender, PelravikLabelStateChangedEventArgs productStateChangedEventArgs)
		{
			// Each state change wipes the displayed values and the result, so values read earlier
			// are not left on screen after a change.
			this.ClearUI();

			// Enables the view only when the product is connected, ready and has a non-empty
			// connection id, the same conditions as the model's IsReady.
			if (productStateChangedEventArgs.NewState.IsProductConnected &&
				productStateChangedEventArgs.NewState.IsReady &&
				productStateChangedEventArgs.NewState.ConnectionId.Length > 0)
			{
				this.view.Enable();
			}
			else
			{
				this.view.Disable();
			}
		}

		private void ClearUI()
		{
			view.SetPsn(string.Empty, false);
			view.SetProductCode(string.Empty, false);
			view.SetBasicProductCode(string.Empty, false);
			view.SetModuleCode(string.Empty, false);
			view.SetHardwareVersion(string.Empty, false);
			view.SetSoftwareVersion(string.Empty, false);
			view.SetSerialNumber(string.Empty, false);
			view.SetPublicId(string.Empty, false);
			// The WLAN list is cleared by passing null with an empty warning.
			view.SetWlanMac(null, string.Empty, false);
			view.SetBtId(string.Empty, false);

			view.HideResult();
		}
	}
}
