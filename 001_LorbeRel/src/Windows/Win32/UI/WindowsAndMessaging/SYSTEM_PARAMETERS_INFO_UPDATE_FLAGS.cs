/*
 * Bit flags for how a system parameter change is stored and broadcast.
 */
using System;

namespace Windows.Win32.UI.WindowsAndMessaging;

[Flags]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.366+a54876f658.RR")]
internal enum SYSTEM_PARAMETERS_INFO_UPDATE_FLAGS : uint
{
    SPIF_UPDATEINIFILE = 0x1,
    SPIF_SENDCHANGE = 0x2,
    /// <summary>
    /// Same value as SPIF_SENDCHANGE, so both names set one bit.
    /// </summary>
    SPIF_SENDWININICHANGE = 0x2
}
