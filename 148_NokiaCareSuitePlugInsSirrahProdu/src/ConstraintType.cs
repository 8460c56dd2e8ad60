namespace Nokia.CareSuite.PlugIns.SirrahProductModeConstraintExtension
{
    /// <summary>
    /// Defines how constrainted element will be interpreted.
    /// </summary>
    public enum ConstraintType
    {
        /// <summary>
        /// The constraint is unspecified. This is the case when the containing element is unspecified.
        /// </summary>
        Unspecified,

        /// <summary>
        /// The constraint allows only the listed product modes.
        /// </summary>
        Allow,

        /// <summary>
        /// The constraint denies all the listed product modes.
        /// </summary>
        Deny
    }
}
