/*
 * Stand-in for Windows' user32.dll, which is not here. Mono looks for libuser32.dll.so beside the
 * program when the code calls [DllImport("user32.dll")]. Only FlashWindow is called; there is no
 * taskbar to flash, so it does nothing and reports that the window was not active before.
 */
int FlashWindow(void *hwnd, int bInvert)
{
	(void)hwnd;
	(void)bInvert;
	return 0;
}
