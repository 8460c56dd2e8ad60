using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public class OrderableTabControlPaintProxy : PaintProxy
    {
        public enum ArrowStatus
        {
            NotClicked = 0,
            RightArrowClicked = 1,
            LeftArrowClicked = 2
        }

        # region Vars

        private Image leftArrow;
        private Image rightArrow;
        private Image leftArrowClicked;
        private Image rightArrowClicked;
        private ArrowStatus arrowStatus;

        # endregion


        public OrderableTabControlPaintProxy()
        {
            InitializeComponent();
        }

        public OrderableTabControlPaintProxy(Container container)
            : base(container)
        {
            InitializeComponent();
            SuppressPaint = true;
            SuppressPaintBackground = true;
        }

        public Image RightArrow
        {
            get { return rightArrow; }
            set { rightArrow = value; }
        }

        public Image LeftArrow
        {
            get { return leftArrow; }
            set { leftArrow = value; }
        }

        public Image LeftArrowClicked
        {
            get { return leftArrowClicked; }
            set { leftArrowClicked = value; }
        }

        public Image RightArrowClicked
        {
            get { return rightArrowClicked; }
            set { rightArrowClicked = value; }
        }

        protected override void OnMessageReceived(MessageReceivedEventArgs args)
        {
            base.OnMessageReceived(args);

            if (args.Msg == Win32.MessageType.WM_LBUTTONDOWN)
            {
                if (IsRightOrLeftArrowClicked(args.LParam) == ArrowStatus.LeftArrowClicked)
                    arrowStatus = ArrowStatus.LeftArrowClicked;
                if (IsRightOrLeftArrowClicked(args.LParam) == ArrowStatus.RightArrowClicked)
                    arrowStatus = ArrowStatus.RightArrowClicked;
                SafeNativeMethods.SetCapture(new HandleRef(null, Handle));
            }
            if (args.Msg == Win32.MessageType.WM_LBUTTONUP)
            {
                arrowStatus = ArrowStatus.NotClicked;
                IntPtr captureHwnd = SafeNativeMethods.GetCapture();
                if (captureHwnd == Handle)
                {
                    SafeNativeMethods.SetCapture(new HandleRef());
                    Control control = Control.FromChildHandle(Handle);
                    if (control != null)
                        control.Refresh();
                }
            }
            if (args.Msg == Win32.MessageType.WM_TIMER)
            {
                DefWndProc(args);
                Control control = Control.FromChildHandle(Handle);
                if (control != null)
                    SafeNativeMethods.RedrawWindow(new HandleRef(control, control.Handle), IntPtr.Zero, new HandleRef(),
                                                   RedrawWindowFlags.Invalidate | RedrawWindowFlags.Erase |
                                                   RedrawWindowFlags.AllChildren | RedrawWindowFlags.UpdateNow);

                args.Handled = true;
            }
        }

        protected override void OnPaint(PaintEventArgs args)
        {
            PaintInternal(args);
            base.OnPaint(args);
        }

        private static ArrowStatus IsRightOrLeftArrowClicked(IntPtr lparam)
        {
            try
            {
                // The x position is the low word of lparam.
                if ((lparam.ToInt32() & 0xFFFF) > 20)
                    return ArrowStatus.RightArrowClicked;
                else
                    return ArrowStatus.LeftArrowClicked;
            }
            catch (Exception e)
            {
                return ArrowStatus.NotClicked;
            }
        }

        private void InitializeComponent()
        {
            SuppressPaintBackground = true;
        }

        private void PaintInternal(PaintEventArgs args)
        {
            args.Graphics.Clear(Color.White);
            switch (arrowStatus)
            {
                case ArrowStatus.NotClicked:
                    args.Graphics.DrawImage(leftArrow, 0, 0, args.Graphics.VisibleClipBounds.Width/2,
                                            args.Graphics.VisibleClipBounds.Height);
                    args.Graphics.DrawImage(rightArrow, args.Graphics.VisibleClipBounds.Width/2, 0,
                                            args.Graphics.VisibleClipBounds.Width/2,
                                            args.Graphics.VisibleClipBounds.Height);
                    break;
                case ArrowStatus.RightArrowClicked:
                    args.Graphics.DrawImage(leftArrow, 0, 0, args.Graphics.VisibleClipBounds.Width/2,
                                            args.Graphics.VisibleClipBounds.Height);
                    args.Graphics.DrawImage(rightArrowClicked, args.Graphics.VisibleClipBounds.Width/2, 0,
                                            args.Graphics.VisibleClipBounds.Width/2,
                                            args.Graphics.VisibleClipBounds.Height);
                    break;
                case ArrowStatus.LeftArrowClicked:
                    args.Graphics.DrawImage(leftArrowClicked, 0, 0, args.Graphics.VisibleClipBounds.Width/2,
                                            args.Graphics.VisibleClipBounds.Height);
                    args.Graphics.DrawImage(rightArrow, args.Graphics.VisibleClipBounds.Width/2, 0,
                                            args.Graphics.VisibleClipBounds.Width/2,
                                            args.Graphics.VisibleClipBounds.Height);
                    break;
            }
        }
    }
}
