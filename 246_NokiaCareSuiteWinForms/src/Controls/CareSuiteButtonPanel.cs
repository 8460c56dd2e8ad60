/*
 * A CareSuitePanel whose painting is handed to one shared renderer that every instance gets in its
 * constructor. The renderer fills the client area below the top pixel row with a vertical gradient
 * from near-white to light gray. It then draws a single 1 px top border line. Each override calls
 * the base renderer after its own drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// Interface Panel for CareSuite
    /// </summary>
    public class CareSuiteButtonPanel : CareSuitePanel
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of the CareSuiteButtonPanel object.
        /// </summary>
        public CareSuiteButtonPanel()
        {
            // Every panel shares the same renderer object, so the renderer holds no per-panel
            // state.
            Renderer = CareSuiteButtonPanelRenderer.Instance;
        }

        #endregion

        #region Custom Panel Renderer

        /// <summary>
        /// Singleton renderer, reached only through Instance.
        /// </summary>
        public sealed class CareSuiteButtonPanelRenderer : PanelRenderer
        {
            #region Singleton instance

            public static CareSuiteButtonPanelRenderer Instance
            {
                get { return instance; }
            }

            #endregion

            #region Color Constants

            private static readonly Color BackgroundGradientEnd = Color.FromArgb(231, 231, 231);
            private static readonly Color BackgroundGradientStart = Color.FromArgb(248, 248, 248);


            private static readonly Color BorderColor = Color.FromArgb(210, 210, 210);
            /// <summary>
            /// Declared after the colors. Static fields initialize in textual order, so the colors
            /// are set before the instance is created.
            /// </summary>
            private static readonly CareSuiteButtonPanelRenderer instance = new CareSuiteButtonPanelRenderer();

            #endregion

            #region PanelRenderer Overrides

            /// <summary>
            /// Renders the panel background gradient.
            /// </summary>
            /// <param name="args">PanelRenderEventArgs arguments.</param>
            protected override void OnRenderPanelBackground(PanelRenderEventArgs args)
            {
                Rectangle gradientRect = args.Panel.ClientRectangle;
                // Starts one row lower and is one row shorter, leaving the top row for the border
                // line.
                gradientRect.Location += new Size(0, 1);
                gradientRect.Size -= new Size(0, 1);

                // Any exception from the fill or base rendering is swallowed, for example when a
                // panel too short leaves a zero-height gradient rectangle, which
                // LinearGradientBrush rejects.
                try
                {
                    using (Brush LGBrush = new LinearGradientBrush(gradientRect, BackgroundGradientStart,
                                                                   BackgroundGradientEnd, LinearGradientMode.Vertical))
                    {
                        args.Graphics.FillRectangle(LGBrush, gradientRect);
                    }

                    base.OnRenderPanelBackground(args);
                }
                catch (Exception)
                {
                }
            }


            protected override void OnRenderPanelBorder(PanelRenderEventArgs args)
            {
                // Arguments go left, top, right, bottom, so only the top edge gets a 1 px solid
                // line.
                ControlPaint.DrawBorder(args.Graphics, args.Panel.ClientRectangle,
                                        Color.Transparent, 0, ButtonBorderStyle.None,
                                        BorderColor, 1, ButtonBorderStyle.Solid,
                                        Color.Transparent, 0, ButtonBorderStyle.None,
                                        Color.Transparent, 0, ButtonBorderStyle.None);
                base.OnRenderPanelBorder(args);
            }

            #endregion
        }

        #endregion
    }
}
