/*
 * Stand-in for user32.dll under Mono: only the entry points the Transfer Manager reaches on its
 * start, login, browsing and help paths, and the Outlook add-in on its message form, for the
 * core's own P/Invoke declarations.
 *
 * Under Mono the windows belong to its Windows Forms driver, not to a Windows window manager:
 * messages sent to a window handle are not delivered (0 is returned), window-state requests
 * report that nothing was done, and icon handles need no freeing.
 */
#include <stdint.h>
#include <dlfcn.h>

/* SendMessage (every declared form binds to this one name): the message is not delivered. */
intptr_t SendMessage(void *hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam) { return 0; }

/* Icons made by Mono's System.Drawing own no Windows icon resource. */
int32_t DestroyIcon(void *hIcon) { return 1; }

/* The system icons (error, warning, question...): one blank 32x32 icon, shared as Windows shares
   them. Mono's System.Drawing takes libgdiplus bitmaps as icon handles, so the icon is one made
   by libgdiplus (in the process already). */
void *LoadIcon(void *hInstance, intptr_t lpIconName)
{
	static void *icon = 0;
	if (!icon) {
		void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
		int (*fromScan0)(int, int, int, int, void *, void **) = gdiplus ? dlsym(gdiplus, "GdipCreateBitmapFromScan0") : 0;
		int (*toIcon)(void *, void **) = gdiplus ? dlsym(gdiplus, "GdipCreateHICONFromBitmap") : 0;
		void *bitmap = 0;
		if (fromScan0 && toIcon && fromScan0(32, 32, 0, 0x26200A /* 32 bpp ARGB */, 0, &bitmap) == 0)
			toIcon(bitmap, &icon);
	}
	return icon;
}

/* No window manager to ask: the window is not brought forward or locked, and keeps the focus it
   has (no previous focus window is reported). */
int32_t SetForegroundWindow(void *hWnd) { return 0; }
void *SetFocus(void *hWnd) { return 0; }
int32_t LockWindowUpdate(void *hWndLock) { return 0; }

/* Mono's windows carry no Windows window styles: none is reported set. */
int32_t GetWindowLong(void *hWnd, int32_t index) { return 0; }

/* A window's Windows parent: none (the options page listens to no host window then). */
void *GetParent(void *hWnd) { return 0; }

/* No desktop window to name (the Outlook lookup brings it forward before asking for Outlook). */
void *GetDesktopWindow(void) { return 0; }

/* No key is reported as down. */
int16_t GetKeyState(int32_t nVirtKey) { return 0; }
int16_t GetAsyncKeyState(int32_t vKey) { return 0; }

/* The window's state is not known here: it is reported as not minimized, and show, restore
   and flash requests are not carried out. */
int32_t IsIconic(void *hWnd) { return 0; }
int32_t ShowWindow(void *hWnd, int32_t nCmdShow) { return 0; }
int32_t ShowWindowAsync(void *hWnd, int32_t nCmdShow) { return 0; }
int32_t FlashWindow(void *hWnd, int32_t bInvert) { return 0; }

/* Minimizing to the tray: no system setting, taskbar window or window rectangle is found, so
   no animation is drawn. */
int32_t SystemParametersInfo(uint32_t uiAction, uint32_t uiParam, void *pvParam, uint32_t fWinIni) { return 0; }
void *FindWindow(const void *lpClassName, const void *lpWindowName) { return 0; }
int32_t GetWindowRect(void *hWnd, void *lpRect) { return 0; }
int32_t DrawAnimatedRects(void *hWnd, int32_t idAni, const void *lprcFrom, const void *lprcTo) { return 0; }

/* The add-in's compose form: the host's controls are no Windows windows, so a point is not
   mapped to the screen (it stays as given). */
int32_t ClientToScreen(void *hWnd, void *lpPoint) { return 0; }
