/*
 * Values a product mode constraint can take; Unspecified restricts nothing.
 */
namespace Nokia.CareSuite.PlugIns.PelravikProductModeConstraintExtension
{
    public enum ConstraintType
    {
        Unspecified = 0,
        Allow = 1,
        Deny = 2,
    }
}
