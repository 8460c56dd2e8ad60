using System;
using Nokia.CareSuite.Framework.Service;

namespace Nokia.CareSuite.Framework.Model
{
    /// <summary>
    /// This class provides functionality to catch unhandled exceptions from UI
    /// and process them properly.
    /// </summary>
    public abstract class ExceptionService : ServiceBase
    {
        /// <summary>
        /// This method is fired when any UI fires an unhandled exception.
        /// </summary>
        /// <param name="exceptionSource">Source of the exception.</param>
        /// <param name="exception">The caught exception.</param>
        public abstract void ReportException(string exceptionSource, Exception exception);
    }
}
