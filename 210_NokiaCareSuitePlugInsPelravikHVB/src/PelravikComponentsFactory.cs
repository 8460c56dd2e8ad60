using System;

namespace Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo
{
    /// <summary>
    /// Creates the NCSD product information component on the connection of a ready product.
    /// </summary>
    internal class PelravikComponentsFactory : IPelravikComponentsFactory
    {
        public bool TryCreateProductInformationComponent(Nokia.CareSuite.ProductAdaptation.IPelravikNcsd pelravikNcsd, out Nokia.Pelravik.Ncsd.IPelravikNcsd pelravikInformation)
        {
            if (pelravikNcsd == null)
            {
                throw new ArgumentNullException("pelravikNcsd");
            }

            if (!pelravikNcsd.IsProductConnected || !pelravikNcsd.IsReady)
            {
                pelravikInformation = null;
                return false;
            }

            pelravikInformation = Nokia.Pelravik.Ncsd.PelravikNcsd.CreateInstance(pelravikNcsd.GetConnection());
            return true;
        }
    }
}
