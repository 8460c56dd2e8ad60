using System;
using System.Runtime.Serialization;

namespace Nokia.Enterprise.Repository
{    
    /// <summary>
    /// Exception used when service is restricted because the service is unavailable for a
    /// maintenance break. This exception will be thrown by sync or async begin methods.
    /// Consumer is expected to retry the failed service at maintainanceEnd, which is expressed in UTC time.
    /// </summary>
    [Serializable]
    public class MaintenanceBreakException : Exception
    {
        private DateTime maintenanceStart;
        private DateTime maintenanceEnd;

        /// <summary>
        /// MaintenanceBreakException constructor
        /// </summary>        
        public MaintenanceBreakException()
        {
        }

        /// <summary>
        /// MaintenanceBreakException constructor
        /// </summary>        
        public MaintenanceBreakException(string message, DateTime startDateTime, DateTime endDateTime)
            : base(message)
        {
            this.maintenanceStart = startDateTime;
            this.maintenanceEnd = endDateTime;
        }

        /// <summary>
        /// MaintenanceBreakException constructor
        /// </summary>        
        public MaintenanceBreakException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// MaintenanceBreakException constructor
        /// </summary>        
        public MaintenanceBreakException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// MaintenanceBreakException constructor
        /// </summary>        
        protected MaintenanceBreakException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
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
        /// Start time for maintenance window in UTC.
        /// </summary>
        public DateTime MaintenanceStartUtc
        {
            get 
            {
                return this.maintenanceStart;
            }
        }

        /// <summary>
        /// When restricted service is available again UTC.
        /// To retry the web service after this time.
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
