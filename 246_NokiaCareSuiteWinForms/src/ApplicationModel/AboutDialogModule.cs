namespace Nokia.CareSuite.WinForms.ApplicationModel
{
	using System;
	using System.Drawing;
	using Nokia.CareSuite.Framework.ApplicationModel;
	using Nokia.CareSuite.Framework.ApplicationModel.Primitives;
	using Nokia.CareSuite.WinForms.Forms;

	public class AboutDialogModule : ApplicationModuleBase
	{
		/// <summary>
		/// Becomes true once Application_Loading has run, and from then on VerifyState rejects
		/// every setter.
		/// </summary>
		private bool aboutDialogInitialized;

		private string applicationName;
		/// <summary>
		/// A separate flag means an explicitly assigned null still counts as set and overrides the
		/// dialog's current value.
		/// </summary>
		private bool applicationNameSet;

		private string applicationVersion;
		private bool applicationVersionSet;

		private Bitmap backgroundBitmap;
		private bool backgroundBitmapSet;

		private string copyrightText;
		private bool copyrightTextSet;

		public string ApplicationName
		{
			get
			{
				// While unset, the getter reflects the static dialog value, so it can change if
				// AboutDialog is updated elsewhere.
				if (this.applicationNameSet == false)
				{
					return AboutDialog.ApplicationName;
				}
				else
				{
					return this.applicationName;
				}
			}

			protected internal set
			{
				// The check runs before anything is stored, so a rejected late assignment leaves
				// both the value and its flag unchanged.
				this.VerifyState();
				this.applicationNameSet = true;
				this.applicationName = value;
			}
		}

		public string ApplicationVersion
		{
			get
			{
				if (this.applicationVersionSet == false)
				{
					return AboutDialog.VersionInfo;
				}
				else
				{
					return this.applicationVersion;
				}
			}

			protected internal set
			{
				this.VerifyState();
				this.applicationVersionSet = true;
				this.applicationVersion = value;
			}
		}

		public Bitmap BackgroundBitmap
		{
			get
			{
				if (this.backgroundBitmapSet == false)
				{
					return AboutDialog.BackgroundBitmap;
				}
				else
				{
					return this.backgroundBitmap;
				}
			}

			protected internal set
			{
				this.VerifyState();
				this.backgroundBitmapSet = true;
				this.backgroundBitmap = value;
			}
		}

		public string CopyrightText
		{
			get
			{
				if (this.copyrightTextSet == false)
				{
					return AboutDialog.ShortCopyrightText;
				}
				else
				{
					return this.copyrightText;
				}
			}

			protected internal set
			{
				this.VerifyState();
				this.copyrightTextSet = true;
				this.copyrightText = value;
			}
		}

		public void Application_Loading(object sender, EventArgs args)
		{
			// This is set first, so any later setter call fails even though this handler only
			// copies values.
			this.aboutDialogInitialized = true;

			if (this.applicationNameSet == true)
			{
				AboutDialog.ApplicationName = this.applicationName;
			}

			if (this.applicationVersionSet == true)
			{
				AboutDialog.VersionInfo = this.applicationVersion;
			}

			if (this.copyrightTextSet == true)
			{
				AboutDialog.ShortCopyrightText = this.copyrightText;
			}

			if (this.backgroundBitmapSet == true)
			{
				AboutDialog.BackgroundBitmap = this.backgroundBitmap;
			}
		}

		/// <summary>
		/// Throws once loading has started, with the message formatted using this module's
		/// ToString.
		/// </summary>
		private void VerifyState()
		{
			if (this.aboutDialogInitialized == true)
			{
				throw new InvalidOperationException(
					string.Format(
						ApplicationModelResources.InvalidOperationException_Message_PropertiesOfAboutDialogModuleShouldBeChangeBeforeApplicationHasStartedLoading,
						this));
			}
		}
	}
}
