namespace Nokia.Marvin
{
    /// <summary>
    /// An object that holds resources until it is released.
    /// </summary>
    public interface IReleasable
    {
        void Release();
    }
}
