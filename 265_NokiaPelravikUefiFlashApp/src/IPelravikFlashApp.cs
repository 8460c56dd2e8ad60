/*
 * Contract for driving the device-side flash application over a connection. It covers programming
 * images from one or many files or to an SD card, and reading identity, security and configuration
 * values. It also covers managing certificates, answering a challenge, and changing the boot flag
 * or system mode. Progress and diagnostic text reach callers through the two events, and the
 * initialize and release lifecycle comes from IInitializable and IReleasable.
 */
namespace Nokia.Pelravik.Uefi.FlashApp
{
	using System;
	using System.Collections.Generic;

	public interface IPelravikFlashApp : IInitializable, IReleasable
	{
		event EventHandler<ProgressionEventArgs> ProgressChanged;
		event EventHandler<DiagnosticMessageEventArgs> DiagnosticMessageReceived;

		void Program(List<String> flashFiles);

		/// <summary>
		/// Each option is a separate flag here, while the next overload takes all options as one
		/// preformatted string.
		/// </summary>
		void Program(string file, bool skipWrite, bool skipHash, bool skipIdCheck, bool skipSignatureCheck, bool verifyWrite, bool eraseUserArea);

		void Program(string file, string rawParameters);

		void ProgramSdCard(string file);

		void FactoryReset();

		void Reboot();

		SecurityStatus ReadSecurityStatus();

		int ReadSdCardSize();

		Nokia.WindowsPhone8.Definitions.Uefi.WindowsPhone8SecureFfuMode ReadSecureFfuMode();

		PlatformId ReadPlatformId();

		FlashAppInfo ReadFlashAppInfo();

		void WriteUefiBootFlag(Nokia.WindowsPhone8.Definitions.Uefi.WindowsPhone8UefiBootFlag flag);

		/// <summary>
		/// Takes a caller-supplied challenge, the asskMask and an ASIC index, and returns the
		/// response bytes.
		/// </summary>
		byte[] Challenge(byte[] terminalChallenge, byte[] asskMask, int asicIndex);

		byte[] ReadCertificate(Nokia.WindowsPhone8.Definitions.Uefi.WindowsPhone8UefiCertificateType certificatetype);

		void WriteCertificate(Nokia.WindowsPhone8.Definitions.Uefi.WindowsPhone8UefiCertificateType certificatetype, byte[] certificateData);

		void EraseCertificate(Nokia.WindowsPhone8.Definitions.Uefi.WindowsPhone8UefiCertificateType certificatetype);

		void DisableTimeouts();

		Nokia.WindowsPhone8.Definitions.Uefi.WindowsPhone8FinalConfigStatus ReadFinalConfigStatus();

		void ProgramMmosImage(string file);

		bool ReadMmosRamSupported();

		string ReadManufacturingState();

		byte[] ReadRkh();

		void SwitchMode(PelravikFlashAppSystemModes targetMode);
	}
}
