namespace Nokia.CareSuite.MultiTools.Primitives
{
    public enum OperationType
    {
        Flashing,
        Downloading,

        // Names that the family libraries and the refurbish view use for the operations above.
        Flash = Flashing,
        Download = Downloading,
        Recovery = Downloading,
        FormatC = Flashing,
        Programm = Flashing,
        FormatDATA = Flashing
    }
}
