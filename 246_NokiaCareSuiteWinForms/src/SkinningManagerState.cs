using System.Windows.Forms;
using System.Drawing.Imaging;
using System.ComponentModel.Design;
namespace Nokia.CareSuite.WinForms
{
	/// <summary>
	/// Represents the state of the skinning manager.
	/// </summary>
	public enum SkinningManagerState
	{
		#region Public members
		/// <summary>
		/// The skinning manager is not initialized.
		/// </summary>
		NotInitialized = 0,
		/// <summary>
		/// The skinning manager initialization is done but the skin is not loaded.
		/// </summary>
		InitializationDoneSkinNotLoaded,
		/// <summary>
		/// The skinning manager is initialized and the skin is loaded.
		/// </summary>
		Initialized,
		/// <summary>
		/// The skinning manager has experienced a malfunction and is possible that some 
		/// components to not be skinned correctly.
		/// </summary>
		Malfunction,
		#endregion
	}
}
