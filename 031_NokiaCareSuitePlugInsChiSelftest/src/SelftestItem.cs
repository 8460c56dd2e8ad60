using System;
using System.Drawing;
using Nokia.Chi.Product.Selftest;

namespace Nokia.CareSuite.PlugIns.ChiSelftest
{
    public class SelftestItem
    {
        // These types are commonly used so it is not reasonable to create a CLS wrapper interface for them just for this case
        // These types exist on GUI side only, so they cannot damage the existing code bases.
        [CLSCompliant(false)]
        public SelftestDescription Description { get; set; }

        public Bitmap ResultIcon { get; set; }
        public int SelftestNumber { get; set; }
        public string SelftestName { get; set; }

        [CLSCompliant(false)]
        public ExtendedResultList ExtendedResult { get; set; }
    }
}
