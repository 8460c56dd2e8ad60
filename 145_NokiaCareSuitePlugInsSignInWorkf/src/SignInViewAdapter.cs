/*
 * Puts a SignInView form behind an interface and a factory delegate, so the sign-in workflow can
 * work with any ISignInViewAdapter. Every member forwards to the one SignInView the adapter owns,
 * so Initialize, ShowDialog and FiReManagerConfiguration all act on the same form.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.PlugIns.SignIn;
using Nokia.CareSuite.Preferences;

#endregion

namespace Nokia.CareSuite.PlugIns.SignInWorkflow
{
	/// <summary>
	/// Returns an adapter on demand; code that holds this delegate never names the concrete class.
	/// </summary>
	internal delegate ISignInViewAdapter SignInViewProvider();

	internal interface ISignInViewAdapter : IDisposable
	{
		#region Methods

		void Initialize(IPreferences preferences, ISelectedProxy selectedProxy, IApplicationInfo applicationInfo);
		DialogResult ShowDialog();
		#endregion

		#region Properties

		FiReManagerConfiguration FiReManagerConfiguration { get; }
		#endregion
	}

	internal class SignInViewAdapter : ISignInViewAdapter
	{
		#region Fields

		/// <summary>
		/// Created with the adapter and released only by its Dispose.
		/// </summary>
		private readonly SignInView signInView = new SignInView();
		#endregion

		#region Properties

		public FiReManagerConfiguration FiReManagerConfiguration
		{
			// Read from the view on every access, so it gives whatever the form holds at that
			// moment, such as after ShowDialog returns.
			get { return signInView.FiReManagerConfiguration; }
		}
		#endregion

		#region Methods

		public void Initialize(IPreferences preferences, ISelectedProxy selectedProxy, IApplicationInfo applicationInfo)
		{
			signInView.Initialize(preferences, selectedProxy, applicationInfo);
		}

		public DialogResult ShowDialog()
		{
			return signInView.ShowDialog();
		}

		public void Dispose()
		{
			signInView.Dispose();
		}
		#endregion
	}
}
