/*
 * Converts a bound file name into a large file-type icon chosen by its extension. Convert turns
 * the value into a string, takes the extension from it, and passes that to ToIconTypeLg.
 * ToIconTypeLg matches the extension against fixed groups for archives, documents, images, video,
 * audio and executables, and returns the generic icon for anything else. Only the one-way
 * conversion is supported, and ConvertBack throws.
 */
using System.Globalization;
using System.Windows.Data;
using BrareVan.UI.Aurora.Controls.Controls.Icons;
using LorbeRel.Application.Extensions;

namespace LorbeRel.Views.InAppNotifications.Converters;

public class FullFileNameToIconConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return ToIconTypeLg(value.ToStringOrEmpty().ToExtensionSafe());
    }
        
    public static IconTypes ToIconTypeLg(string extension)
    {
        // Lowercasing makes ".PNG" and ".png" both map to the image icon, and the patterns include
        // the leading dot, so "png" without one falls through to FileOtherLg.
        return extension.ToLowerInvariant() switch
        {
            ".zip" or ".7z" or ".iso" or ".tar" or ".gz" or ".tgz"
                or ".dmg" or ".rar" or ".cab" or ".bz2" or ".lzma" => IconTypes.FileArchiveLg,

            ".doc" or ".docx" or ".xls" or ".xlsx" or ".ppt" or ".pptx"
                or ".odt" or ".ods" or ".odp" or ".odg" or ".pdf"
                or ".mdb" or ".txt" => IconTypes.FileTextLg,

            ".bmp" or ".gif" or ".jpg" or ".jpeg" or ".png" or ".tiff"
                or ".eps" or ".psd" or ".ai" or ".raw" or ".svg" or ".pdn"
                or ".xcf" => IconTypes.FileImageLg,

            ".avi" or ".wmv" or ".mpg" or ".mp4" or ".mov" or ".mkv"
                or ".flv" or ".h264" or ".h265" or ".rm" => IconTypes.FileVideoLg,

            ".mp3" or ".m4a" or ".wav" or ".wma" or ".aac" or ".ogg" or ".flac" => IconTypes.FileAudioLg,

            ".exe" or ".dll" or ".jar" or ".bat" or ".cmd" or ".run" or ".ps1" or ".apk" => IconTypes.FileExecutableLg,

            _ => IconTypes.FileOtherLg
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
