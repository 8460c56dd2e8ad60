namespace Nokia.CareSuite.PlugIns.DeltaProductModeConstraintExtension
{
    /// <summary>
    /// Kind of a product mode constraint.
    /// </summary>
    public enum ConstraintType
    {
        /// <summary>
        /// Zero is the default, so an uninitialized value means no restriction.
        /// </summary>
        Unspecified = 0,
        Allow = 1,
        Deny = 2,
    }
}
