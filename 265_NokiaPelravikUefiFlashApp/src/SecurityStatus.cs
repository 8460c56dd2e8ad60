/*
 * Holds seven WindowsPhone8SecurityStatus values read from a device, one per security feature. The
 * setters are internal, so only this assembly fills them.
 */
namespace Nokia.Pelravik.Uefi.FlashApp
{
	using Nokia.WindowsPhone8.Definitions.Uefi;

	public class SecurityStatus
	{
		public WindowsPhone8SecurityStatus PlatformSecureBootStatus { get; internal set; }
		public WindowsPhone8SecurityStatus SecureFfuEfuseStatus { get; internal set; }
		public WindowsPhone8SecurityStatus DebugStatus { get; internal set; }
		public WindowsPhone8SecurityStatus RdcStatus { get; internal set; }
		public WindowsPhone8SecurityStatus AuthenticationStatus { get; internal set; }
		public WindowsPhone8SecurityStatus UefiSecureBootStatus { get; internal set; }
		public WindowsPhone8SecurityStatus ShkStatus { get; internal set; }
	}
}
