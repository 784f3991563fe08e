// The LorbeRel controls library (LorbeRel.Controls assembly): an icon loaded from a path; Retry asks to load it again when it failed.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace LorbeRel.Controls
{
    public class TileIcon : Image
    {
        public static readonly DependencyProperty RetryProperty =
            DependencyProperty.Register(nameof(Retry), typeof(bool), typeof(TileIcon), new PropertyMetadata(false));

        public TileIcon()
        {
            ImageFailed += OnImageFailed;
        }

        public bool Retry
        {
            get => (bool)GetValue(RetryProperty);
            set => SetValue(RetryProperty, value);
        }

        private void OnImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
            if (!Retry || Source is not BitmapImage { UriSource: Uri uri })
            {
                return;
            }

            Retry = false;
            Source = new BitmapImage(uri);
        }
    }
}
