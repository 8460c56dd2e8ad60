namespace Nokia.CareSuite.WinForms.Components
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Nokia.CareSuite.WinForms.Extensions;
    using Nokia.CareSuite.WinForms.Interop;

    /// <summary>
    /// OrderableTabControlPaintProxy used to draw Orderable Tab control.
    /// </summary>
    public class OrderableTabControlPaintProxy : PaintProxy
    {
        private Image _leftArrow;
        private Image _rightArrow;
        private Image _leftArrowClicked;
        private Image _rightArrowClicked;
        private ArrowStatus _arrowStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderableTabControlPaintProxy"/> class.
        /// </summary>
        public OrderableTabControlPaintProxy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderableTabControlPaintProxy"/> class.
        /// </summary>
        /// <param name="container">Container.</param>
        public OrderableTabControlPaintProxy(System.ComponentModel.Container container) : base(container)
        {
            InitializeComponent();
            SuppressPaint = true;
            SuppressPaintBackground = true;
        }

        /// <summary>
        /// Gets orderable tab control Right Arrow.
        /// </summary>
        public Image RightArrow
        {
            get { return _rightArrow; }
            set { _rightArrow = value; }
        }

        /// <summary>
        /// Gets orderable tab control Left Arrow.
        /// </summary>
        public Image LeftArrow
        {
            get { return _leftArrow; }
            set { _leftArrow = value; }
        }

        /// <summary>
        /// Gets orderable tab control Left Arrow clicked image.
        /// </summary>
        public Image LeftArrowClicked
        {
            get { return _leftArrowClicked; }
            set { _leftArrowClicked = value; }
        }

        /// <summary>
        /// Gets orderable tab control Right Arrow clicked image.
        /// </summary>
        public Image RightArrowClicked
        {
            get { return _rightArrowClicked; }
            set { _rightArrowClicked = value; }
        }

        /// <summary>
        /// Handle receiced messages.
        /// </summary>
        /// <param name="args">Message arguments.</param>
        protected override void OnMessageReceived(MessageReceivedEventArgs args)
        {
            base.OnMessageReceived(args);
            if (args.Msg == (int)WindowsMessages.WM_LBUTTONDOWN)
            {
                // Set and Perform accordingly Actions when left arrow or right arrow are clicked.
                if (IsRightOrLeftArrowClicked(args.LParam) == ArrowStatus.LeftArrowClicked)
                {
                    _arrowStatus = ArrowStatus.LeftArrowClicked;
                }

                if (IsRightOrLeftArrowClicked(args.LParam) == ArrowStatus.RightArrowClicked)
                {
                    _arrowStatus = ArrowStatus.RightArrowClicked;
                }

                SafeNativeMethods.SetCapture(new HandleRef(null, this.Handle));
            }

            if (args.Msg == unchecked((int)WindowsMessages.WM_LBUTTONUP))
            {
                // Release the mouse capture and refresh the child control.
                _arrowStatus = ArrowStatus.NotClicked;
                IntPtr capturedHandle = SafeNativeMethods.GetCapture();
                if (capturedHandle == this.Handle)
                {
                    SafeNativeMethods.SetCapture(new HandleRef(null, IntPtr.Zero));
                    Control childControl = Control.FromChildHandle(this.Handle);
                    if (childControl != null)
                    {
                        childControl.Refresh();
                    }
                }
            }

            if (args.Msg == (int)WindowsMessages.WM_TIMER)
            {
                DefWndProc(args);
                Control childControl = Control.FromChildHandle(this.Handle);
                if (childControl != null)
                {
                    SafeNativeMethods.RedrawWindow(new HandleRef(childControl, childControl.Handle), IntPtr.Zero, new HandleRef(), RedrawWindowFlags.RDW_ERASE | RedrawWindowFlags.RDW_INVALIDATE | RedrawWindowFlags.RDW_UPDATENOW | RedrawWindowFlags.RDW_ALLCHILDREN);
                }

                args.Handled = true;
            }
        }

        private void InitializeComponent()
        {
            this.SuppressPaintBackground = true;
        }

        /// <summary>
        /// Handle Paint event.
        /// </summary>
        /// <param name="args">Paint event arguments.</param>
        protected override void OnPaint(PaintEventArgs args)
        {
            this.PaintInternal(args);
            base.OnPaint(args);
        }

        private void PaintInternal(PaintEventArgs args)
        {
            args.Graphics.Clear(Color.White);
            RectangleF bounds;
            switch (_arrowStatus)
            {
                case ArrowStatus.NotClicked:
                    bounds = args.Graphics.VisibleClipBounds;
                    args.Graphics.DrawImage(_leftArrow, 0f, 0f, bounds.Width / 2f, bounds.Height);
                    args.Graphics.DrawImage(_rightArrow, bounds.Width / 2f, 0f, bounds.Width / 2f, bounds.Height);
                    break;

                case ArrowStatus.RightArrowClicked:
                    bounds = args.Graphics.VisibleClipBounds;
                    args.Graphics.DrawImage(_leftArrow, 0f, 0f, bounds.Width / 2f, bounds.Height);
                    args.Graphics.DrawImage(_rightArrowClicked, bounds.Width / 2f, 0f, bounds.Width / 2f, bounds.Height);
                    break;

                case ArrowStatus.LeftArrowClicked:
                    bounds = args.Graphics.VisibleClipBounds;
                    args.Graphics.DrawImage(_leftArrowClicked, 0f, 0f, bounds.Width / 2f, bounds.Height);
                    args.Graphics.DrawImage(_rightArrow, bounds.Width / 2f, 0f, bounds.Width / 2f, bounds.Height);
                    break;
            }
        }

        /// <summary>
        /// Checks whether the click happens over left or right arrow of the control.
        /// </summary>
        /// <param name="lparam">Pass the clicked x and y coordinates.</param>
        /// <returns>Return left or right arrow.</returns>
        private static ArrowStatus IsRightOrLeftArrowClicked(IntPtr lparam)
        {
            try
            {
                // The x position is the low word of lparam.
                int xPosition = lparam.ToInt32() & 0xFFFF;
                if (xPosition > 20)
                {
                    return ArrowStatus.RightArrowClicked;
                }

                return ArrowStatus.LeftArrowClicked;
            }
            catch (Exception)
            {
                return ArrowStatus.NotClicked;
            }
        }

        /// <summary>
        /// Specifies which arrow is clicked.
        /// </summary>
        public enum ArrowStatus
        {
            /// <summary>
            /// Not clicked.
            /// </summary>
            NotClicked,

            /// <summary>
            /// Right arrow clicked.
            /// </summary>
            RightArrowClicked,

            /// <summary>
            /// Left arrow clicked.
            /// </summary>
            LeftArrowClicked
        };
    }
}
