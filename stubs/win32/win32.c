/* Stand-in for the Windows calls of SysInter (002_Assets/src/SysInter.cs): user32, kernel32's
 * GetModuleHandle and FAU's TakeOwnership. Built by the game project with gcc into user32.dll, kernel32.dll and
 * libFAU.so, which the runtime finds beside the program. This process has one window; the keyboard hook is kept
 * so that the Player's keys reach it through PlayerKey. */
#include <stdio.h>
#include <unistd.h>

#define WINDOW 0x10010

typedef int (*HookProc)(int nCode, int wParam, int *lParam);
typedef int (*EnumProc)(int hwnd, int lParam);
static HookProc hook;

int ShowWindow(int hwnd, int cmd) { fprintf(stderr, "user32: ShowWindow(%#x, %d)\n", hwnd, cmd); return 1; }
int SetWindowsHookEx(int id, HookProc proc, int module, unsigned thread) { hook = proc; return 1; }
int UnhookWindowsHookEx(int h) { hook = 0; return 1; }
int CallNextHookEx(int h, int code, int wParam, int *lParam) { return 0; }
int GetModuleHandle(const char *name) { return 0x400000; }
int BringWindowToTop(int hwnd) { fprintf(stderr, "user32: BringWindowToTop(%#x)\n", hwnd); return 1; }
int SetCursorPos(int x, int y) { return 1; }
int GetWindowThreadProcessId(int hwnd, int *pid) { *pid = getpid(); return getpid(); }
int EnumWindows(EnumProc proc, int lParam) { proc(WINDOW, lParam); return 1; }
int SetForegroundWindow(int hwnd) { fprintf(stderr, "user32: SetForegroundWindow(%#x)\n", hwnd); return 1; }
int ShowCursor(int show) { return show ? 0 : -1; }
int TakeOwnership(const char *path) { return 1; }

/* A key typed into the Player: passed to the low-level keyboard hook as WM_KEYDOWN / WM_KEYUP with its
 * virtual-key code. Returns 1 when the hook swallowed it. */
int PlayerKey(int vk, int down)
{
    int info[5] = { vk, 0, 0, 0, 0 };
    return hook ? hook(0, down ? 0x100 : 0x101, info) : 0;
}
