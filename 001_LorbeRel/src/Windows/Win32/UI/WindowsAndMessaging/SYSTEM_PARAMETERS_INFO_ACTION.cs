namespace Windows.Win32.UI.WindowsAndMessaging;

/// <summary>
/// The SystemParametersInfo actions (CsWin32 generates the ones a caller names; none is named yet).
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.366+a54876f658.RR")]
internal enum SYSTEM_PARAMETERS_INFO_ACTION : uint
{
}
