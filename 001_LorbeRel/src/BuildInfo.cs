/*
 * Holds the build timestamp as a fixed UTC DateTime built from ticks.
 */
using System;

namespace LorbeRel;

internal static class BuildInfo
{
    internal static readonly DateTime BuildDateUtc = DateTime.SpecifyKind(
        new DateTime(639130693244584732),
        DateTimeKind.Utc
    );
}
