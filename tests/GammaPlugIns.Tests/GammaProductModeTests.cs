using FuseLib;
using Nokia.CareSuite.PlugIns.GammaProductMode;
using Nokia.Gamma.ProductInformation;
using Xunit;

namespace GammaPlugIns.Tests
{
    public class GammaProductModeTests
    {
        [Fact]
        public void GammaPhoneGoesToFlashModeAndBackToNormal()
        {
            using (var phone = new ConnectedGammaPhone("gamma.productcode = 059W2Z6"))
            {
                var state = new GammaProductModeState(phone.GammaIsi);
                Assert.Equal("Normal", state.QueryCurrentMode());

                state.SetCurrentMode("Flash");

                Assert.Equal("Fastboot", GammaPhone.Mode);

                state.SetCurrentMode("Normal");

                Assert.Equal("Normal", GammaPhone.Mode);
                var information = new ProductInformation(phone.GammaIsi.GetIsiConnectivity());
                information.Initialize();
                Assert.Equal("059W2Z6", information.ReadProductCode());
            }
        }
    }
}
