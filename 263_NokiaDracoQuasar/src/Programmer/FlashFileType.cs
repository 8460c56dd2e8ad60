namespace Nokia.Draco.Quasar.Programmer
{
    /// <summary>
    /// Flash file types.
    /// </summary>
    public enum FlashFileType
    {
        /// <summary>
        /// MCU file.
        /// </summary>
        Mcu,
        
        /// <summary>
        /// Content file.
        /// </summary>
        Content,
        
        /// <summary>
        /// PPM file.
        /// </summary>
        Ppm,
        
        /// <summary>
        /// Erase file.
        /// </summary>
        Erase,

        /// <summary>
        /// CMT RAM algorithm
        /// </summary>
        CmtAlgorithm,

        /// <summary>
        /// Ape RAM algorithm
        /// </summary>
        ApeAlgorithm
    }
}
