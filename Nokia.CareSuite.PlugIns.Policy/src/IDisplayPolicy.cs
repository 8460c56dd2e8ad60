/*
 * Decides what the product information view shows. PolicyForExternal and PolicyForInternal
 * implement it.
 */
namespace Nokia.CareSuite.PlugIns.Policy
{
    /// <summary>
    /// Policy for displaying product information.
    /// </summary>
    public interface IDisplayPolicy
    {
        /// <summary>
        /// Checks if the product info control can show the warning column.
        /// </summary>
        /// <returns><c>true</c> if the warning column is shown.</returns>
        bool CanProductInfoShowsWarningColumn();
    }
}
