namespace Nokia.Chi.Product.UserInterface
{
    /// <summary>
    /// Colour of one box of a display calibration picture.
    /// </summary>
    public struct BoxColorData
    {
        public byte Red;
        public byte Green;
        public byte Blue;
    }
}
