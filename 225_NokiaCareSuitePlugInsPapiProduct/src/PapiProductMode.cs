namespace Nokia.CareSuite.ProductModeManagement
{
    public enum PapiProductMode
    {
        // Keep values sorted alphabetically by value name to make maintanence easier.
        Alarm,
        Charging,
        Discharging,
        IdWrite,
        Local,
        Normal,
        PowerOff,
        Reliability,
        RfInactive,
        SelftestFail,
        ServiceToneGenerator,
        SoftwareDownload,
        SoftwareReset,
        Test,
        Transition,
        Unknown,
        USBMODEMODEM,
        USBMODESWDETM,
        Warranty
    }
}
