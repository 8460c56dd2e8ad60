/*
 * Stand-in for the Windows user32.dll window functions that the application launcher calls
 * (Nokia.CareSuite.Applications.ApplicationLauncher: UserControlListItem through
 * Controls.NativeMethods, and SystemHelper.BringToFront). Windows Forms windows under Mono have no
 * native Windows handles, so no native window is found at a point (the list item then treats a
 * mouse leave as leaving the item), and bringing a window forward does nothing.
 */
typedef struct
{
    int x;
    int y;
} POINT;

void *WindowFromPoint(POINT point)
{
    (void)point;
    return 0;
}

int IsIconic(void *hWnd)
{
    (void)hWnd;
    return 0;
}

int ShowWindow(void *hWnd, int nCmdShow)
{
    (void)hWnd;
    (void)nCmdShow;
    return 0;
}

int SetForegroundWindow(void *hWnd)
{
    (void)hWnd;
    return 0;
}
