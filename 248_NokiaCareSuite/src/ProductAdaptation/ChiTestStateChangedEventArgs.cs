namespace Nokia.CareSuite.ProductAdaptation
{
	using System;

	/// <summary>
	/// Event data for test product state changed event.
	/// </summary>
	public class ChiTestStateChangedEventArgs : EventArgs
	{
		private readonly ChiTestState oldState;
		private readonly ChiTestState newState;

		/// <summary>
		/// Initializes a new instance of the <see cref="ChiTestStateChangedEventArgs" /> class.
		/// </summary>
		/// <param name="oldState">The old state of test product.</param>
		/// <param name="newState">The new state of test product.</param>
		public ChiTestStateChangedEventArgs(ChiTestState oldState, ChiTestState newState)
		{
			this.oldState = oldState;
			this.newState = newState;
		}

		/// <summary>
		/// Gets the new state of test product.
		/// </summary>
		public ChiTestState NewState
		{
			get
			{
				return this.newState;
			}
		}

		/// <summary>
		/// Gets the old state of test product.
		/// </summary>
		public ChiTestState OldState
		{
			get
			{
				return this.oldState;
			}
		}
	}
}
