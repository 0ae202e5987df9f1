/*
 * Stand-in for the Windows user32.dll / gdi32.dll entry points that Mono on Linux lacks and
 * that the program P/Invokes:
 *   Main.cs            SendMessage, ReleaseCapture (dragging the borderless window by its title)
 *   ShadowForm.SetBits GetDC, ReleaseDC, CreateCompatibleDC, DeleteDC, SelectObject,
 *                      DeleteObject, UpdateLayeredWindow (through Common.Win32API)
 *   FlashWindow.FlashIt FlashWindowEx (flashing the taskbar button)
 * Built as libwin32.so and reached through Mono <dllmap> entries for "user32.dll" and
 * "gdi32.dll". Nothing is drawn, moved or flashed: every call reports success and hands out a
 * non-zero fake handle where a handle is expected. The struct arguments (POINT, SIZE,
 * BLENDFUNCTION, FLASHWINFO) arrive as pointers and are not read.
 */
#include <stdint.h>

typedef intptr_t HANDLE;
typedef int BOOL; /* Win32 BOOL: 4 bytes, the default marshalling of a C# bool */

#define FAKE_DC     ((HANDLE)0x0DC0)
#define FAKE_MEMDC  ((HANDLE)0x0DC1)
#define FAKE_OBJECT ((HANDLE)0x0B30)

/* user32 */
HANDLE SendMessage(HANDLE hWnd, unsigned int msg, int wParam, int lParam) { return 0; }
BOOL ReleaseCapture(void) { return 1; }
HANDLE GetDC(HANDLE hWnd) { return FAKE_DC; }
int ReleaseDC(HANDLE hWnd, HANDLE hDC) { return 1; }
BOOL UpdateLayeredWindow(HANDLE hwnd, HANDLE hdcDst, void *pptDst, void *psize, HANDLE hdcSrc,
                         void *pptSrc, int crKey, void *pblend, int dwFlags) { return 1; }
/* Win32 returns whether the caption was active before the call; FlashIt does not read it. */
BOOL FlashWindowEx(void *pfwi) { return 1; }

/* gdi32 */
HANDLE CreateCompatibleDC(HANDLE hDC) { return FAKE_MEMDC; }
BOOL DeleteDC(HANDLE hDC) { return 1; }
/* The "previously selected object"; SetBits selects it back before deleting its bitmap. */
HANDLE SelectObject(HANDLE hDC, HANDLE h) { return FAKE_OBJECT; }
BOOL DeleteObject(HANDLE h) { return 1; }
