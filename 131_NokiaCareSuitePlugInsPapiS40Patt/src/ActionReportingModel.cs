namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest
{
    using System;
    using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Properties;
    using Nokia.CareSuite.Reporting.ActionReporting;

    /// <summary>
    /// Base class for an action reporting model.
    /// </summary>
    internal abstract class ActionReportingModel
    {
        /// <summary>
        /// The <see cref="IProductAccessor"/> instance.
        /// </summary>
        private readonly IProductAccessor productAccessor;

        /// <summary>
        /// The <see cref="IActionReporting"/> instance.
        /// </summary>
        private readonly IActionReporting reportSender;

        /// <summary>
        /// The last reported pattern entity.
        /// </summary>
        private Pattern lastPatternReported;

        /// <summary>
        /// Initializes a new instance of the ActionReportingModel class.
        /// </summary>
        /// <param name="productAccessor">
        /// The product accessor.
        /// </param>
        /// <param name="reportSender">
        /// The report sender.
        /// </param>
        protected ActionReportingModel(IProductAccessor productAccessor, IActionReporting reportSender)
        {
            // Both dependencies are checked before any field is set, so a half-built model never
            // exists; derived models rely on these being non-null.
            if (productAccessor == null)
            {
                throw new ArgumentNullException("productAccessor");
            }

            if (reportSender == null)
            {
                throw new ArgumentNullException("reportSender");
            }

            this.productAccessor = productAccessor;
            this.reportSender = reportSender;
        }

        /// <summary>
        /// Send a success report.
        /// </summary>
        /// <param name="pattern">
        /// The pattern to use for the report.
        /// </param>
        protected void SendSuccessfulReport(Pattern pattern)
        {
            // A report is only sent when the pattern differs by Id from the last one reported, so
            // applying the same pattern twice in a row yields one success report.
            if (this.lastPatternReported == null || this.lastPatternReported.Id != pattern.Id)
            {
                var text = string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    Resources.DisplayTest_Actions_TestStarted,
                    Resources.DisplayTest_PatternTestName,
                    pattern.Name);

                this.SendSuccessfulReport(Resources.DisplayTest_PatternTestName, text);
                // This is stored only after the send returns; if Send throws, the next success for
                // the same pattern is still reported.
                this.lastPatternReported = pattern;
            }
        }

        /// <summary>
        /// Send a failure report.
        /// </summary>
        /// <param name="pattern">
        /// The pattern to use for the report.
        /// </param>
        /// <param name="exception">
        /// The exception to use for the report.
        /// </param>
        protected void SendFailureReport(Pattern pattern, Exception exception)
        {
            // The pattern name goes into the failure text, so a null pattern fails here with a
            // NullReferenceException before anything is sent.
            var text = string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    Resources.DisplayTest_Actions_TestFailed,
                    Resources.DisplayTest_PatternTestName,
                    pattern.Name);

            this.SendFailureReport(Resources.DisplayTest_PatternTestName, exception, text);
        }

        /// <summary>
        /// Send a failure report.
        /// </summary>
        /// <param name="action">
        /// The action.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        /// <param name="text">
        /// The text to include in the report.
        /// </param>
        protected void SendFailureReport(string action, Exception exception, string text)
        {
            // Failure reports are never deduplicated and do not touch the last reported pattern,
            // so a later success for that same pattern may still be suppressed.
            this.reportSender.Send(
                new ActionReport(
                    Resources.DisplayTest_DisplayName,
                    action,
                    ActionStatus.Failed,
                    null,
                    null,
                    this.productAccessor.ProductType,
                    exception,
                    text));
        }

        /// <summary>
        /// Send an <see cref="ActionReport"/> indicating that an action was successful.
        /// </summary>
        /// <param name="action">
        /// Name of the action to include in the report.
        /// </param>
        /// <param name="text">
        /// The text to include in the report.
        /// </param>
        private void SendSuccessfulReport(string action, string text)
        {
            // ProductType is read at send time, so the report carries whatever product is attached
            // when it is sent.
            this.reportSender.Send(
                new ActionReport(
                    Resources.DisplayTest_DisplayName,
                    action,
                    ActionStatus.Succeeded,
                    null,
                    null,
                    this.productAccessor.ProductType,
                    null,
                    text));
        }
    }
}
