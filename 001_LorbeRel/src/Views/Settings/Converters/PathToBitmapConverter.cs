/*
 * Turns a file path into a small WPF image. A .png path is redrawn at 20 by 20 pixels over the
 * system window glass color; any other path yields the shell icon associated with that file. Both
 * branches save a PNG into memory and load it through BitmapFrame. A null input, a missing icon or
 * any exception gives null.
 */
#nullable enable
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Color = System.Drawing.Color;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

namespace LorbeRel.Views.Settings.Converters;

public class PathToBitmapConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object parameter, CultureInfo culture)
    {
        try
        {
            if (value == null)
            {
                return null;
            }

            // The extension check is an exact, case-sensitive match, so a path ending in .PNG
            // takes the associated-icon branch instead.
            if (Path.GetExtension(value.ToString())!.Equals(".png"))
            {
                System.Windows.Media.Brush background = SystemParameters.WindowGlassBrush;
                using var sourceImage = Image.FromFile(value.ToString()!);
                // 24-bit RGB has no alpha channel, so transparent parts of the PNG show the filled
                // background color.
                using var bitmap = new Bitmap(width: 20, height: 20, format: PixelFormat.Format24bppRgb);
                using (Graphics gr = Graphics.FromImage(bitmap))
                {
                    System.Drawing.Brush brush = new SolidBrush((Color)new System.Drawing.ColorConverter()
                        .ConvertFromString(new BrushConverter().ConvertToString(background)!)!);
                    gr.FillRectangle(brush, new Rectangle(0, 0, 20, 20));
                    gr.DrawImage(sourceImage, 0, 0, bitmap.Height, bitmap.Width);
                }

                var imageStream = new MemoryStream();
                bitmap.Save(imageStream, ImageFormat.Png);
                // Rewinds the stream so BitmapFrame decodes from the first byte rather than from
                // the end position left by Save.
                imageStream.Seek(0, SeekOrigin.Begin);
                return BitmapFrame.Create(imageStream);
            }

            var icon = Icon.ExtractAssociatedIcon(value.ToString()!);

            if (icon == null)
            {
                return null;
            }

            using var bmp = icon.ToBitmap();

            var stream = new MemoryStream();
            bmp.Save(stream, ImageFormat.Png);
            stream.Seek(0, SeekOrigin.Begin);
            return BitmapFrame.Create(stream);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Only one-way conversion is supported; binding back from an image to a path throws.
    /// </summary>
    public object ConvertBack(object? value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
