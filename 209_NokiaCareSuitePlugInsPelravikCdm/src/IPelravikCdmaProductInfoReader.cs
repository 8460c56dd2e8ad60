using System;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo
{
    /// <summary>
    /// Pelravik CDMA ProductInfo Reader Interface.
    /// </summary>
    internal interface IPelravikCdmaProductInfoReader
    {
        /// <summary>
        /// Event is raised when ReadCdmaProductInfo operation is completed.
        /// </summary>
        event EventHandler<ProductInfoEventArgs> ReadBasicInfoCompleted;

        /// <summary>
        /// Gets the read extended info completed.
        /// </summary>
        event EventHandler<ProductInfoEventArgs> ReadExtendedInfoCompleted;

        /// <summary>
        /// Gets the read life timer info completed.
        /// </summary>
        event EventHandler<ProductInfoEventArgs> ReadLifeTimerInfoCompleted;

        /// <summary>
        /// Gets the read test mode phone info completed.
        /// </summary>
        event EventHandler<ProductInfoEventArgs> ReadTestModePhoneInfoCompleted;

        /// <summary>
        /// Read basic info asynchronously.
        /// </summary>
        /// <param name="pelravikNcsd">The pelravik NCSD.</param>
        /// <param name="userState">Additional parameter.</param>
        void ReadBasicInfoAsync(IPelravikNcsd pelravikNcsd, object userState);

        /// <summary>
        /// Read Basic info asynchronously.
        /// </summary>
        /// <param name="pelravikLabel">The pelravik label.</param>
        /// <param name="userState">Additional parameter.</param>
        void ReadBasicInfoAsync(IPelravikLabel pelravikLabel, object userState);

        /// <summary>
        /// Read Extended info asynchronously.
        /// </summary>
        /// <param name="pelravikNcsd">The pelravik NCSD.</param>
        /// <param name="userState">Additional parameter.</param>
        void ReadExtendedInfoAsync(IPelravikNcsd pelravikNcsd, object userState);

        /// <summary>
        /// Read Extended info asynchronously.
        /// </summary>
        /// <param name="pelravikLabel">The pelravik label.</param>
        /// <param name="userState">Additional parameter.</param>
        void ReadExtendedInfoAsync(IPelravikLabel pelravikLabel, object userState);

        /// <summary>
        /// Read Life Timer info asynchronously.
        /// </summary>
        /// <param name="pelravikNcsd">The pelravik NCSD.</param>
        /// <param name="userState">Additional parameter.</param>
        void ReadLifeTimerInfoAsync(IPelravikNcsd pelravikNcsd, object userState);

        /// <summary>
        /// Read Life Timer info asynchronously.
        /// </summary>
        /// <param name="pelravikLabel">The pelravik label.</param>
        /// <param name="userState">Additional parameter.</param>
        void ReadLifeTimerInfoAsync(IPelravikLabel pelravikLabel, object userState);

        /// <summary>
        /// Read TestModePhone info asynchronously.
        /// </summary>
        /// <param name="pelravikNcsd">The pelravik NCSD.</param>
        /// <param name="userState">Additional parameter.</param>
        void ReadTestModePhoneInfoAsync(IPelravikNcsd pelravikNcsd, object userState);

        /// <summary>
        /// Reads the TestModePhone info asynchronously.
        /// </summary>
        /// <param name="pelravikLabel">The pelravik label.</param>
        /// <param name="userState">Additional parameter.</param>
        void ReadTestModePhoneInfoAsync(IPelravikLabel pelravikLabel, object userState);

        /// <summary>
        /// Read TestModePhone info asynchronously.
        /// </summary>
        /// <param name="chiTest">The CHI Test adapter.</param>
        /// <param name="userState">Additional parameter.</param>
        void ReadTestModePhoneInfoAsync(IChiTest chiTest, object userState);
    }
}
