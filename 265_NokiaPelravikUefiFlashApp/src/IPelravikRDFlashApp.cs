/*
 * Narrower flashing contract: program one file with a parameter object, reporting progress.
 */
namespace Nokia.Pelravik.Uefi.FlashApp
{
	using System;

	public interface IPelravikRDFlashApp :  IInitializable, IReleasable
	{
		event EventHandler<ProgressionEventArgs> ProgressChanged;

		void Program(string file, RDFlashAppProgramParams rdFlashAppProgramParams);
	}
}
