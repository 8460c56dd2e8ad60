namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Status words of the test server's answers to a test sequence (BlockResponse.Status).
    /// </summary>
    public static class DeviceResponseStatuses
    {
        /// <summary>The sequence ran and its results are given.</summary>
        public const int Success = 0;

        /// <summary>The sequence was taken; its results come later (asynchronous handling).</summary>
        public const int Accepted = 95;
    }
}
