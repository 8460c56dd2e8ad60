/*
 * Two kinds of diagnostic message: plain information or an error.
 */
namespace Nokia.Pelravik.Uefi.FlashApp
{
	public enum DiagnosticMessageType
	{
		Information,
		Error
	}
}
