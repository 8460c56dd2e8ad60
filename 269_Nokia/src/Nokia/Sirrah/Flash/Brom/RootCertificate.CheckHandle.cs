/*
 * The rest of RootCertificate: the check, after a load or a sync with the download settings, that
 * the root certificate handle is still there.
 */
using Nokia.Sirrah.Diagnostics;

namespace Nokia.Sirrah.Flash.Brom
{
	internal partial class RootCertificate
	{
		/// <summary>
		///	 Throws when the root certificate handle has not been created.
		/// </summary>
		private unsafe void CheckHandle()
		{
			if (ROOTCERTHandle == null) {
				Tracer<RootCertificate>.WriteError("Root certificate handle was not created.");
				throw new System.InvalidOperationException("Root certificate handle must be created before this operation.");
			}
		}
	}
}
