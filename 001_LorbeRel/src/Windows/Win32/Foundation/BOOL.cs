/*
 * Holds a Win32 BOOL as a 32-bit int, so native calls can pass and return it unchanged. Any
 * non-zero value converts to true. Building one from a bool stores only 1 or 0.
 */
namespace Windows.Win32.Foundation;

/// <summary>
/// The Win32 BOOL the generated PInvoke methods return (CsWin32 generated it beside HWND and HANDLE).
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.366+a54876f658.RR")]
[global::System.Diagnostics.DebuggerDisplay("{Value}")]
internal readonly struct BOOL : global::System.IEquatable<BOOL>
{
    internal readonly int Value;

    internal BOOL(bool value) => Value = value ? 1 : 0;

    internal BOOL(int value) => Value = value;

    public static implicit operator bool(BOOL value) => value.Value != 0;

    public static implicit operator BOOL(bool value) => new(value);

    public static explicit operator BOOL(int value) => new(value);

    /// <summary>
    /// Compares the stored ints, so BOOL 1 and BOOL 2 both convert to true yet are not equal.
    /// </summary>
    public bool Equals(BOOL other) => Value == other.Value;

    public override bool Equals(object? obj) => obj is BOOL other && Equals(other);

    public override int GetHashCode() => Value.GetHashCode();

    public static bool operator ==(BOOL left, BOOL right) => left.Equals(right);

    public static bool operator !=(BOOL left, BOOL right) => !left.Equals(right);
}
