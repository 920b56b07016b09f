/*
 * Stand-in for the three user32.dll functions that the splash screen calls (Win32.cs). The Windows
 * display API is a host that Linux lacks: Mono loads this library as libuser32.so from the
 * folder of WinStart.exe. It draws nothing; each call succeeds, so the splash runs its course.
 */
void *GetDC(void *hWnd)
{
	return (void *)1;	/* a screen device context that only this stand-in knows */
}

int ReleaseDC(void *hWnd, void *hDC)
{
	return 1;
}

int UpdateLayeredWindow(void *hwnd, void *hdcDst, void *pptDst, void *psize, void *hdcSrc,
			void *pprSrc, int crKey, void *pblend, int dwFlags)
{
	return 1;
}
