/*
 * Sends success and failure action reports for pattern tests through an IActionReporting sender.
 * Each report carries the display test name and the product type, which is read from the product
 * accessor at send time. Derived models call the pattern overloads after they try to start a test.
 * A success report is skipped when the same pattern Id was the last one reported, while failure
 * reports are always sent.
 */
namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    using System;
    using System.Globalization;

    using Nokia.CareSuite.Reporting.ActionReporting;

    internal abstract class ActionReportingModel
    {
        private readonly IProductAccessor productAccessor;
        private readonly IActionReporting reportSender;
        /// <summary>
        /// The last pattern that produced a success report. It is compared by Id only and kept for
        /// the life of the instance, and failures never change it.
        /// </summary>
        private Pattern lastPatternReported;

        protected ActionReportingModel(IProductAccessor productAccessor, IActionReporting reportSender)
        {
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

        protected void SendSuccessfulReport(Pattern pattern)
        {
            // Example: successes for Ids 3, 3, 4, 3 send three reports, because only a repeat of
            // the immediately preceding Id is skipped. The pattern is dereferenced without a null
            // check, so callers validate it first.
            if (this.lastPatternReported == null || this.lastPatternReported.Id != pattern.Id)
            {
                var text = string.Format(
                    CultureInfo.InvariantCulture,
                    Properties.Resources.DisplayTest_Actions_TestStarted,
                    Properties.Resources.DisplayTest_PatternTestName,
                    pattern.Name);

                this.SendSuccessfulReport(Properties.Resources.DisplayTest_PatternTestName, text);

                // Updated only after Send returns, so if sending throws, the same pattern is
                // reported again on the next success.
                this.lastPatternReported = pattern;
            }
        }

        protected void SendFailureReport(Pattern pattern, Exception exception)
        {
            var text = string.Format(
                CultureInfo.InvariantCulture,
                Properties.Resources.DisplayTest_Actions_TestFailed,
                Properties.Resources.DisplayTest_PatternTestName,
                pattern.Name);

            this.SendFailureReport(Properties.Resources.DisplayTest_PatternTestName, exception, text);
        }

        /// <summary>
        /// Both status variants build the same ActionReport shape with the same two null arguments.
        /// Only the status, the exception and the text differ.
        /// </summary>
        protected void SendFailureReport(string action, Exception exception, string text)
        {
            this.reportSender.Send(
                new ActionReport(
                    Properties.Resources.DisplayTest_DisplayName,
                    action,
                    ActionStatus.Failed,
                    null,
                    null,
                    this.productAccessor.ProductType,
                    exception,
                    text));
        }

        private void SendSuccessfulReport(string action, string text)
        {
            this.reportSender.Send(
                new ActionReport(
                    Properties.Resources.DisplayTest_DisplayName,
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
