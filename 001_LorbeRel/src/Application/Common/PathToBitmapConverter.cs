/*
 * Produces a small WPF image for a file path. PNG files are drawn scaled to 20x20 over a solid
 * fill in the system window glass color and re-encoded as PNG. Any other path gets the icon
 * Windows associates with that file, converted to a PNG frame. A missing file, null value or other
 * failure makes Convert return null rather than throwing.
 */
using System;
using System.Windows.Data;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Brush = System.Windows.Media.Brush;
using Color = System.Drawing.Color;
using ColorConverter = System.Drawing.ColorConverter;

namespace LorbeRel.Application.Common
{
    public class PathToBitmapConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // The extension test is case-sensitive, so a path ending in .PNG takes the
                // associated-icon branch.
                if(Path.GetExtension(value.ToString()).Equals(".png"))
                {
                    Brush bgBrush = SystemParameters.WindowGlassBrush;
                    using (var appIcon = Image.FromFile(value.ToString()))
                    using (Bitmap bitmapWithBg = new Bitmap(20, 20, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                    {
                        using (Graphics gfx = Graphics.FromImage(bitmapWithBg))
                        {
                            // Moves the WPF brush color into System.Drawing through its string
                            // form, such as a hex ARGB string, read back by the GDI+
                            // ColorConverter.
                            var brush = new SolidBrush((Color)new ColorConverter().ConvertFromString(new BrushConverter().ConvertToString(bgBrush)));
                            gfx.FillRectangle(brush, new Rectangle(0, 0, 20, 20));
                            // Draws the icon stretched to the full 20x20 canvas regardless of its
                            // own size.
                            gfx.DrawImage(appIcon, 0, 0, bitmapWithBg.Height, bitmapWithBg.Width);
                        }

                        // The stream stays open because the returned BitmapFrame is created from
                        // it.
                        MemoryStream memoryStream = new MemoryStream();
                        bitmapWithBg.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                        memoryStream.Seek(0, SeekOrigin.Begin);
                        return BitmapFrame.Create(memoryStream);
                    }
                }

                // Returns null when no associated icon exists; a missing file throws and is caught
                // below.
                var imageIcon = Icon.ExtractAssociatedIcon(value.ToString());
                if (imageIcon == null)
                {
                    return null;
                }

                using (var bmp = imageIcon.ToBitmap())
                {
                    MemoryStream memoryStream = new MemoryStream();
                    bmp.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                    memoryStream.Seek(0, SeekOrigin.Begin);

                    return BitmapFrame.Create(memoryStream);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
