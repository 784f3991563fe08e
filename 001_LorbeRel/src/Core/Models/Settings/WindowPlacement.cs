using System.Runtime.InteropServices;

namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The main window's placement as Win32 GetWindowPlacement/SetWindowPlacement take it (WINDOWPLACEMENT).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public class WindowPlacement
{
    public int Length { get; set; }

    public int Flags { get; set; }

    public int ShowCommand { get; set; }

    public WindowPoint MinPosition { get; set; }

    public WindowPoint MaxPosition { get; set; }

    public WindowRect NormalPosition { get; set; }
}
