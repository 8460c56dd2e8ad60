namespace Nokia.CareSuite.ProductAdaptation
{
	/// <summary>
	/// The state of test product connection.
	/// </summary>
	public sealed class ChiTestState
	{
		private readonly string connectionId;
		private readonly bool isProductConnected;
		private readonly bool isReady;

		/// <summary>
		/// Initializes a new instance of the <see cref="ChiTestState"/> class.
		/// </summary>
		/// <param name="connectionId">The connection identifier.</param>
		/// <param name="isProductConnected">if set to <c>true</c> a test product is connected.</param>
		/// <param name="isReady">if set to <c>true</c> a test product is ready for testing operations.</param>
		public ChiTestState(string connectionId, bool isProductConnected, bool isReady)
		{
			this.connectionId = connectionId;
			this.isProductConnected = isProductConnected;
			this.isReady = isReady;
		}

		/// <summary>
		/// Gets a value indicating whether a test product can be used for test operations.
		/// </summary>
		/// <value><c>true</c> if a test product is ready for testing operations; otherwise, <c>false</c>.</value>
		public bool IsReady
		{
			get
			{
				return this.isReady;
			}
		}

		/// <summary>
		/// Gets the current connection ID of the test IChiConnection object.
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
		/// Gets a value indicating whether a test product is connected to a COM port.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if test product is connected to the computer; otherwise, <c>false</c>.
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
