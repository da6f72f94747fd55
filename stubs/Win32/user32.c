/*
 * Stand-in for user32.dll under Mono: only the entry points a job reaches.
 *
 * SetForegroundWindow: there is no Windows window manager to hand the foreground to, so no
 * window is brought forward and the call reports failure (FALSE), as Windows does when it does
 * not change the foreground window. Under Mono a process's main window handle is NULL anyway.
 */
#include <stdint.h>

int SetForegroundWindow(intptr_t hWnd)
{
	(void)hWnd;
	return 0;
}
