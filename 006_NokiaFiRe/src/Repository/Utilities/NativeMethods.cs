namespace Nokia.Fire.Repository.Utilities
{
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// NativeMethods class contains external methods.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// WINet function to read the given cookie.
        /// </summary>
        /// <param name="url">URL to read the cookie from.</param>
        /// <param name="name">Name of the cookie.</param>
        /// <param name="data">Buffer for the retrieved cookie data (value.)</param>
        /// <param name="data_size">Size of the buffer.</param>
        /// <returns>True on success, False on failure.</returns>
        [DllImport("wininet.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool InternetGetCookie(string url, string name, StringBuilder data, ref int data_size);

        /// <summary>
        /// WINet function to set the given cookie.
        /// </summary>
        /// <param name="url">URL to store the cookie at.</param>
        /// <param name="name">Name of the cookie.</param>
        /// <param name="data">Value of the cookie to set.</param>
        /// <returns>True on success, False on failure.</returns>
        [DllImport("wininet.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool InternetSetCookie(string url, string name, string data);

        /// <summary>
        /// WINet function to set the given cookie.
        /// </summary>
        /// <param name="url">URL to store the cookie at.</param>
        /// <param name="name">Name of the cookie.</param>
        /// <param name="data">Value of the cookie to set.</param>
        /// <returns>True on success, False on failure.</returns>
        [DllImport("wininet.dll", EntryPoint = "InternetSetCookie", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool InternetSetCookie0(string url, string name, uint data);
    }
}
