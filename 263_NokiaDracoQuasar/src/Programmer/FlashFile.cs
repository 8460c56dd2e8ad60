namespace Nokia.Draco.Quasar.Programmer
{
    /// <summary>
    /// An image file of a variant package that is programmed to the phone.
    /// </summary>
    public class FlashFile
    {
    }
}
