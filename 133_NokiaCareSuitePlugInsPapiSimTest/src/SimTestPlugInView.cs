using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiSimTest.Exceptions;

namespace Nokia.CareSuite.PlugIns.PapiSimTest
{
	/// <summary>
	/// IView interface of SIM test plugin
	/// </summary>
	public interface IPapiSimTestView : IWin32Window
	{
		/// <summary>
		/// Handles showing and hiding of the view.
		/// </summary>
		/// <param name="viewState">The view state</param>
		void SetViewState(ViewState viewState);

        /// <summary>
        /// Handles showing and hiding of the view.
        /// </summary>
        /// <param name="viewState">The view state</param>
        /// <param name="warningMessage">A warning message.</param>
		void SetViewState(ViewState viewState, string warningMessage);

		/// <summary>
		/// Show warning dialog.
		/// </summary>
		/// <param name="papiException">PapiException exception</param>
		void ShowWarningDialog(PapiException papiException);

        /// <summary>
        /// Set Status label
        /// </summary>
        /// <param name="slotNumber">The sim slot for which status to be set</param>
        /// <param name="readSimStatus">The status to be set</param>
        void SetLabel(int slotNumber, string readSimStatus);
	}

	/// <summary>
	/// ViewStates of SimTest plugin
	/// </summary>
	public enum ViewState
	{
		/// <summary>
		/// Plug-In is inactivated
		/// </summary>
		Inactivated,

        /// <summary>
        /// Blank state
        /// </summary>
		Blank,

		/// <summary>
		/// Normal view
		/// </summary>
		Normal,

		/// <summary>
		/// Warning will be shown
		/// </summary>
		Warning,

		/// <summary>
		/// Warning without properties
		/// </summary>
		WarningWithoutProperties
	}
}
