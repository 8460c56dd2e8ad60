using System;

namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Utils
{
    /// <summary>
    /// General Action
    /// </summary>
    internal delegate void Action();

    /// <summary>
    /// General Function
    /// </summary>
    /// <typeparam name="TResult">The result of the call.</typeparam>
    internal delegate TResult Func<TResult>();
}
