namespace Nokia.CareSuite.Reporting.FiReReporting
{
    using System.Threading.Tasks;

    /// <summary>
    /// Sends the reports of service actions (product code change, recovery, refurbish ...) to FiRe.
    /// </summary>
    public interface IFiReReporting
    {
        /// <summary>
        /// Sends a report in the background.
        /// </summary>
        /// <param name="report">The report to send.</param>
        /// <returns>The task of the sending; it fails when the report could not be sent.</returns>
        Task SendAsync(FiReReport report);
    }
}
