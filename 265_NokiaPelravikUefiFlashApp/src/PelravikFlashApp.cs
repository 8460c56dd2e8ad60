/*
 * Stand-in for the UEFI flash app of a Pelravik phone (the phone's UEFI flashing application,
 * reached over the phone's connection). The phone can't be had here: the identity read (the
 * platform id) answers from the simulated phone of the run (FuseLib.StandInPhone; keys in
 * stubs/README.md); the other services are not simulated. It sits in this assembly because
 * IPelravikFlashApp and the code that traces under its name do.
 */
namespace Nokia.Pelravik.Uefi.FlashApp
{
	using System;
	using System.Collections.Generic;
	using FuseLib;
	using Nokia.Pelravik.Connectivity;

	/// <summary>
	/// Creates the UEFI flash app object over a Pelravik connection.
	/// </summary>
	public sealed class PelravikFlashApp : IPelravikFlashApp
	{
		private readonly IPelravikConnection pelravikConnection;
		private bool initialized;

		private PelravikFlashApp(IPelravikConnection pelravikConnection)
		{
			this.pelravikConnection = pelravikConnection;
		}

		public event EventHandler<ProgressionEventArgs> ProgressChanged;

		public event EventHandler<DiagnosticMessageEventArgs> DiagnosticMessageReceived;

		/// <summary>
		/// Creates the UEFI flash app object over the given connection.
		/// </summary>
		[CLSCompliant(false)]
		public static IPelravikFlashApp CreateInstance(IPelravikConnection pelravikConnection)
		{
			if (pelravikConnection == null) throw new ArgumentNullException("pelravikConnection");
			return new PelravikFlashApp(pelravikConnection);
		}

		public void Initialize()
		{
			this.initialized = true;
		}

		public void Release()
		{
			this.initialized = false;
		}

		public void Program(List<String> flashFiles)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Sends the FFU file to the phone's flash app, reporting the progress; the phone keeps the
		/// name of the file it was flashed with (pelravik.flashed) and then runs the software version
		/// that the data package's packing list beside the file names (software.version), if it names one.
		/// </summary>
		public void Program(string file, bool skipWrite, bool skipHash, bool skipIdCheck, bool skipSignatureCheck, bool verifyWrite, bool eraseUserArea)
		{
			this.CheckPhone();
			if (StandInPhone.Get("pelravik.uefiapp") != "FlashApp")
			{
				throw new InvalidOperationException("The flash app is not running.");
			}

			using (var stream = System.IO.File.OpenRead(file))
			{
				var buffer = new byte[64 * 1024];
				int total = (int)stream.Length, sent = 0, read;
				while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
				{
					sent += read;
					var handler = this.ProgressChanged;
					if (handler != null)
					{
						handler(this, new ProgressionEventArgs(total == 0 ? 100 : (int)(100L * sent / total), total, sent));
					}
				}
			}

			StandInPhone.Set("pelravik.flashed", System.IO.Path.GetFileName(file));
			foreach (var packingList in System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file)), "*.vpl"))
			{
				var document = new System.Xml.XmlDocument();
				document.Load(packingList);
				var version = document.SelectSingleNode("/VariantPackingList/Variant/VariantIdentification/SoftwareVersion");
				if (version != null)
				{
					StandInPhone.Set("software.version", version.InnerText.Trim());
				}
			}
		}

		public void Program(string file, string rawParameters)
		{
			throw new NotSupportedException();
		}

		public void ProgramSdCard(string file)
		{
			throw new NotSupportedException();
		}

		public void FactoryReset()
		{
			throw new NotSupportedException();
		}

		public void Reboot()
		{
			throw new NotSupportedException();
		}

		public SecurityStatus ReadSecurityStatus()
		{
			throw new NotSupportedException();
		}

		public int ReadSdCardSize()
		{
			this.CheckPhone();
			return int.Parse(StandInPhone.Get("pelravik.sdcard", "0"), System.Globalization.CultureInfo.InvariantCulture);
		}

		public Nokia.WindowsPhone8.Definitions.Uefi.WindowsPhone8SecureFfuMode ReadSecureFfuMode()
		{
			throw new NotSupportedException();
		}

		public PlatformId ReadPlatformId()
		{
			this.CheckPhone();
			var platformId = new PlatformId();
			platformId.SetPlatformId(StandInPhone.Get("pelravik.platformid"));
			return platformId;
		}

		public FlashAppInfo ReadFlashAppInfo()
		{
			throw new NotSupportedException();
		}

		public void WriteUefiBootFlag(Nokia.WindowsPhone8.Definitions.Uefi.WindowsPhone8UefiBootFlag flag)
		{
			throw new NotSupportedException();
		}

		public byte[] Challenge(byte[] terminalChallenge, byte[] asskMask, int asicIndex)
		{
			throw new NotSupportedException();
		}

		public byte[] ReadCertificate(Nokia.WindowsPhone8.Definitions.Uefi.WindowsPhone8UefiCertificateType certificatetype)
		{
			throw new NotSupportedException();
		}

		public void WriteCertificate(Nokia.WindowsPhone8.Definitions.Uefi.WindowsPhone8UefiCertificateType certificatetype, byte[] certificateData)
		{
			throw new NotSupportedException();
		}

		public void EraseCertificate(Nokia.WindowsPhone8.Definitions.Uefi.WindowsPhone8UefiCertificateType certificatetype)
		{
			throw new NotSupportedException();
		}

		public void DisableTimeouts()
		{
			throw new NotSupportedException();
		}

		public Nokia.WindowsPhone8.Definitions.Uefi.WindowsPhone8FinalConfigStatus ReadFinalConfigStatus()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Sends the MMOS (test mode) image to the phone's flash app, which starts it: the phone
		/// comes back on the USB in test mode (label and Chi test endpoints, interfaces 4 and 5).
		/// </summary>
		public void ProgramMmosImage(string file)
		{
			this.CheckPhone();
			if (StandInPhone.Get("pelravik.uefiapp") != "FlashApp")
			{
				throw new InvalidOperationException("The flash app is not running.");
			}

			if (!System.IO.File.Exists(file))
			{
				throw new System.IO.FileNotFoundException("No MMOS image.", file);
			}

			StandInPhone.Set("pelravik.uefiapp", "BootManager");
			DetectionClass.Restart("Chi", "0421 0660", "4", "5");
		}

		public bool ReadMmosRamSupported()
		{
			throw new NotSupportedException();
		}

		public string ReadManufacturingState()
		{
			throw new NotSupportedException();
		}

		public byte[] ReadRkh()
		{
			throw new NotSupportedException();
		}

		public void SwitchMode(PelravikFlashAppSystemModes targetMode)
		{
			throw new NotSupportedException();
		}

		private void CheckPhone()
		{
			if (!this.initialized) throw new InvalidOperationException("Not initialized.");
			if (!StandInPhone.IsConnected || string.IsNullOrEmpty(this.pelravikConnection.GetConnectionId()))
			{
				throw new InvalidOperationException("No phone connected.");
			}
		}
	}
}
