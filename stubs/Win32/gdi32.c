/*
 * Stand-in for the four gdi32.dll functions that the splash screen calls (Win32.cs). The Windows
 * display API is a host that Linux lacks: Mono loads this library as libgdi32.so from the folder
 * of WinStart.exe. Its device contexts are tokens; DeleteObject frees the bitmap that Mono's
 * Bitmap.GetHbitmap made, a GDI+ image of libgdiplus.
 */
#include <dlfcn.h>

void *CreateCompatibleDC(void *hDC)
{
	return (void *)1;
}

int DeleteDC(void *hdc)
{
	return 1;
}

void *SelectObject(void *hDC, void *hObject)
{
	return (void *)1;	/* the object that was selected before, as a token */
}

int DeleteObject(void *hObject)
{
	static int (*dispose)(void *);
	if (dispose == 0)
		dispose = (int (*)(void *))dlsym(dlopen("libgdiplus.so.0", RTLD_LAZY), "GdipDisposeImage");
	return dispose != 0 && dispose(hObject) == 0;
}
