/*
 * Base of the adapters that measure, arrange and paint the non-client area of a CareSuiteForm.
 * Each public method checks its arguments, calls the matching Core override and, for the Measure
 * methods, keeps the preferred size valid and within the available size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Forms
{
    public abstract class CareSuiteFormAdapter
    {
        protected abstract void ArrangeCaptionCore(CareSuiteFormArrangeCaptionEventArgs args);
        protected abstract Region GetWindowRegionCore(SizeF windowSize);
        protected abstract void MeasureCaptionCore(CareSuiteFormMeasureEventArgs args);
        protected abstract void MeasureFormBorderCore(CareSuiteFormMeasureEventArgs args);
        protected abstract void MeasureSizingGripCore(CareSuiteFormMeasureEventArgs args);
        protected abstract void RenderFormBorderBackgroundCore(CareSuiteFormRenderEventArgs args);
        protected abstract void RenderFormBorderCore(CareSuiteFormRenderEventArgs args);
        protected abstract void RenderCaptionBackgroundCore(CareSuiteFormRenderEventArgs args);
        protected abstract void RenderCaptionButtonCore(CareSuiteFormRenderCaptionButtonEventArgs args);
        protected abstract void RenderCaptionIconCore(CareSuiteFormRenderCaptionIconEventArgs args);
        protected abstract void RenderCaptionTextCore(CareSuiteFormRenderCaptionTextEventArgs args);

        /// <summary>Lets the form take the smallest size the system allows.</summary>
        protected virtual void MeasureMinimumFormSizeCore(CareSuiteFormMeasureEventArgs args)
        {
            args.PreferredSize = SystemInformation.MinimumWindowSize;
        }

        public void ArrangeCaption(CareSuiteFormArrangeCaptionEventArgs args)
        {
            ThrowIfNull(args);
            ArrangeCaptionCore(args);
        }

        public Region GetWindowRegion(SizeF windowSize)
        {
            return GetWindowRegionCore(windowSize);
        }

        public void MeasureCaption(CareSuiteFormMeasureEventArgs args)
        {
            ThrowIfNull(args);
            MeasureCaptionCore(args);
            VerifyThickness(args.PreferredSize.Height);
            args.PreferredSize = new SizeF(args.AvailableSize.Width, Math.Min(args.AvailableSize.Height, args.PreferredSize.Height));
        }

        public void MeasureFormBorder(CareSuiteFormMeasureEventArgs args)
        {
            ThrowIfNull(args);
            MeasureFormBorderCore(args);
            CoerceSize(args);
        }

        public void MeasureMinimumFormSize(CareSuiteFormMeasureEventArgs args)
        {
            ThrowIfNull(args);
            MeasureMinimumFormSizeCore(args);
            CoerceSize(args);
        }

        public void MeasureSizingGrip(CareSuiteFormMeasureEventArgs args)
        {
            ThrowIfNull(args);
            MeasureSizingGripCore(args);
            CoerceSize(args);
        }

        public void RenderCaptionBackground(CareSuiteFormRenderEventArgs args)
        {
            ThrowIfNull(args);
            RenderCaptionBackgroundCore(args);
        }

        public void RenderCaptionButton(CareSuiteFormRenderCaptionButtonEventArgs args)
        {
            ThrowIfNull(args);
            RenderCaptionButtonCore(args);
        }

        public void RenderCaptionIcon(CareSuiteFormRenderCaptionIconEventArgs args)
        {
            ThrowIfNull(args);
            RenderCaptionIconCore(args);
        }

        public void RenderCaptionText(CareSuiteFormRenderCaptionTextEventArgs args)
        {
            ThrowIfNull(args);
            RenderCaptionTextCore(args);
        }

        public void RenderFormBorder(CareSuiteFormRenderEventArgs args)
        {
            ThrowIfNull(args);
            RenderFormBorderCore(args);
        }

        public void RenderFormBorderBackground(CareSuiteFormRenderEventArgs args)
        {
            ThrowIfNull(args);
            RenderFormBorderBackgroundCore(args);
        }

        private static void ThrowIfNull(EventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }
        }

        private static void VerifyThickness(float thickness)
        {
            if (float.IsNaN(thickness) || float.IsInfinity(thickness) || thickness < 0.0f)
            {
                throw new ArgumentOutOfRangeException("thickness", "Invalid thickness.");
            }
        }

        private static void CoerceSize(CareSuiteFormMeasureEventArgs args)
        {
            VerifyThickness(args.PreferredSize.Width);
            VerifyThickness(args.PreferredSize.Height);
            args.PreferredSize = new SizeF(
                Math.Min(args.AvailableSize.Width, args.PreferredSize.Width),
                Math.Min(args.AvailableSize.Height, args.PreferredSize.Height));
        }
    }
}
