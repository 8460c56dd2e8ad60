namespace Nokia.CareSuite.ProductAdaptation
{
	using System;

	/// <summary>
	/// Event data for Wezen product state changed event.
	/// </summary>
	public class WezenStateChangedEventArgs : EventArgs
	{
		private readonly WezenState oldState;
		private readonly WezenState newState;

		/// <summary>
		/// Initializes a new instance of the <see cref="WezenStateChangedEventArgs" /> class.
		/// </summary>
		/// <param name="oldState">The old state of Wezen product.</param>
		/// <param name="newState">The new state of Wezen product.</param>
		public WezenStateChangedEventArgs(WezenState oldState, WezenState newState)
		{
			this.oldState = oldState;
			this.newState = newState;
		}

		/// <summary>
		/// Gets the new state of Wezen product.
		/// </summary>
		public WezenState NewState
		{
			get
			{
				return this.newState;
			}
		}

		/// <summary>
		/// Gets the old state of Wezen product.
		/// </summary>
		public WezenState OldState
		{
			get
			{
				return this.oldState;
			}
		}
	}
}
