namespace Nokia.Sirrah.Mode
{
    public enum ProductMode
    {
        Local,
        Normal
    }

    public interface ISirrahMode
    {
        void Initialize();

        void ModeChange(ProductMode targetMode);

        ProductMode ModeQuery();

        void PowerOff();

        void Restart();
    }
}
