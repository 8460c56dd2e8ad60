using System.Drawing;
using Nokia.CareSuite.WinForms.Controls;
using Xunit;

namespace WinForms.Tests
{
    public class GradientPanelTests
    {
        [Fact]
        public void PaintHandlersDrawOverTheGradient()
        {
            var panel = new GradientPanel { Size = new Size(20, 20) };
            panel.Paint += (s, e) => e.Graphics.FillRectangle(Brushes.Red, 5, 5, 5, 5);

            using (var bitmap = new Bitmap(20, 20))
            {
                panel.DrawToBitmap(bitmap, new Rectangle(0, 0, 20, 20));

                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(7, 7).ToArgb());
            }
        }
    }
}
