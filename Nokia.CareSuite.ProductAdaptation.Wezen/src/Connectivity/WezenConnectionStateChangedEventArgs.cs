namespace Nokia.CareSuite.Connectivity
{
	using System;

	/// <summary>
	/// EventArgs must be used when raising Wezen connection state changed event.
	/// </summary>
	public class WezenConnectionStateChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of <see cref="WezenConnectionStateChangedEventArgs"/> class.
		/// </summary>
		/// <param name="connectionId">Connection id of the product.</param>
		/// <param name="productConnected">True if product is connected, false otherwise.</param>
		public WezenConnectionStateChangedEventArgs(string connectionId, bool productConnected)
		{
			ConnectionId = connectionId;
			ProductConnected = productConnected;
		}

		/// <summary>
		/// Gets the connection id of the product.
		/// </summary>
		public string ConnectionId
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets if the product is connected, or not.
		/// </summary>
		public bool ProductConnected
		{
			get;
			private set;
		}
	}
}
