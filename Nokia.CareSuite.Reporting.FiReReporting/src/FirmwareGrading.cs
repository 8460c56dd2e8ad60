namespace Nokia.CareSuite.Reporting.FiReReporting
{
    /// <summary>
    /// How the firmware of a phone changed in a service action (reported to FiRe as text).
    /// </summary>
    public enum FirmwareGrading
    {
        /// <summary>Not set.</summary>
        NotSet,

        /// <summary>Not known.</summary>
        Unknown,

        /// <summary>Undefined.</summary>
        Undefined,

        /// <summary>Not defined.</summary>
        NotDefined,

        /// <summary>Not applicable to the action.</summary>
        NotApplicable,

        /// <summary>Not specified.</summary>
        NotSpecified,

        /// <summary>The boot loader was flashed.</summary>
        Bootloader,

        /// <summary>A newer firmware was flashed.</summary>
        Upgrade,

        /// <summary>An older firmware was flashed.</summary>
        Downgrade,

        /// <summary>The same firmware version was flashed.</summary>
        SameVersion,

        /// <summary>The same firmware was flashed.</summary>
        SameFirmware,

        /// <summary>A firmware of another revision was flashed.</summary>
        Reversion,

        /// <summary>The firmware was reloaded.</summary>
        Reload,

        /// <summary>The phone was refurbished.</summary>
        Refurbish
    }
}
