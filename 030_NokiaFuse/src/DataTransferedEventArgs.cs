using System;

namespace Nokia.Fuse
{
	/// <summary>
	/// This class is used in event contents that are passed to clients that have registered for listening data transfer events.
	/// </summary>
	/// <remarks>This class extends EventArgs.
	/// </remarks> 
	public class DataTransferedEventArgs :EventArgs
	{
        /// <summary>
        /// Transferred data.
        /// </summary>
        private readonly byte[] data;

        /// <summary>
        /// Type of transferred data.
        /// </summary>
        private readonly DataType dataType;

        /// <summary>
        /// Count of transferred items..
        /// </summary>
        private readonly UInt32 itemsCount;

        /// <summary>
        /// Direction where data is transferred.
        /// </summary>
        private readonly DataDirection dataDirection;
		
		#region constructors
		/// <summary>
		/// Constructor for creating a DataTransferedEventArgs instance and setting the fields to the given values.
		/// This method is used internally only.
		/// </summary>
		/// <param name="data"> Transferred data.</param>
		/// <param name="itemsCount"> Count of transferred items.</param>
		/// <param name="dataType">Type transferred data.</param>
		/// <param name="dataDirection">Direction where data is transferred.</param>
		internal DataTransferedEventArgs( byte[] data, UInt32 itemsCount, DataType dataType, DataDirection dataDirection )
		{
			this.data = data;
			this.itemsCount = itemsCount;
			this.dataType = dataType;
			this.dataDirection = dataDirection;
		}
		#endregion constructors

		#region properties 

		/// <summary>
		/// Transferred data.
		/// </summary>
		/// <returns>Transferred data.</returns>
		public byte[] Data
		{
			get
			{
				// Return a copy of the data array.
				if (data == null)
				{
					return null;
				}
				
				byte[] copyArray = new byte[ data.Length ];
				data.CopyTo( copyArray, 0 );
				
				return copyArray;
			}
		}

		/// <summary>
		/// Count of transferred items.
		/// </summary>
		/// <returns>Count of transferred items.</returns>
		public UInt32 ItemsCount
		{
			get { return itemsCount; }
		}
		
		/// <summary>
		/// Direction where data is transferred.
		/// </summary>
		/// <returns>Data transmission direction</returns>
		public DataDirection DataDirection
		{
			get { return dataDirection; }
		}
		
		/// <summary>
		/// Type of transferred data.
		/// </summary>
		/// <returns>Type of transferred data</returns>
		public DataType DataType
		{
			get { return dataType; }
		}
		#endregion properties
	}
}
