namespace Nokia.Wezen.Programming.ImageHandling
{
	/// <summary>
	/// Structure to send data to ESCO archive with callback delegate
	/// </summary>
	public class EscoCallbackData
	{
		public EscoCallbackData(ReaderCallback callback, ulong imageOffset, ulong imageCapacity, object state)
		{
			Callback = callback;
			ImageOffset = imageOffset;
			ImageCapacity = imageCapacity;
			State = state;
		}

		public EscoCallbackData(ReaderCallback callback, ulong imageOffset, object state)
		{
			Callback = callback;
			ImageOffset = imageOffset;
			ImageCapacity = (ulong)1<<40;
			State = state;
		}

		public ReaderCallback Callback { get; private set; }

		/// <summary>
		/// Image offset in zip file
		/// </summary>
		public ulong ImageOffset { get; private set; }

		/// <summary>
		/// Image end offset in zip file
		/// </summary>
		public ulong ImageEndOffset
		{
			get
			{
				return ImageOffset + ImageCapacity - 1;
			}
		}

		/// <summary>
		/// Capacity of image area in zip file
		/// </summary>
		public ulong ImageCapacity { get; private set; }

		/// <summary>
		/// Helper position in zip file
		/// </summary>
		public ulong CurrentPosition { get; private set; }

		/// <summary>
		/// State of CallBack handler
		/// </summary>
		public object State { get; private set; }

		public bool Done { get; set; }

		/// <summary>
		/// Helper
		/// </summary>
		public void MovePosition(ulong offset)
		{
			CurrentPosition += offset;
		}
	}
}
