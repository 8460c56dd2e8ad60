/*
 * Target modes for SwitchMode, each backed by a character code, e.g. FlashApp is 'F' (70).
 */
namespace Nokia.Pelravik.Uefi.FlashApp
{
	public enum PelravikFlashAppSystemModes
	{
		FlashApp = 'F',
		PhoneInfoApp = 'P',
		BootManager = 'B',
		MMOSMode = 'A',
		NormalMode = 'W',
		MassStorageMode = 'M',
		ResetDevice = 'R'
	}
}
