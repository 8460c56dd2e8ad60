namespace Nokia.CareSuite.Reporting.ActionReporting
{
    using System;

    /// <summary>
    /// Represents action report.
    /// </summary>
    public class ActionReport
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActionReport"/> class.
        /// </summary>
        /// <param name="feature">Feature which sent report.</param>
        /// <param name="action">Action that took place.</param>
        /// <param name="status">Status of the action.</param>
        /// <param name="connectionId">Connection ID with which action took place.</param>
        /// <param name="connectionName">Connection name with which action took place.</param>
        /// <param name="productType">Product type of the device on which action took place.</param>
        /// <param name="exception">Exception related to the action.</param>
        /// <param name="text">Information related to the action.</param>
        public ActionReport(string feature, string action, ActionStatus status, string connectionId, string connectionName, string productType, Exception exception, string text)
        {
            Feature = feature;
            Action = action;
            Status = status;
            ConnectionId = connectionId;
            ConnectionName = connectionName;
            ProductType = productType;
            Exception = exception;
            Text = text;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionReport"/> class.
        /// </summary>
        /// <param name="feature">Feature which sent report.</param>
        /// <param name="action">Action that took place.</param>
        /// <param name="status">Status of the action.</param>
        /// <param name="connectionId">Connection ID with which action took place.</param>
        /// <param name="connectionName">Connection name with which action took place.</param>
        /// <param name="productType">Product type of the device on which action took place.</param>
        /// <param name="text">Information related to the action.</param>
        public ActionReport(string feature, string action, ActionStatus status, string connectionId, string connectionName, string productType, string text)
            : this(feature, action, status, connectionId, connectionName, productType, null, text)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionReport"/> class.
        /// </summary>
        /// <param name="feature">Feature which sent report.</param>
        /// <param name="action">Action that took place.</param>
        /// <param name="status">Status of the action.</param>
        /// <param name="connectionId">Connection ID with which action took place.</param>
        /// <param name="connectionName">Connection name with which action took place.</param>
        /// <param name="exception">Exception related to the action.</param>
        /// <param name="text">Information related to the action.</param>
        public ActionReport(string feature, string action, ActionStatus status, string connectionId, string connectionName, Exception exception, string text)
            : this(feature, action, status, connectionId, connectionName, null, exception, text)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionReport"/> class.
        /// </summary>
        /// <param name="feature">Feature which sent report.</param>
        /// <param name="action">Action that took place.</param>
        /// <param name="status">Status of the action.</param>
        /// <param name="connectionId">Connection ID with which action took place.</param>
        /// <param name="connectionName">Connection name with which action took place.</param>
        /// <param name="text">Information related to the action.</param>
        public ActionReport(string feature, string action, ActionStatus status, string connectionId, string connectionName, string text)
            : this(feature, action, status, connectionId, connectionName, null, null, text)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionReport"/> class.
        /// </summary>
        /// <param name="feature">Feature which sent report.</param>
        /// <param name="action">Action that took place.</param>
        /// <param name="status">Status of the action.</param>
        /// <param name="exception">Exception related to the action.</param>
        /// <param name="text">Information related to the action.</param>
        public ActionReport(string feature, string action, ActionStatus status, Exception exception, string text)
            : this(feature, action, status, null, null, null, exception, text)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionReport"/> class.
        /// </summary>
        /// <param name="feature">Feature which sent report.</param>
        /// <param name="action">Action that took place.</param>
        /// <param name="status">Status of the action.</param>
        /// <param name="text">Information related to the action.</param>
        public ActionReport(string feature, string action, ActionStatus status, string text)
            : this(feature, action, status, null, text)
        {
        }

        /// <summary>
        /// Gets the feature which sent report.
        /// </summary>
        public string Feature { get; private set; }

        /// <summary>
        /// Gets the action that took place.
        /// </summary>
        public string Action { get; private set; }

        /// <summary>
        /// Gets the status of the action.
        /// </summary>
        public ActionStatus Status { get; private set; }

        /// <summary>
        /// Gets the connection ID with which action took place.
        /// </summary>
        public string ConnectionId { get; private set; }

        /// <summary>
        /// Gets the connection name with which action took place.
        /// </summary>
        public string ConnectionName { get; private set; }

        /// <summary>
        /// Gets product type of the action.
        /// </summary>
        public string ProductType { get; private set; }

        /// <summary>
        /// Gets the exceptions related to the action.
        /// </summary>
        public Exception Exception { get; private set; }

        /// <summary>
        /// Gets the text related to the action.
        /// </summary>
        public string Text { get; private set; }
    }
}
