using UnityEngine;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;

public delegate bool CallBackPtr(int hwnd,int lParam);
public struct KBDLLHOOKSTRUCT
{
    public int vkCode;
    public int scanCode;
    public int flags;
    public int time;
    public int dwExtraInfo;
}

public delegate int LowLevelKeyboardProc(int nCode, int wParam,
    ref KBDLLHOOKSTRUCT lParam);

public class SysInter : MonoBehaviour {

    public static bool iswnd = false;
    public static bool ismin = false;
    public static bool iswndmdtgl = false;
    public static bool found = false;

    private static int HookID = 0;
    private const int WH_KEYBOARD_LL = 13;
    private const int WM_KEYDOWN = 0x100;
    private const int WM_KEYUP = 0x101;
    private const int WM_SYSKEYDOWN = 0x104;
    private const int WM_SYSKEYUP = 0x105;
    public const int WM_CLOSE = 0x10;

    public const int WM_NULL = 0x00;
    public const int WM_CREATE = 0x01;
    public const int WM_DESTROY = 0x02;
    public const int WM_MOVE = 0x03;
    public const int WM_SIZE = 0x05;
    public const int WM_ACTIVATE = 0x06;
    public const int WM_QUIT = 0x12;


    public const int SW_MAXIMIZE = 0x03;
    public const int SW_MINIMIZE = 6;
    public const int SW_RESTORE = 9;
    public const int SW_SHOW = 5;
    public const int SW_SHOWNORMAL = 1;
    public const int SW_SHOWDEFAULT = 16;
    public const int SW_SHOWMAXIMIZED = 3;
    public const int SW_SHOWMINIMIZED = 2;

    private const int VK_F4 = 0x73;
    private const int VK_LWIN = 0x5B;
    private const int VK_RWIN = 0x5C;
    private const int VK_TAB = 0x09;
    private const int VK_DELETE = 0x2E;
    private const int VK_ESCAPE = 0x1B;
    private const int VK_RETURN = 0x0D;
    private const int VK_SPACE = 0x20;
    private const int VK_MENU = 0x12;
    private const int VK_LMENU = 0xA4;
    private const int VK_RMENU = 0xA5;
    private const int VK_CONTROL = 0x11;
    private const int VK_LCONTROL = 0xA2;
    private const int VK_RCONTROL = 0xA3;
    private const int VK_SHIFT = 0x10;
    private const int VK_LSHIFT = 0xA0;
    private const int VK_RSHIFT = 0xA1;
    private static bool AltDown = false;
    private static bool CtrlDown = false;
    private static bool WinDown = false;
    private static bool ShftDown = false;
    private static bool crt;
    public static int hwnd;

