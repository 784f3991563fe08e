// Stands in for SharpVectors (not served): a content control that scales and pans its content; SnapTo/AnimatedSnapTo centre a content point.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SharpVectors.Runtime
{
    public class ZoomPanControl : ContentControl
    {
        public static readonly DependencyProperty ContentScaleProperty =
            DependencyProperty.Register(nameof(ContentScale), typeof(double), typeof(ZoomPanControl), new PropertyMetadata(1.0, OnViewChanged));

        public static readonly DependencyProperty ContentOffsetXProperty =
            DependencyProperty.Register(nameof(ContentOffsetX), typeof(double), typeof(ZoomPanControl), new PropertyMetadata(0.0, OnViewChanged));

        public static readonly DependencyProperty ContentOffsetYProperty =
            DependencyProperty.Register(nameof(ContentOffsetY), typeof(double), typeof(ZoomPanControl), new PropertyMetadata(0.0, OnViewChanged));

        public static readonly DependencyProperty AnimationDurationProperty =
            DependencyProperty.Register(nameof(AnimationDuration), typeof(double), typeof(ZoomPanControl), new PropertyMetadata(0.4));

        private readonly ScaleTransform _scale = new();
        private readonly TranslateTransform _translate = new();
        private readonly TransformGroup _transform = new();

        public ZoomPanControl()
        {
            _transform.Children.Add(_translate);
            _transform.Children.Add(_scale);
            ClipToBounds = true;
        }

        public double ContentScale
        {
            get => (double)GetValue(ContentScaleProperty);
            set => SetValue(ContentScaleProperty, value);
        }

        public double ContentOffsetX
        {
            get => (double)GetValue(ContentOffsetXProperty);
            set => SetValue(ContentOffsetXProperty, value);
        }

        public double ContentOffsetY
        {
            get => (double)GetValue(ContentOffsetYProperty);
            set => SetValue(ContentOffsetYProperty, value);
        }

        /// <summary>
        /// Duration in seconds of AnimatedSnapTo.
        /// </summary>
        public double AnimationDuration
        {
            get => (double)GetValue(AnimationDurationProperty);
            set => SetValue(AnimationDurationProperty, value);
        }

        /// <summary>
        /// Moves the view at once so the content point is in its centre.
        /// </summary>
        public void SnapTo(Point contentPoint)
        {
            BeginAnimation(ContentOffsetXProperty, null);
            BeginAnimation(ContentOffsetYProperty, null);
            ContentOffsetX = CentredOffsetX(contentPoint);
            ContentOffsetY = CentredOffsetY(contentPoint);
        }

        /// <summary>
        /// Moves the view over AnimationDuration so the content point ends in its centre.
        /// </summary>
        public void AnimatedSnapTo(Point contentPoint)
        {
            var duration = TimeSpan.FromSeconds(AnimationDuration);
            BeginAnimation(ContentOffsetXProperty, new DoubleAnimation(CentredOffsetX(contentPoint), duration));
            BeginAnimation(ContentOffsetYProperty, new DoubleAnimation(CentredOffsetY(contentPoint), duration));
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            if (oldContent is UIElement oldElement)
            {
                oldElement.RenderTransform = Transform.Identity;
            }

            if (newContent is UIElement newElement)
            {
                newElement.RenderTransform = _transform;
            }
        }

        private double CentredOffsetX(Point contentPoint) => contentPoint.X - ActualWidth / ContentScale / 2;

        private double CentredOffsetY(Point contentPoint) => contentPoint.Y - ActualHeight / ContentScale / 2;

        private static void OnViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (ZoomPanControl)d;
            control._scale.ScaleX = control._scale.ScaleY = control.ContentScale;
            control._translate.X = -control.ContentOffsetX;
            control._translate.Y = -control.ContentOffsetY;
        }
    }
}
