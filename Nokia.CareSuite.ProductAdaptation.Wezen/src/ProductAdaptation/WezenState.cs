namespace Nokia.CareSuite.ProductAdaptation
{
	/// <summary>
	/// The state of Wezen product connection.
	/// </summary>
	public sealed class WezenState
	{
		private readonly string connectionId;
		private readonly bool isProductConnected;
		private readonly bool isReady;

		/// <summary>
		/// Initializes a new instance of the <see cref="WezenState"/> class.
		/// </summary>
		/// <param name="connectionId">The connection identifier.</param>
		/// <param name="isProductConnected">if set to <c>true</c> a Wezen product is connected.</param>
		/// <param name="isReady">if set to <c>true</c> a Wezen product is ready for operations.</param>
		public WezenState(string connectionId, bool isProductConnected, bool isReady)
		{
			this.connectionId = connectionId;
			this.isProductConnected = isProductConnected;
			this.isReady = isReady;
		}

		/// <summary>
		/// Gets a value indicating whether a Wezen product can be used for operations.
		/// </summary>
		/// <value><c>true</c> if a Wezen product is ready for operations; otherwise, <c>false</c>.</value>
		public bool IsReady
		{
			get
			{
				return this.isReady;
			}
		}

		/// <summary>
		/// Gets the current connection ID of the Wezen connection.
		/// </summary>
		/// <value>The connection ID.</value>
		public string ConnectionId
		{
			get
			{
				return this.connectionId;
			}
		}

		/// <summary>
		/// Gets a value indicating whether a Wezen product is connected to the computer.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if Wezen product is connected to the computer; otherwise, <c>false</c>.
		/// </value>
		public bool IsProductConnected
		{
			get
			{
				return this.isProductConnected;
			}
		}
	}
}
