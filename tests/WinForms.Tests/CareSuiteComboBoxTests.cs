using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Controls;
using Xunit;

namespace WinForms.Tests
{
    public class CareSuiteComboBoxTests
    {
        [Fact]
        public void DescendingSortOrdersTheItemsByTheirText()
        {
            using (var comboBox = new CareSuiteComboBox())
            {
                comboBox.Items.Add(new CareSuiteComboBoxItem("A", 1));
                comboBox.Items.Add(new CareSuiteComboBoxItem("C", 3));
                comboBox.Items.Add(new CareSuiteComboBoxItem("B", 2));

                comboBox.Sort(SortOrder.Descending);

                Assert.Equal(new[] { "C", "B", "A" }, comboBox.Items.Cast<object>().Select(item => item.ToString()));
            }
        }
    }
}
