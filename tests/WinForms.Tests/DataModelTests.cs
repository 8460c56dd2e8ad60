using Nokia.CareSuite.WinForms.Controls;
using Xunit;

namespace WinForms.Tests
{
    public class DataModelTests
    {
        [Fact]
        public void BooleanModelTakesItsValueAsText()
        {
            var model = new BooleanDataModel(false);

            model.Value = "True";

            Assert.Equal(true, model.Value);
        }
    }
}
