namespace Nokia.Marvin
{
    /// <summary>
    /// An object that must be initialized before use.
    /// </summary>
    public interface IInitializable
    {
        void Initialize();
    }
}
