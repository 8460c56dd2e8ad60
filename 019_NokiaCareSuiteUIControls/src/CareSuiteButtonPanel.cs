/*
 * A panel that starts with one shared renderer. The renderer fills the client area below the top
 * row with a vertical gradient that goes from lighter to darker, then draws a single 1-pixel line
 * along the top edge. One instance serves every panel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public class CareSuiteButtonPanel : CareSuitePanel
    {
        public CareSuiteButtonPanel()
        {
            Renderer = CareSuiteButtonPanelRenderer.Instance;
        }

        public sealed class CareSuiteButtonPanelRenderer : PanelRenderer
        {
            private static readonly Color BackgroundGradientEnd = Color.FromArgb(231, 231, 231);
            private static readonly Color BackgroundGradientStart = Color.FromArgb(248, 248, 248);
            private static readonly Color BorderColor = Color.FromArgb(210, 210, 210);

            private static readonly CareSuiteButtonPanelRenderer instance = new CareSuiteButtonPanelRenderer();

            public static CareSuiteButtonPanelRenderer Instance
            {
                get { return instance; }
            }

            protected override void OnRenderPanelBackground(PanelRenderEventArgs args)
            {
                var rectangle = args.Panel.ClientRectangle;

                // An empty client area is skipped, because a gradient brush cannot be built from a
                // zero-size rectangle; the events are not raised in that case either.
                if (rectangle.Width > 0 && rectangle.Height > 0)
                {
                    // Shifts the fill down one pixel and shortens it by one, leaving the top row
                    // for the border; a 200 by 40 client area is filled at y 1 as 200 by 39.
                    var offset = new Size(0, 1);

                    rectangle.Location += offset;
                    rectangle.Size -= offset;

                    if (rectangle.Height > 0)
                    {
                        using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rectangle, BackgroundGradientStart, BackgroundGradientEnd, System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                        {
                            args.Graphics.FillRectangle(brush, rectangle); 
                        }
                    }
                    
                    base.OnRenderPanelBackground(args);
                }
            }            

            protected override void OnRenderPanelBorder(PanelRenderEventArgs args)
            {
                // Only the top side gets a colour, width 1 and a solid style; left, right and
                // bottom have width 0 and no style.
                ControlPaint.DrawBorder(
                    args.Graphics, args.Panel.ClientRectangle, 
                    Color.Transparent, 0, ButtonBorderStyle.None,
                    BorderColor, 1, ButtonBorderStyle.Solid,
                    Color.Transparent, 0, ButtonBorderStyle.None,
                    Color.Transparent, 0, ButtonBorderStyle.None);

                base.OnRenderPanelBorder(args);
            }
        }
    }
}
