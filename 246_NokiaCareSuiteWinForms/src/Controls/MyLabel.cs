/*
 * Label that drops the first text-change message arriving after a left-button double-click.
 */
namespace Nokia.CareSuite.WinForms.Controls
{
    using System.Windows.Forms;

    class MyLabel : Label
    {
        bool doubleclickflag;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 515)//WM_LBUTTONDBLCLK = 515
            {
                doubleclickflag = true;
            }

            // The flag is cleared, so one text change is dropped per double-click; if none
            // follows, the next later one is dropped.
            if (m.Msg == 13 && doubleclickflag)//WM_SETTEXT = 13
            {
                doubleclickflag = false;
                return;
            }

            base.WndProc(ref m);
        }

    }
}
