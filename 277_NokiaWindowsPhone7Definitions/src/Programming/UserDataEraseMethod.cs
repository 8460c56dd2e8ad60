namespace Nokia.WindowsPhone7.Definitions.Programming
{
    /// <summary>
    /// Type of the user data erase operation:
    /// <ul>
    /// <li>0 - normal (fast) erase</li>
    /// <li>1 - secure erase</li>
    /// </ul>
    /// </summary>
    public enum UserDataEraseMethod
    {
        /// <summary>
        /// Normal (fast) erase method
        /// </summary>
        Normal = 0x00,

        /// <summary>
        /// Secure erase method
        /// </summary>
        Secure = 0x01
    }
}
