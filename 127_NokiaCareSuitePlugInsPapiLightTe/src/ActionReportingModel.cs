/*
 * Base class that turns light test outcomes into action reports, tags each one with the product
 * type from the product accessor, and passes it to the report sender. Subclasses call the
 * protected target-based methods, which build text from resource format strings and hand it to the
 * overloads that create each ActionReport. A success report is skipped when the target's name
 * matches the last one reported, but a failure report is always sent.
 */
using Nokia.CareSuite.Reporting.ActionReporting;
using System;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.PapiLightTest
{
    abstract class ActionReportingModel
    {
        private readonly IProductAccessor productAccessor;
        private readonly IActionReporting reportSender;

        /// <summary>
        /// Target of the most recent success report. It is null until the first report and is
        /// compared by Name to skip repeats.
        /// </summary>
        private LightTarget lastLightTargetReported;

        /// <summary>
        /// Both dependencies are required, and a null argument throws ArgumentNullException before
        /// any field is set.
        /// </summary>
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

        protected void SendSuccessfulReport(LightTarget lightTarget)
        {
            // A report is sent only when the target name changes: starting A, A, B, A sends three
            // reports, because the second A matches the stored name.
            if (lastLightTargetReported == null || lastLightTargetReported.Name != lightTarget.Name)
            {
                var fullReportText = string.Format(CultureInfo.InvariantCulture, Properties.Resources.DisplayTest_Actions_TestStarted,
                    Properties.Resources.DisplayTest_LightTestName, lightTarget.Name);

                SendSuccessfulReport(Properties.Resources.DisplayTest_LightTestName, fullReportText);
                // Set only after sending, so a Send that throws leaves the previous target stored
                // and the next call will try again.
                lastLightTargetReported = lightTarget;
            }
        }

        protected void SendFailureReport(LightTarget lightTarget, Exception exception)
        {
            var fullReportText = string.Format(CultureInfo.InvariantCulture, Properties.Resources.DisplayTest_Actions_TestFailed,
                Properties.Resources.DisplayTest_LightTestName, lightTarget.Name);

            SendFailureReport(Properties.Resources.DisplayTest_LightTestName, exception, fullReportText);
        }

        protected void SendFailureReport(string action, Exception exception, string text)
        {
            reportSender.Send(new ActionReport(Properties.Resources.DisplayTest_DisplayName, action, ActionStatus.Failed,
                connectionId: null,
                connectionName: null,
                text: text,
                exception: exception,
                productType: productAccessor.ProductType));
        }

        private void SendSuccessfulReport(string action, string text)
        {
            reportSender.Send(new ActionReport(Properties.Resources.DisplayTest_DisplayName, action, ActionStatus.Succeeded,
                connectionId: null,
                connectionName: null,
                exception: null,
                text: text,
                productType: productAccessor.ProductType));
        }
    }
}
