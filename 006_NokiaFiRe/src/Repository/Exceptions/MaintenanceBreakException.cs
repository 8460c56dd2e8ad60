namespace Nokia.FiRe.Repository.Exceptions
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Exception is thrown in case server is momentarily not available due to maintenance break. Contains start and end times of the maintenance if available.
	/// </summary>
	[Serializable]
	public class MaintenanceBreakException : Exception
	{
		DateTime maintenanceStart;
		DateTime maintenanceEnd;

		/// <summary>
		/// Initializes a new instance of the <see cref="MaintenanceBreakException"/> class.
		/// </summary>
		public MaintenanceBreakException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MaintenanceBreakException"/> class.
		/// </summary>
		/// <param name="message">
		/// The exception message.
		/// </param>
		/// <param name="startDateTime">
		/// The maintenance start date time in UTC.
		/// </param>
		/// <param name="endDateTime">
		/// The maintenance end date time in UTC.
		/// </param>
		public MaintenanceBreakException(String message, DateTime startDateTime, DateTime endDateTime)
			: base(message)
		{
			this.maintenanceStart = startDateTime;
			this.maintenanceEnd = endDateTime;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MaintenanceBreakException"/> class.
		/// </summary>
		/// <param name="message">
		/// The message.
		/// </param>
		public MaintenanceBreakException(String message)
			: base(message)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MaintenanceBreakException"/> class.
		/// </summary>
		/// <param name="message">
		/// The message.
		/// </param>
		/// <param name="inner">
		/// The inner exception.
		/// </param>
		public MaintenanceBreakException(String message, Exception inner) 
			: base(message, inner)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MaintenanceBreakException"/> class.
		/// </summary>
		protected MaintenanceBreakException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			this.maintenanceStart = info.GetDateTime("MaintenanceStart");
			this.maintenanceEnd = info.GetDateTime("MaintenanceEnd");
		}

		/// <summary>
		/// Sets the serialization info with the maintenance start and end times.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("MaintenanceStart", this.maintenanceStart);
			info.AddValue("MaintenanceEnd", this.maintenanceEnd);
		}

		/// <summary>
		/// Gets maintenance start time.
		/// </summary>
		public DateTime MaintenanceStartUtc
		{
			get
			{
				return this.maintenanceStart;
			}
		}

		/// <summary>
		/// Gets maintenance end time.
		/// </summary>
		public DateTime MaintenanceEndUtc
		{
			get
			{
				return this.maintenanceEnd;
			}
		}
	}
}
