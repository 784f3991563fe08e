using System.IO;

namespace LorbeRel.Application.Extensions;

public static class StringExtensions
{
    public static string ToStringOrEmpty(this object value) => value?.ToString() ?? string.Empty;

    /// <summary>
    /// The file name's extension with its dot (".txt"), or empty for a name without one or one
    /// Path can't read.
    /// </summary>
    public static string ToExtensionSafe(this string fileName)
    {
        try
        {
            return Path.GetExtension(fileName) ?? string.Empty;
        }
        catch (System.ArgumentException)
        {
            return string.Empty;
        }
    }

    public static string ToFileNameWithoutExtensionSafe(this string fileName)
    {
        try
        {
            return Path.GetFileNameWithoutExtension(fileName) ?? string.Empty;
        }
        catch (System.ArgumentException)
        {
            return fileName ?? string.Empty;
        }
    }
}
