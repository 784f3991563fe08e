#pragma warning disable

namespace Windows.Win32
{
    using global::System;
    using global::System.CodeDom.Compiler;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.Versioning;

    /// <summary>
    /// Native methods
    /// </summary>
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.366+a54876f658.RR")]
    internal static class PInvoke
    {
        /// <inheritdoc href="https://learn.microsoft.com/en-us/windows/win32/api/handleapi/nf-handleapi-closehandle"/>
        [SupportedOSPlatform("windows5.0")]
        [DllImport("KERNEL32.dll", ExactSpelling = true, SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL CloseHandle(global::Windows.Win32.Foundation.HANDLE hObject);

        /// <inheritdoc cref="GetPhysicalCursorPos(System.Drawing.Point*)"/>
        [SupportedOSPlatform("windows6.0.6000")]
        [OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL GetPhysicalCursorPos(out global::System.Drawing.Point lpPoint)
        {
            fixed (global::System.Drawing.Point* pLpPoint = &lpPoint)
            {
                return GetPhysicalCursorPos(pLpPoint);
            }
        }

        /// <inheritdoc href="https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-getphysicalcursorpos"/>
        [SupportedOSPlatform("windows6.0.6000")]
        [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL GetPhysicalCursorPos(global::System.Drawing.Point* lpPoint);

        /// <inheritdoc href="https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-setforegroundwindow"/>
        [SupportedOSPlatform("windows5.0")]
        [DllImport("USER32.dll", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL SetForegroundWindow(global::Windows.Win32.Foundation.HWND hWnd);

        /// <inheritdoc cref="SystemParametersInfo(global::Windows.Win32.UI.WindowsAndMessaging.SYSTEM_PARAMETERS_INFO_ACTION, uint, void*, global::Windows.Win32.UI.WindowsAndMessaging.SYSTEM_PARAMETERS_INFO_UPDATE_FLAGS)"/>
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe global::Windows.Win32.Foundation.BOOL SystemParametersInfo(global::Windows.Win32.UI.WindowsAndMessaging.SYSTEM_PARAMETERS_INFO_ACTION uiAction, uint uiParam, global::Windows.Win32.UI.WindowsAndMessaging.SYSTEM_PARAMETERS_INFO_UPDATE_FLAGS fWinIni)
        {
            return SystemParametersInfo(uiAction, uiParam, null, fWinIni);
        }

        /// <inheritdoc href="https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-systemparametersinfow"/>
        [SupportedOSPlatform("windows5.0")]
        [DllImport("USER32.dll", EntryPoint = "SystemParametersInfoW", ExactSpelling = true, SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL SystemParametersInfo(global::Windows.Win32.UI.WindowsAndMessaging.SYSTEM_PARAMETERS_INFO_ACTION uiAction, uint uiParam, [Optional] void* pvParam, global::Windows.Win32.UI.WindowsAndMessaging.SYSTEM_PARAMETERS_INFO_UPDATE_FLAGS fWinIni);
    }
}
namespace Windows.Win32.Foundation
{
    using global::System;
    using global::System.CodeDom.Compiler;

    /// <summary>
    /// Represents a Win32 HANDLE.
    /// </summary>
    /// <remarks>
    /// <para>The header that defines the HANDLE type is in the WINDOWS.H header for user-mode applications or the WDM.H header for
    /// kernel-mode drivers. Collectively, these headers are known as WinDef.h.</para>
    /// </remarks>
    /// <see href="https://docs.microsoft.com/windows/win32/winprog/windows-data-types#HANDLE"/>
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.366+a54876f658.RR")]
    [global::System.Diagnostics.DebuggerDisplay("{Value}")]
    internal readonly unsafe struct HANDLE : global::System.IEquatable<HANDLE>
    {
        /// <summary>
        /// The value of the handle.
        /// </summary>
        internal readonly void* Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="HANDLE"/> struct.
        /// </summary>
        /// <param name="value">The value of the handle.</param>
        internal HANDLE(void* value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HANDLE"/> struct.
        /// </summary>
        /// <param name="value">The value of the handle.</param>
        internal HANDLE(nint value)
            : this((void*)value)
        {
        }

        /// <summary>
        /// Gets a value representing a null handle.
        /// </summary>
        internal static HANDLE Null => default;

        /// <summary>
        /// Gets a value indicating whether the handle is null.
        /// </summary>
        internal bool IsNull => (nuint)(nint)this.Value == 0;

        /// <inheritdoc />
        public static implicit operator void*(HANDLE value)
        {
            return value.Value;
        }

        /// <inheritdoc />
        public static explicit operator HANDLE(void* value)
        {
            return new HANDLE(value);
        }

        /// <inheritdoc />
        public bool Equals(HANDLE other)
        {
            return this.Value == other.Value;
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            return obj is HANDLE other && this.Equals(other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return unchecked((int)this.Value);
        }

        /// <inheritdoc />
        public override string? ToString()
        {
            return $"0x{(nuint)this.Value:x}";
        }

        /// <inheritdoc />
        public static bool operator ==(HANDLE left, HANDLE right)
        {
            return left.Value == right.Value;
        }

        /// <inheritdoc />
        public static bool operator !=(HANDLE left, HANDLE right)
        {
            return !(left == right);
        }

        /// <inheritdoc />
        public static implicit operator nint(HANDLE value)
        {
            return new IntPtr(value.Value);
        }

        /// <inheritdoc />
        public static explicit operator HANDLE(nint value)
        {
            return new HANDLE(value.ToPointer());
        }

        /// <inheritdoc />
        public static explicit operator HANDLE(nuint value)
        {
            return new HANDLE(value.ToPointer());
        }
    }
}
namespace Windows.Win32.Foundation
{
    using global::System;
    using global::System.CodeDom.Compiler;

    /// <summary>
    /// Represents a Win32 HWND.
    /// </summary>
    /// <remarks>
    /// <para>An <c>Hwnd</c> is used to uniquely identify a window.</para>
    /// <para>Many functions accept an <c><see cref="Windows.Win32.Foundation.HWND"/></c> as a parameter.To retrieve an <c><see cref="Windows.Win32.Foundation.HWND"/></c>, applications must call a function that returns the <c><see cref="Windows.Win32.Foundation.HWND"/></c>.For example, calls such as CreateWindowEx provide an <c><see cref="Windows.Win32.Foundation.HWND"/></c> as the return value.Other calls such as FindWindow perform a search that is based on given criteria and provide an <c><see cref="Windows.Win32.Foundation.HWND"/></c> as a result to define the window for the attention of the function.</para>
    /// <para>For more info, see <see href="/windows/win32/winmsg/about-messages-and-message-queues">About Messages and Message Queues</see>, <see href="/windows/win32/winmsg/window-features">Window Features</see> in the Programmer's Reference and the <c>Hwnd</c> declared in the WinDef.h header file. <c>Hwnd</c> is defined in WinDef.h as follows:</para>
    /// <para><c>typedef HANDLE HWND;</c></para>
    /// </remarks>
    /// <see href="https://docs.microsoft.com/windows/win32/winmsg/about-windows"/>
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.366+a54876f658.RR")]
    [global::System.Diagnostics.DebuggerDisplay("{Value}")]
    internal readonly unsafe struct HWND : global::System.IEquatable<HWND>
    {
        /// <summary>
        /// The value of the handle.
        /// </summary>
        internal readonly void* Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="HWND"/> struct.
        /// </summary>
        /// <param name="value">The value of the handle.</param>
        internal HWND(void* value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HWND"/> struct.
        /// </summary>
        /// <param name="value">The value of the handle.</param>
        internal HWND(nint value)
            : this((void*)value)
        {
        }

        /// <summary>
        /// Gets a value representing a null handle.
        /// </summary>
        internal static HWND Null => default;

        /// <summary>
        /// Gets a value indicating whether the handle is null.
        /// </summary>
        internal bool IsNull => (nuint)(nint)this.Value == 0;

        /// <inheritdoc />
        public static implicit operator void*(HWND value)
        {
            return value.Value;
        }

        /// <inheritdoc />
        public static explicit operator HWND(void* value)
        {
            return new HWND(value);
        }

        /// <inheritdoc />
        public bool Equals(HWND other)
        {
            return this.Value == other.Value;
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            return obj is HWND other && this.Equals(other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return unchecked((int)this.Value);
        }

        /// <inheritdoc />
        public override string? ToString()
        {
            return $"0x{(nuint)this.Value:x}";
        }

        /// <inheritdoc />
        public static bool operator ==(HWND left, HWND right)
        {
            return left.Value == right.Value;
        }

        /// <inheritdoc />
        public static bool operator !=(HWND left, HWND right)
        {
            return !(left == right);
        }

        /// <inheritdoc />
        public static implicit operator nint(HWND value)
        {
            return new IntPtr(value.Value);
        }

        /// <inheritdoc />
        public static explicit operator HWND(nint value)
        {
            return new HWND(value.ToPointer());
        }

        /// <inheritdoc />
        public static explicit operator HWND(nuint value)
        {
            return new HWND(value.ToPointer());
        }

        /// <inheritdoc />
        public static implicit operator HANDLE(HWND value)
        {
            return new HANDLE(value.Value);
        }
    }
}
