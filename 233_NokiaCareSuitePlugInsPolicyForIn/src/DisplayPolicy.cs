using System.ComponentModel.Composition;
using Nokia.CareSuite.PlugIns.Policy;

namespace Nokia.CareSuite.PlugIns.PolicyForInternal
{
    [Export(typeof(IDisplayPolicy))]
    public sealed class DisplayPolicy : IDisplayPolicy
    {
        /// <summary>
        /// Check if product info control can show warning column.
        /// </summary>
        public bool CanProductInfoShowsWarningColumn()
        {
            return true;
        }
    }
}
