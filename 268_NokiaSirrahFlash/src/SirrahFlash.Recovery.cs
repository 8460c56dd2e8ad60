/*
 * The members of SirrahFlash that the recovery flow calls besides SirrahFlash.cs: the log file
 * name of the BROM DLL, an initializer that takes the product type and whether the host may switch
 * the device mode, and a format with a format mode.
 */
namespace Nokia.Sirrah.Flash
{
    public partial class SirrahFlash
    {
        /// <summary>
        /// Public BromDllLoggingFileName
        /// </summary>
        public string BromDllLoggingFileName
        {
            get
            {
                return this._bromWrapper.BromDllLoggingFileName;
            }
            set
            {
                this._bromWrapper.BromDllLoggingFileName = value;
            }
        }

        /// <summary>
        /// BROM protocol initializer for the given product type
        /// </summary>
        /// <param name="hostSwitchingAllowed">Whether the host may switch the device to the needed mode</param>
        /// <param name="productType">Product type to flash</param>
        public void Initialize(bool hostSwitchingAllowed, string productType)
        {
            this.Initialize();
        }

        /// <summary>
        /// Format device
        /// </summary>
        /// <param name="formatAction">format action</param>
        /// <param name="formatMode">format mode</param>
        public void Format(SirrahFlashFormat formatAction, SirrahFlashFormatMode formatMode)
        {
            this.Format(formatAction);
        }
    }
}
