/*
 * Provides the Windows Forms refurbish dialog, which builds its own model and presenter and
 * forwards load and cancel clicks to that presenter. Each method the presenter calls checks
 * InvokeRequired and, when needed, runs again through a synchronous Invoke on the UI thread, so
 * model events raised on other threads can update controls and show modal dialogs. The dialog's
 * error and cancel state are kept in public properties for the code that opened it.
 */
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiRefurbish.Properties;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.ProductApi.Product;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Dialogs;
using Nokia.CareSuite.UI.Controls.WarningDialog;

namespace Nokia.CareSuite.PlugIns.PapiRefurbish.RefurbishDialog
{
	public class RefurbishDialogView : WorkerDialog, IRefurbishDialogView
	{
		private readonly RefurbishDialogPresenter presenter;
		private IContainer components;
		private PlugInStatus status;
		private CareSuiteButton cancelButton;
		private CareSuiteButtonPanel careSuiteButtonPanel;

		/// <summary>
		/// The presenter subscribes to the model's events in its own constructor, so the model must
		/// not report anything before this line.
		/// </summary>
		public RefurbishDialogView(DataPackageInfo dataPackage, IProduct product, IFiReReporting fiReReporting, IDataPackageDownload dataPackageDownload, IRefurbishLoggerWrapper refurbishLoggerWrapper, IPreferences preferences)
		{
			InitializeComponent();
			var model = new RefurbishDialogModel(dataPackage, product, fiReReporting, dataPackageDownload, refurbishLoggerWrapper, preferences);
			presenter = new RefurbishDialogPresenter(this, model);
		}

		public Exception RefurbishError { get; set; }

		public bool Canceled { get; set; }

		DialogResult IRefurbishDialogView.ShowUserInteractionDialog(String message, String title, MessageBoxButtons buttons)
		{
			// Invoke blocks until the UI thread has shown the dialog and returns the user's answer
			// to the calling thread.
			if (InvokeRequired)
			{
				return (DialogResult)Invoke(new ShowUserInteractionDialogCallback(((IRefurbishDialogView)this).ShowUserInteractionDialog), new object[] { message, title, buttons });
			}
			using (var dialog = new WarningDialog(message, title, buttons, Resources.Feature_Icon))
			{
				return dialog.ShowDialog(this);
			}
		}

		void IRefurbishDialogView.SetProgress(int progressPercentage, string message, ProgressType progressType)
		{
			// ObjectDisposedException is ignored, so progress reported after the dialog has been
			// disposed does nothing.
			try
			{
				if (InvokeRequired)
				{
					Invoke(new SetProgressCallback(((IRefurbishDialogView)this).SetProgress), new object[] { progressPercentage, message, progressType });
					return;
				}
				status.ProgressBar.Value = progressPercentage;
				switch (progressType)
				{
					case ProgressType.Completed:
						status.ProgressBar.ProgressBarState = Nokia.CareSuite.UI.Controls.ProgressBarState.Completed;
						break;
					case ProgressType.Faulted:
						status.ProgressBar.ProgressBarState = Nokia.CareSuite.UI.Controls.ProgressBarState.Faulted;
						break;
					default:
						status.ProgressBar.ProgressBarState = Nokia.CareSuite.UI.Controls.ProgressBarState.Normal;
						break;
				}
				// A null or empty message leaves the previous progress text on screen and changes
				// only the value and state.
				if (!String.IsNullOrEmpty(message))
				{
					status.ProgressBar.Text = message;
				}
			}
			catch (ObjectDisposedException)
			{
			}
		}

		void IRefurbishDialogView.CloseRefurbishDialog()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(((IRefurbishDialogView)this).CloseRefurbishDialog));
				return;
			}
			CloseWorkerDialog();
		}

		public void ShowWarningDialog(string message)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => ShowWarningDialog(message)));
				return;
			}
			// Unlike the user interaction dialog, this one is shown without an owner and has only
			// an OK button.
			using (var dialog = new WarningDialog(message, MessageBoxButtons.OK))
			{
				dialog.ShowDialog();
			}
		}

		void IRefurbishDialogView.SetCancelButtonEnabled(bool enabled)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<Boolean>(((IRefurbishDialogView)this).SetCancelButtonEnabled), new object[] { enabled });
				return;
			}
			cancelButton.Enabled = enabled;
		}

		private void HandleRefurbishDialogViewLoad(object sender, System.EventArgs e)
		{
			presenter.HandleRefurbishDialogViewLoad();
		}

		private void HandleCancelButtonClick(object sender, System.EventArgs e)
		{
			presenter.HandleCancelButtonClick();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wires the form's Load event to the presenter, which starts the download, and the cancel
		/// button to the cancel confirmation.
		/// </summary>
		private void InitializeComponent() 
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RefurbishDialogView));
			this.status = new Nokia.CareSuite.UI.Controls.PlugInStatus();
			this.cancelButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
			this.careSuiteButtonPanel = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
			this.careSuiteButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// status
			// 
			this.status.AutoSize = true;
			this.status.Dock = System.Windows.Forms.DockStyle.Fill;
			this.status.Location = new System.Drawing.Point(0, 0);
			this.status.Name = "status";
			this.status.Padding = new System.Windows.Forms.Padding(10);
			this.status.Size = new System.Drawing.Size(394, 100);
			this.status.TabIndex = 1;
			// 
			// cancelButton
			// 
			this.cancelButton.BackColor = System.Drawing.Color.Transparent;
			this.cancelButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.cancelButton.Location = new System.Drawing.Point(290, 10);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(94, 35);
			this.cancelButton.TabIndex = 0;
			this.cancelButton.Text = "&Cancel";
			this.cancelButton.UseVisualStyleBackColor = false;
			this.cancelButton.Click += new System.EventHandler(this.HandleCancelButtonClick);
			// 
			// careSuiteButtonPanel
			// 
			this.careSuiteButtonPanel.Controls.Add(this.cancelButton);
			this.careSuiteButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 100);
			this.careSuiteButtonPanel.Name = "careSuiteButtonPanel";
			this.careSuiteButtonPanel.Padding = new System.Windows.Forms.Padding(10);
			this.careSuiteButtonPanel.Size = new System.Drawing.Size(394, 55);
			this.careSuiteButtonPanel.TabIndex = 3;
			// 
			// RefurbishDialogView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(394, 155);
			this.Controls.Add(this.status);
			this.Controls.Add(this.careSuiteButtonPanel);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "RefurbishDialogView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Refurbish";
			this.Load += new System.EventHandler(this.HandleRefurbishDialogViewLoad);
			this.careSuiteButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// These delegates let the interface methods be passed to Invoke with typed arguments.
		/// </summary>
		private delegate void SetProgressCallback(int progressPercentage, string message, ProgressType progressType);

		private delegate DialogResult ShowUserInteractionDialogCallback(string message, string title, MessageBoxButtons buttons);
	}
}
