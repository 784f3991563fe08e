/*
 * Tells whether this process owns the foreground window or this thread's active window. Both
 * checks take a handle from user32 and accept it only if it is the root of a WPF Window. They then
 * compare the window's owning process id with Environment.ProcessId.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace LorbeRel.Application.Common;

public class AppFocusInspector : IAppFocusInspector
{
    [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
    private static extern IntPtr GetForegroundWindow();

    [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
    private static extern IntPtr GetActiveWindow();

    [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern int GetWindowThreadProcessId(IntPtr handle, out int processId);

    public bool IsApplicationInFocus()
    {
        IntPtr activatedHandle = GetForegroundWindow();
        if (!IsWindowHandle(activatedHandle))
        {
            return false;
        }

        int activeProcId = Environment.ProcessId;
        int activatedProcId;
        GetWindowThreadProcessId(activatedHandle, out activatedProcId);

        return activatedProcId == activeProcId;
    }

    public bool IsApplicationActive()
    {
        // GetActiveWindow only sees windows attached to the calling thread's message queue, so the
        // answer depends on which thread calls.
        IntPtr activatedHandle = GetActiveWindow();
        if (!IsWindowHandle(activatedHandle))
        {
            return false;
        }

        int activeProcId = Environment.ProcessId;
        int activatedProcId;
        GetWindowThreadProcessId(activatedHandle, out activatedProcId);

        return activatedProcId == activeProcId;
    }

    private bool IsWindowHandle(IntPtr handle)
    {
        if (handle == IntPtr.Zero)
        {
            return false;
        }

        // FromHwnd gives null for windows not created through WPF in this process, so those count
        // as not ours.
        return HwndSource.FromHwnd(handle)?.RootVisual is Window;
    }
}
