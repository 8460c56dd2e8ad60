/*
 * Stand-in for the BROM wrapper of the mixed-mode Nokia.Sirrah.Flash.Brom assembly, which drives
 * the MediaTek BROM download library over the phone's COM port, and for its download settings
 * handle. The file settings are checked and kept; every operation that needs the phone in boot ROM
 * or flash mode throws BromWrongModeException, as no such phone can be reached on this machine.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using Nokia.Sirrah.Diagnostics;

namespace Nokia.Sirrah.Flash.Brom
{
	/// <summary>
	///	 The download settings handle of the BROM library.
	/// </summary>
	internal class DownloadSettings
	{
	}

	/// <summary>
	///	 Flashes a Sirrah phone through its boot ROM.
	/// </summary>
	public class BromWrapper
	{
		private readonly int comPort;
		private string daFile;
		private string configFile;
		private string authFile;
		private ReadOnlyCollection<string> filesForDownload;

		public BromWrapper(int comPort)
		{
			this.comPort = comPort;
		}

		public event EventHandler<BromProgressEventArgs> BromProgress;

		public event EventHandler<BromSlaChallengeEventArgs> BromSlaInfo;

		public bool BromDllLoggingEnabled { get; set; }

		public string BromDllLoggingPath { get; set; }

		public string BromDllLoggingFileName { get; set; }

		public bool ConnectWithoutBattery { get; set; }

		public void Initialize()
		{
			Tracer<BromWrapper>.WriteInformation("BROM wrapper initialized for COM{0}.", comPort);
		}

		public void Uninitialize()
		{
			Tracer<BromWrapper>.WriteInformation("BROM wrapper uninitialized.");
		}

		public void SetDaFile(string path)
		{
			daFile = ExistingFile(path, "Download agent file");
		}

		public void SetConfigFile(string path)
		{
			configFile = ExistingFile(path, "Configuration file");
		}

		public void SetRootCertFile()
		{
			if (configFile == null) {
				throw BromExceptionFactory2.NewBromException("Configuration file is not set.", (BromException)null);
			}
		}

		public void SetAuthFile(string path)
		{
			authFile = ExistingFile(path, "Authentication file");
		}

		public void SelectFilesForDownload(ReadOnlyCollection<string> partitionNames)
		{
			filesForDownload = partitionNames;
		}

		public void SetSlaChallenge(byte[] slaChallenge)
		{
			if (slaChallenge == null) {
				throw new ArgumentNullException("slaChallenge");
			}
		}

		public byte[] ReadHrId()
		{
			throw WrongMode();
		}

		public void Program()
		{
			throw WrongMode();
		}

		public void BlowEFuses(ReadOnlyCollection<BromEfuseName> efuses)
		{
			throw WrongMode();
		}

		public void ConnectTotBootRomMode()
		{
			throw WrongMode();
		}

		public void ConnectToFlashMode()
		{
			throw WrongMode();
		}

		public void RestartDevice(BromRestartToMode mode)
		{
			throw WrongMode();
		}

		public void FormatDevice(BromFormat format)
		{
			throw WrongMode();
		}

		private static string ExistingFile(string path, string what)
		{
			if (!File.Exists(path)) {
				throw BromExceptionFactory2.NewBromException(what + " is missing: " + path, (BromException)null);
			}

			return path;
		}

		private BromWrongModeException WrongMode()
		{
			Tracer<BromWrapper>.WriteError("No device in boot ROM or flash mode on COM{0}.", comPort);
			return new BromWrongModeException();
		}
	}
}
