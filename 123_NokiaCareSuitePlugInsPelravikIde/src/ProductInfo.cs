/*
 * Plain holder for three identity strings, a warning text for each, and the number of failed
 * reads, which the constructor starts at zero.
 */
namespace Nokia.CareSuite.PlugIns.PelravikIdentityReader
{
    public class ProductInfo
    {
        public ProductInfo()
        {
            WarningsCount = 0; 
        }

        public string Psn { get; set; }

        public string HWId { get; set; }

        public string Imei { get; set; }

        public string PsnWarning { get; set; }

        public string HWIdWarning { get; set; }

        public string ImeiWarning { get; set; }

        public int WarningsCount { get; set; }
    }
}
