using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Nokia.CareSuite.UI.Controls
{
    public abstract class CareSuiteFormAdapter
    {
        protected abstract void ArrangeCaptionCore(CareSuiteFormArrangeCaptionEventArgs args);

        protected abstract System.Drawing.Region GetWindowRegionCore(System.Drawing.SizeF windowSize);

        protected abstract void MeasureCaptionCore(CareSuiteFormMeasureEventArgs args);

        protected abstract void MeasureFormBorderCore(CareSuiteFormMeasureEventArgs args);

        /// <summary>
        /// Coordinating method. Calls <see cref="ArrangeCaptionCore" /> to invoke the core logic.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public void ArrangeCaption(CareSuiteFormArrangeCaptionEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }
            this.ArrangeCaptionCore(args);
        }

        /// <summary>
        /// Coordinating method. Calls <see cref="MeasureSizingGripCore" />
        /// to invoke the core logic but also performs common additional validation
        /// logic suitable for all cores such as coercing to available size.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public void MeasureSizingGrip(CareSuiteFormMeasureEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }
            this.MeasureSizingGripCore(args);
            CareSuiteFormAdapter.SizeUtility.VerifySize(args.PreferredSize);
            args.PreferredSize = CareSuiteFormAdapter.SizeUtility.CoerceSize(args.AvailableSize, args.PreferredSize);
        }

        protected abstract void MeasureSizingGripCore(CareSuiteFormMeasureEventArgs args);

        protected abstract void RenderFormBorderBackgroundCore(CareSuiteFormRenderEventArgs args);

        /// <summary>
        /// Coordinating method. Calls <see cref="RenderFormBorderBackgroundCore" /> to invoke the core logic.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public void RenderFormBorderBackground(CareSuiteFormRenderEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }
            this.RenderFormBorderBackgroundCore(args);
        }

        protected abstract void RenderFormBorderCore(CareSuiteFormRenderEventArgs args);

        protected abstract void RenderCaptionBackgroundCore(CareSuiteFormRenderEventArgs args);

        protected abstract void RenderCaptionButtonCore(CareSuiteFormRenderCaptionButtonEventArgs args);

        protected abstract void RenderCaptionIconCore(CareSuiteFormRenderCaptionIconEventArgs args);

        protected abstract void RenderCaptionTextCore(CareSuiteFormRenderCaptionTextEventArgs args);

        /// <summary>
        /// Coordinating method. Calls <see cref="MeasureCaptionCore" /> 
        /// to invoke the core logic but also performs common additional validation
        /// logic suitable for all cores such as coercing to available size.
        /// </summary>
        public void MeasureCaption(CareSuiteFormMeasureEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }
            this.MeasureCaptionCore(args);
            System.Drawing.SizeF preferredSize = args.PreferredSize;
            SizeUtility.VerifyThickness(preferredSize.Height);
            args.PreferredSize = new System.Drawing.SizeF(args.AvailableSize.Width, SizeUtility.CoerceThickness(args.AvailableSize.Height, args.PreferredSize.Height));
        }

        /// <summary>
        /// Coordinating method. Calls <see cref="MeasureFormBorderCore" /> 
        /// to invoke the core logic but also performs common additional validation logic 
        /// suitable for all cores such as coercing to available size.
        /// </summary>
        public void MeasureFormBorder(CareSuiteFormMeasureEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }
            this.MeasureFormBorderCore(args);
            SizeUtility.VerifySize(args.PreferredSize);
            args.PreferredSize = SizeUtility.CoerceSize(args.AvailableSize, args.PreferredSize);
        }

        /// <summary>
        /// Coordinating method. Calls <see cref="MeasureMinimumFormSizeCore" />
        /// to invoke the core logic but also performs common additional validation logic
        /// suitable for all cores such as coercing to available size.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public void MeasureMinimumFormSize(CareSuiteFormMeasureEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }
            this.MeasureMinimumFormSizeCore(args);
            SizeUtility.VerifySize(args.PreferredSize);
            args.PreferredSize = SizeUtility.CoerceSize(args.AvailableSize, args.PreferredSize);
        }

        /// <summary>
        /// Coordinating method. Calls <see cref="RenderCaptionBackgroundCore" /> to invoke the core logic.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public void RenderCaptionBackground(CareSuiteFormRenderEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }
            this.RenderCaptionBackgroundCore(args);
        }

        /// <summary>
        /// Coordinating method. Calls <see cref="RenderCaptionButtonCore" /> to invoke the core logic.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public void RenderCaptionButton(CareSuiteFormRenderCaptionButtonEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }
            this.RenderCaptionButtonCore(args);
        }

        /// <summary>
        /// Coordinating method. Calls <see cref="RenderCaptionIconCore" /> to invoke the core logic.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public void RenderCaptionIcon(CareSuiteFormRenderCaptionIconEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }
            this.RenderCaptionIconCore(args);
        }

        /// <summary>
        /// Coordinating method. Calls <see cref="RenderCaptionTextCore" /> to invoke the core logic.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public void RenderCaptionText(CareSuiteFormRenderCaptionTextEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }
            this.RenderCaptionTextCore(args);
        }

        /// <summary>
        /// Coordinating method. Calls <see cref="RenderFormBorderCore" /> 
        /// to invoke the core logic.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public void RenderFormBorder(CareSuiteFormRenderEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }
            this.RenderFormBorderCore(args);
        }

        /// <summary>
        /// Coordinating method. Calls <see cref="GetWindowRegionCore" /> to invoke the core logic.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "This is the design recognized by the rest of WinForms.")]
        public Region GetWindowRegion(SizeF windowSize)
        {
            return GetWindowRegionCore(windowSize);
        }

        /// <summary>
        /// Overridable method, default implementation simply returns preferred 
        /// system minimum window size.
        /// </summary>
        /// <param name="args">Arguments.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", 
            Justification = "The parameter is needed, but the compiler doesn't inline this virtual method so complains.")]
        protected virtual void MeasureMinimumFormSizeCore(CareSuiteFormMeasureEventArgs args)
        {
            args.PreferredSize = System.Windows.Forms.SystemInformation.MinimumWindowSize;
        }

        private static class SizeUtility
        {
            internal static void VerifySize(System.Drawing.SizeF size)
            {
                if (false == CheckSize(size))
                {
                    throw new ArgumentOutOfRangeException("size", "Invalid size.");
                }
            }
            internal static void VerifyThickness(float thickness)
            {
                if (false == CheckThickness(thickness))
                {
                    throw new ArgumentOutOfRangeException("thickness", "Invalid thickness.");
                }
            }
            internal static bool CheckThickness(float thickness)
            {
                return (!float.IsNaN(thickness) &&
                        !float.IsInfinity(thickness) &&
                        (thickness >= 0.0f));
            }

            internal static bool CheckSize(System.Drawing.SizeF size)
            {
                return (CheckThickness(size.Width) &&
                        CheckThickness(size.Height));
            }
            internal static float CoerceThickness(float availableThickness, float thickness)
            {
                return Math.Min(availableThickness, thickness);
            }

            internal static System.Drawing.SizeF CoerceSize(System.Drawing.SizeF availableSize, System.Drawing.SizeF size)
            {
                return new System.Drawing.SizeF(CoerceThickness(availableSize.Width, size.Width),
                    CoerceThickness(availableSize.Height, size.Height));
            }
        }

    }
}
