/* Stand-in for the three User32.dll calls of the tray's ApplicationRunningHelper, built on
   non-Windows only into the tray's folder as libUser32.dll.so. There is no Windows window manager
   here, and the tray has no main window, so each call answers false. */
int IsIconic(void *hWnd)
{
    return 0;
}

int ShowWindowAsync(void *hWnd, int nCmdShow)
{
    return 0;
}

int SetForegroundWindow(void *hWnd)
{
    return 0;
}
