/*
 * An x, y point, laid out sequentially like WindowPlacement.
 */
using System.Runtime.InteropServices;

namespace LorbeRel.Core.Models.Settings;

[StructLayout(LayoutKind.Sequential)]
public struct WindowPoint
{
    public int X { get; set; }

    public int Y { get; set; }
}
