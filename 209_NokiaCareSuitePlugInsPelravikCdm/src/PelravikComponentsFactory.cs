/*
 * Turns three kinds of product adapter into product-information components. Each overload follows
 * the same order: it throws on a null adapter, then returns false with a null out value unless the
 * adapter reports both connected and ready. Only when both hold does it pass the adapter's
 * connection to the matching component's static CreateInstance and return true. The overloads
 * share no state.
 */
using System;


namespace Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo
{
    using PelravikProductInformationNcsd = Nokia.Pelravik.Ncsd.PelravikNcsd;
    using PelravikProductInformationNcsdInterface = Nokia.Pelravik.Ncsd.IPelravikNcsd;
    using PelravikProductInformationLabel = Nokia.Pelravik.Label.Label.PelravikLabel;
    using PelravikProductInformationLabelInterface = Nokia.Pelravik.Label.Label.IPelravikLabel;
    using ChiProductProductInformation = Nokia.Chi.Product.Information.ChiInformation;
    using ChiProductProductInformationInterface = Nokia.Chi.Product.Information.IChiInformation;

    internal class PelravikComponentsFactory : IPelravikComponentsFactory
    {
        public bool TryCreateProductInformationComponent( Nokia.CareSuite.ProductAdaptation.IPelravikNcsd pelravikNcsd, out PelravikProductInformationNcsdInterface pelravikInformation )
        {
            if ( pelravikNcsd == null )
            {
                throw new ArgumentNullException( "pelravikNcsd" );
            }

            // Both flags must be true. If either is false, for example connected but not ready,
            // the method returns false instead of creating a component.
            if ( !pelravikNcsd.IsProductConnected || !pelravikNcsd.IsReady )
            {
                // An out parameter must be assigned on every return path, so callers get null
                // together with false.
                pelravikInformation = null;
                return false;
            }

            // The new component is built around the adapter's current connection, which
            // GetConnection supplies.
            pelravikInformation = PelravikProductInformationNcsd.CreateInstance( pelravikNcsd.GetConnection() );
            return true;
        }

        public bool TryCreateProductInformationComponent( Nokia.CareSuite.ProductAdaptation.IPelravikLabel pelravikLabel, out PelravikProductInformationLabelInterface pelravikInformation )
        {
            if ( pelravikLabel == null )
            {
                throw new ArgumentNullException( "pelravikLabel" );
            }

            if ( !pelravikLabel.IsProductConnected || !pelravikLabel.IsReady )
            {
                pelravikInformation = null;
                return false;
            }

            pelravikInformation = PelravikProductInformationLabel.CreateInstance( pelravikLabel.GetConnection() );
            return true;
        }

        public bool TryCreateProductInformationComponent( Nokia.CareSuite.ProductAdaptation.IChiTest chiTest, out ChiProductProductInformationInterface chiInformation )
        {
            if ( chiTest == null )
            {
                throw new ArgumentNullException( "chiTest" );
            }

            if ( !chiTest.IsProductConnected || !chiTest.IsReady )
            {
                chiInformation = null;
                return false;
            }

            // The connection is cast to IChiConnection. If the returned object is not of that
            // type, the cast throws InvalidCastException rather than returning false.
            chiInformation = ChiProductProductInformation.CreateInstance( (Nokia.Chi.Connectivity.IChiConnection)chiTest.GetConnection() );
            return true;
        }
    }
}
