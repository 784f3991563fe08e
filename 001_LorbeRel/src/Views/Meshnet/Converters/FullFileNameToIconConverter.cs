/*
 * Maps a bound file name to one of the 24-pixel outline file icons by its extension. Convert turns
 * the value into a string, takes its extension through the ToStringOrEmpty and ToExtensionSafe
 * helpers, then hands it to the static ToIconType24, which other code can also call directly.
 */
#nullable enable

using System;
using System.Globalization;
using System.Windows.Data;
using Melranex.UI.Controls.Controls.Icons;
using LorbeRel.Application.Extensions;

namespace LorbeRel.Views.Meshnet.Converters;

public class FullFileNameToIconConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object parameter, CultureInfo culture)
    {
        var extension = value.ToStringOrEmpty().ToExtensionSafe();
        return ToIconType24(extension);
    }

    /// <summary>
    /// The extension is lowered first, so ".JPG" becomes ".jpg" and gets the image icon. The keys
    /// include the leading dot, so a bare "jpg", an empty string or an unlisted extension falls
    /// through to File24Blank.
    /// </summary>
    public static IconTypes ToIconType24(string extension) => extension.ToLowerInvariant() switch
    {
        ".zip" or ".7z" or ".iso" or ".tar" or ".gz" or ".tgz" or ".dmg" or ".rar" or ".cab" or ".bz2" or ".lzma" =>
            IconTypes.File24ZipOutline,
        ".doc" or ".docx" or ".xls" or ".xlsx" or ".ppt" or ".pptx" or ".odt" or ".ods" or ".odp" or ".odg" or ".pdf"
        or
        ".mdb" or ".txt" => IconTypes.File24TextOutline,
        ".bmp" or ".gif" or ".jpg" or ".jpeg" or ".png" or ".tiff" or ".eps" or ".psd" or ".ai" or ".raw" or ".svg"
            or ".pdn"
            or ".xcf" => IconTypes.File24ImageOutline,
        ".avi" or ".wmv" or ".mpg" or ".mp4" or ".mov" or ".mkv" or ".flv" or ".h264" or ".h265" or ".rm" =>
            IconTypes.File24MediaOutline,
        ".mp3" or ".m4a" or ".wav" or ".wma" or ".aac" or ".ogg" or ".flac" => IconTypes.File24AudioOutline,
        ".exe" or ".dll" or ".jar" or ".bat" or ".cmd" or ".run" or ".ps1" or ".apk" => IconTypes.File24ExecOutline,
        _ => IconTypes.File24Blank
    };

    /// <summary>
    /// Only one-way bindings can use this converter, because a binding that writes back would throw
    /// here.
    /// </summary>
    public object ConvertBack(object? value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotImplementedException();
}
