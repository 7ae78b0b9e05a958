/* Stand-in for the two user32.dll calls of part 008's WindowUtil (no Win32 windows under Mono, whose
   WinForms draws its own controls): a window has no native child window, and a message sent to no
   window is not handled. Mapped from "user32.dll" by Autodesk.Factory.Common.dll.config. */
#include <stdint.h>

intptr_t GetWindow(intptr_t hWnd, int uCmd)
{
    (void)hWnd;
    (void)uCmd;
    return 0; /* no native child window (GW_CHILD or any other relation) */
}

/* No window procedure handles the message here; the A/W names cover CharSet.Auto look-ups. */
intptr_t SendMessage(intptr_t hWnd, int msg, intptr_t wParam, intptr_t lParam)
{
    (void)hWnd; (void)msg; (void)wParam; (void)lParam;
    return 0;
}

intptr_t SendMessageA(intptr_t hWnd, int msg, intptr_t wParam, intptr_t lParam)
{
    return SendMessage(hWnd, msg, wParam, lParam);
}

intptr_t SendMessageW(intptr_t hWnd, int msg, intptr_t wParam, intptr_t lParam)
{
    return SendMessage(hWnd, msg, wParam, lParam);
}
