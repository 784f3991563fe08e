/*
 * Four edge coordinates; sequential layout keeps Left, Top, Right, Bottom in declared order.
 */
using System.Runtime.InteropServices;

namespace LorbeRel.Core.Models.Settings;

[StructLayout(LayoutKind.Sequential)]
public struct WindowRect
{
    public int Left { get; set; }

    public int Top { get; set; }

    public int Right { get; set; }

    public int Bottom { get; set; }
}
