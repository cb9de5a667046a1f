/*
 * Stand-in for user32.dll, the Windows user-interface library, which this machine does not have.
 * Mono loads it as libuser32.so for brilaRio's [DllImport("user32.dll")] calls.
 *
 * It never acts on this machine: it does not move or raise windows and never logs off, shuts
 * down or reboots. Each call is recorded as one line, e.g.
 *   user32: ExitWindowsEx(flags=0x2, reason=0x0)
 * on stderr and appended to winapi.log in the current folder, and reports success.
 */
#define RECORD_LIB "user32"
#include "winapi_log.h"

int SendMessage(void *hWnd, int msg, int wParam, int lParam)
{
    record("SendMessage(hWnd=%p, msg=0x%x, wParam=0x%x, lParam=0x%x)", hWnd, msg, wParam, lParam);
    return 0;
}

int ReleaseCapture(void)
{
    record("ReleaseCapture()");
    return 1;
}

int ExitWindowsEx(int flags, int reason)
{
    record("ExitWindowsEx(flags=0x%x, reason=0x%x)", flags, reason);
    return 1;
}
