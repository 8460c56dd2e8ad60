using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Components
{
	/// <summary>
	/// A wrapper class for <see cref="IWin32Window"/> encapsulating the window handle
	/// and the object from where the handle was obtained.
	/// </summary>
	public sealed class WindowRef : IWin32Window
	{
		#region Fields

		private readonly IntPtr handle;
		private readonly IWin32Window window;

		#endregion	//	Fields



		#region Properties

		/// <summary>
		/// Gets the <see cref="IWin32Window"/> from where the window
		/// handle has been retrived.
		/// </summary>
		public IWin32Window Window
		{
			get
			{
				return window;
			}
		}






		/// <summary>
		/// Gets the window handle.
		/// </summary>
		public IntPtr Handle
		{
			get
			{
				return handle;
			}
		}

		#endregion	Properties








		#region Constructors

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="WindowRef"/> class from IntPtr.
		/// </summary>
		/// <param name="handle">
		/// The native window handle.
		/// </param>
		public WindowRef(IntPtr handle) : this(null, handle)
		{
		}


		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="WindowRef"/> class from IWin32Window.
		/// </summary>
		/// <param name="window">
		/// The window supplying the window handle.
		/// </param>
		public WindowRef(IWin32Window window) : this(window, GetHandle(window))
		{

		}

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="WindowRef"/> class.
		/// </summary>
		/// <param name="window">
		/// The window supplying the window handle.
		/// </param>
		/// <param name="handle">
		/// The native window handle.
		/// </param>
		public WindowRef(IWin32Window window, IntPtr handle)
		{
			this.window = window;
			this.handle = handle;
		}

		#endregion	//	Constructors








		#region Helper methods

		/// <summary>
		/// Gets the window handle.
		/// </summary>
		/// <param name="window">The window supplying the native window handle.</param>
		/// <returns>
		/// Either the valid window handle for a native window
		/// or an invalid window handle in case the window
		/// is <c>null</c>.
		/// </returns>
		private static IntPtr GetHandle(IWin32Window window)
		{
			if (window == null)
			{
				return IntPtr.Zero;
			}

			return window.Handle;
		}

		#endregion	//	Helper methods
	}
}