    private static int procID;

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
    public static extern int GetForegroundWindow();
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ShowWindow")]
    public static extern int ShowWindow(int Hwnd, int iCmdShow);
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetWindowsHookEx", CharSet = CharSet.Auto)]
    private static extern int SetWindowsHookEx(int idHook,
        LowLevelKeyboardProc lpfn, int hMod, uint dwThreadId);
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "UnhookWindowsHookEx", CharSet = CharSet.Auto)]
    private static extern bool UnhookWindowsHookEx(int hHook);
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "CallNextHookEx", CharSet = CharSet.Auto)]
    private static extern int CallNextHookEx(int hHook, int nCode,
        int wParam, ref KBDLLHOOKSTRUCT lParam);
    [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetModuleHandle", CharSet = CharSet.Auto)]
    private static extern int GetModuleHandle(string lpModuleName);
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "BringWindowToTop", CharSet = CharSet.Auto)]
    public static extern bool BringWindowToTop(int hWnd);
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetCursorPos", CharSet = CharSet.Auto)]
    public static extern int SetCursorPos(int x, int y);
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId", CharSet = CharSet.Auto)]
    static extern int GetWindowThreadProcessId(int hWnd, out int ProcessId);
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "EnumWindows", CharSet = CharSet.Auto)]
    //gets window list
    static extern int EnumWindows(CallBackPtr callPtr, int lPar);
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetForegroundWindow", CharSet = CharSet.Auto)]
    public static extern int SetForegroundWindow(int hwnd);

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetNextWindow", CharSet = CharSet.Auto)]
    public static extern int GetNextWindow(int hwnd, uint wCmd);

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
    public static extern int SendMessage(int hWnd, uint Msg, int wParam, int lParam);

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ShowCursor", CharSet = CharSet.Auto)]
    public static extern int ShowCursor(bool bShow);
    [DllImport("FAU")]
    public static extern int TakeOwnership(string fpath);
    private static Mutex mmut;
    public GUIText[] txt;
    private static CallBackPtr callBackPtr;

    private static LowLevelKeyboardProc _proc = new LowLevelKeyboardProc(LowLevelKeyboardProc);

    public static void GetWHandle()
    {
        procID = Process.GetCurrentProcess().Id; //make call back delegate

        callBackPtr = new CallBackPtr(Report); //call window enum procedure

        EnumWindows(callBackPtr, 0);
    }

    public static void HookAll()
    {
        HookID = SetWindowsHookEx(WH_KEYBOARD_LL, _proc,
        GetModuleHandle("Terrafarmers.exe"), 0);
    }
    public static void UnHookAll() { UnhookWindowsHookEx(HookID); }

    public static int LowLevelKeyboardProc(
    int nCode, int wParam, ref KBDLLHOOKSTRUCT lParam)
    {
        bool blnEat = false;

        switch (wParam)
        {
            case WM_KEYDOWN:	// Keydown
            case WM_SYSKEYDOWN: // Keydown

                switch (lParam.vkCode)
                {
                    case VK_SHIFT:
                    case VK_LSHIFT:
                    case VK_RSHIFT:
                        ShftDown = true;
                        break;
                    case VK_MENU:
                    case VK_LMENU:
                    case VK_RMENU:
                        AltDown = true;
                        break;
                    case VK_CONTROL:
                    case VK_LCONTROL:
                    case VK_RCONTROL:
                        CtrlDown = true;
                        break;
                    case VK_RETURN:
                        if (AltDown)
                        {
                            blnEat = true;
                            if (!iswndmdtgl)
                                iswndmdtgl = true;
                        }
                        break;
                    case VK_TAB:
                        if ((AltDown || WinDown) && (Screen.fullScreen && !ismin || ismin))
                        {
                            SndCntrl();
                        }
                        break;
                    case VK_LWIN:
                    case VK_RWIN:
                        WinDown = true;
                        if (Screen.fullScreen && !ismin)
                        {
                            SndCntrl();
                        }
                        break;

                    case VK_DELETE:
                        if (AltDown && CtrlDown && Screen.fullScreen && !ismin)
                        {
                            SndCntrl();
                        }
                        break;

                    case VK_ESCAPE:
                        if (CtrlDown || AltDown)
                        {
                            if (Screen.fullScreen && !ismin) SndCntrl();
                        }
                        break;
                }
                break;

            case WM_KEYUP:		// Keyup
            case WM_SYSKEYUP:	// Keyup

                switch (lParam.vkCode)
                {
                    case VK_SHIFT:
                    case VK_LSHIFT:
                    case VK_RSHIFT:
                        ShftDown = false;
                        break;
                    case VK_MENU:
                    case VK_LMENU:
                    case VK_RMENU:
                        AltDown = false;
                        break;
                    case VK_CONTROL:
                    case VK_LCONTROL:
                    case VK_RCONTROL:
                        CtrlDown = false;
                        break;
                    case VK_LWIN:
                    case VK_RWIN:
                        WinDown = false;
                        break;
                }
                break;
        }

        if (blnEat)
        {
            return 1;
        }
        else
        {
            return CallNextHookEx(0, nCode, wParam, ref lParam);
        }
    }

    public static bool ChkCycle()
    {
        mmut = new Mutex(false, "TerrAInst2", out crt);
        return crt;
    }

    private static void KeysScroll()
    {
        if (ismin)
        {
            ismin = false;
            ShowWindow(hwnd, SW_RESTORE);
            BringWindowToTop(hwnd);
            SetForegroundWindow(hwnd);
            AudioListener.volume = 1f;
        }
        else // View minimized
        {
            ismin = true;
            ShowWindow(hwnd, SW_MINIMIZE);
            AudioListener.volume = 0f;
        }

    }
    private static void SndCntrl()
    {
        AudioListener.volume = 0f;        
    }
    public static bool Report(int Hwnd, int lParam)
    { // get parent win proc
        int ProcId = 0;
        GetWindowThreadProcessId(Hwnd, out ProcId);
        if (ProcId == procID)
        {		// We found our window! Exit immediately returning false
            hwnd = Hwnd;
            found = true;
            return false;
        }
        return true;
    }

    public static void SetUpFileACL(string fnpstr)
    {
        TakeOwnership(fnpstr);
    }
}
