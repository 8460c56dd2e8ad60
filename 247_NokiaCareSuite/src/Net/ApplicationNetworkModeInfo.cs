/*
 * Immutable pair of flags. Neither flag can change after construction, so a change of mode is
 * always expressed by creating a new instance instead of editing an existing one.
 */
namespace Nokia.CareSuite.Net
{
    /// <summary>
    /// Definition of the frontend network mode
    /// </summary>
    public sealed class ApplicationNetworkModeInfo
    {
        private readonly bool isOnlineMode;
        private readonly bool isNetworkAvailable;

        public ApplicationNetworkModeInfo(bool isOnlineMode, bool isNetworkAvailable)
        {
            this.isOnlineMode = isOnlineMode;
            this.isNetworkAvailable = isNetworkAvailable;
        }

        public bool IsOnlineMode
        {
            get
            {
                return this.isOnlineMode;
            }
        }

        public bool IsNetworkAvailable
        {
            get
            {
                return this.isNetworkAvailable;
            }
        }
    }
}
