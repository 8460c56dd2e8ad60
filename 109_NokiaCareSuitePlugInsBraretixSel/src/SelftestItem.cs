/*
 * Holds one self-test's display data as settable properties with no logic: its description, result
 * icon, number, name and extended result list.
 */
using Nokia.Braretix.Product.Selftest;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.BraretixSelftest
{
    public class SelftestItem
    {
        public SelftestDescription Description { get; set; }
        public Bitmap ResultIcon { get; set; }
        public int SelftestNumber { get; set; }
        public string SelftestName { get; set; }
        public ExtendedResultList ExtendedResult { get; set; }
    }
}
