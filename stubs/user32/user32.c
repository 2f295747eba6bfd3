/*
 * Stand-in for the Windows user32.dll, for running the project under Mono on Linux.
 * Mono lacks most of user32; this library exports the functions the project calls and answers
 * each as a Windows desktop with no other window would: nothing has the focus or the
 * foreground, only the desktop window exists, hooks are accepted but never called, and
 * messages to a window that does not exist are not delivered.
 * The build compiles it into the shared output folder as libuser32.dll.so, where Mono looks for
 * DllImport("user32.dll"). No .config maps the other spellings to it: ProgressForm's
 * DllImport("User32") GetWindowRect is called only for a foreground window, which this desktop
 * never has, and torvaTix's DllImport("User32.dll") SendMessage is declared but not called.
 */
#include <stdint.h>
#include <string.h>

typedef void *HWND;
typedef struct { int32_t left, top, right, bottom; } RECT;

#define DESKTOP_WINDOW ((HWND)(intptr_t)0x10010)
#define DESKTOP_WIDTH 1024
#define DESKTOP_HEIGHT 768

HWND GetDesktopWindow(void) { return DESKTOP_WINDOW; }

HWND GetForegroundWindow(void) { return 0; }

HWND GetFocus(void) { return 0; }

/* No window can take the focus; the window that had it before is none. */
HWND SetFocus(HWND hWnd) { (void)hWnd; return 0; }

int GetWindowRect(HWND hWnd, RECT *rect)
{
    if (hWnd != DESKTOP_WINDOW || rect == 0)
        return 0;
    rect->left = 0;
    rect->top = 0;
    rect->right = DESKTOP_WIDTH;
    rect->bottom = DESKTOP_HEIGHT;
    return 1;
}

/* The desktop belongs to no thread of this process; no other window exists. */
uint32_t GetWindowThreadProcessId(HWND hWnd, uint32_t *processId)
{
    (void)hWnd;
    if (processId != 0)
        *processId = 0;
    return 0;
}

/* Messages to the desktop are answered with 0; no other window exists to receive them. */
intptr_t SendMessage(HWND hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    (void)hWnd; (void)msg; (void)wParam; (void)lParam;
    return 0;
}

int PostMessage(HWND hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    (void)msg; (void)wParam; (void)lParam;
    return hWnd == DESKTOP_WINDOW;
}

/* Registered messages take numbers from 0xC000 up, the same number for the same name. */
static char names[256][128];
static int nameCount;

uint32_t RegisterWindowMessage(const char *name)
{
    int i;
    if (name == 0 || name[0] == 0)
        return 0;
    for (i = 0; i < nameCount; i++)
        if (strcmp(names[i], name) == 0)
            return 0xC000 + i;
    if (nameCount == 256 || strlen(name) >= sizeof(names[0]))
        return 0;
    strcpy(names[nameCount], name);
    return 0xC000 + nameCount++;
}

/* A hook is installed and gets a handle, but with no input and no other window it is never called. */
static intptr_t nextHook = 0x20000;

intptr_t SetWindowsHookEx(int idHook, void *proc, void *hMod, uint32_t threadId)
{
    (void)idHook; (void)hMod; (void)threadId;
    return proc == 0 ? 0 : ++nextHook;
}

int UnhookWindowsHookEx(intptr_t hook) { return hook > 0x20000 && hook <= nextHook; }

intptr_t CallNextHookEx(intptr_t hook, int code, intptr_t wParam, intptr_t lParam)
{
    (void)hook; (void)code; (void)wParam; (void)lParam;
    return 0;
}
