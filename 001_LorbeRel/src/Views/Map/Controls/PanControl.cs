/*
 * Moves a templated zoom-and-pan host, either by a left-button drag or on request to a point, with
 * or without animation. OnApplyTemplate finds the host and the content element by name in the
 * template, and later calls act on whatever it found. A drag needs StartPanning, then Pan for each
 * move, then StopPanning, which set, use and clear the panning mode and press point in that order.
 * All public operations share one async lock.
 */
using Microsoft.Extensions.Logging;
using LorbeRel.Core.Concurrency;
using SharpVectors.Runtime;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LorbeRel.Views.Map.Controls
{
    public class PanControl : ContentControl
    {
        /// <summary>
        /// Shared by every public method, each of which keeps the handle from LockAsync until it
        /// returns.
        /// </summary>
        private readonly AsyncLock _asyncLock = new();

        private const string ZoomPanHostName = "ZoomPanHost";
        private const string ContentHostName = "ContentHost";

        /// <summary>
        /// Starts as None; only StartPanning sets Panning and only StopPanning sets None again.
        /// </summary>
        private ZoomPanMouseHandlingMode _mouseHandlingMode;
        /// <summary>
        /// Press point in _contentHost coordinates; Pan measures every move against this same
        /// point.
        /// </summary>
        private Point _origContentMouseDownPoint;
        private MouseButton _mouseButtonDown;
        private FrameworkElement _contentHost;

        public static readonly DependencyProperty ZoomPanHostProperty = DependencyProperty.Register(
                "ZoomPanHost",
                typeof(ZoomPanControl),
                typeof(PanControl)
        );

        public static readonly DependencyProperty AnimationDurationProperty =
            DependencyProperty.Register(
                "AnimationDuration",
                typeof(double),
                typeof(PanControl)
            );

        public static readonly DependencyProperty ContentScaleProperty =
            DependencyProperty.Register(
                "ContentScale",
                typeof(double),
                typeof(PanControl)
            );

        public static readonly DependencyProperty LoggerProperty = DependencyProperty.Register(
                "Logger",
                typeof(ILogger),
                typeof(PanControl),
                new PropertyMetadata(null)
        );

        public ILogger Logger
        {
            get { return (ILogger)GetValue(LoggerProperty); }
            set { SetValue(LoggerProperty, value); }
        }

        public double ContentScale
        {
            get { return (double)GetValue(ContentScaleProperty); }
            set { SetValue(ContentScaleProperty, value); }
        }

        public double AnimationDuration
        {
            get { return (double)GetValue(AnimationDurationProperty); }
            set { SetValue(AnimationDurationProperty, value); }
        }

        public ZoomPanControl ZoomPanHost
        {
            get { return (ZoomPanControl)GetValue(ZoomPanHostProperty); }
            private set { SetValue(ZoomPanHostProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The host's ContentScale is copied once here; ContentScaleProperty has no change
            // callback, so later changes on this control are not forwarded by it.
            if (Template.FindName(ZoomPanHostName, this) is ZoomPanControl zoomPanControl)
            {
                ZoomPanHost = zoomPanControl;
                ZoomPanHost.ContentScale = ContentScale;
            }

            // Without a ContentHost element, _contentHost stays null and positions come from
            // GetPosition(null).
            if (Template.FindName(ContentHostName, this) is FrameworkElement content)
            {
                _contentHost = content;
            }
        }

        public async Task AnimatedPanToPoint(Point point)
        {
            // The handle is kept across the Task.Delay below, so the lock stays taken for the
            // host's AnimationDuration in seconds, e.g. 0.5 seconds for 0.5.
            using var theLock = await _asyncLock.LockAsync();
            // NaN in either coordinate skips the whole call; infinities are not filtered.
            if (ZoomPanHost is not null && IsPointValid(point))
            {
                Logger?.LogInformation("Attempting to animate from [{contentOffsetX};{contentOffsetY}] to [{pointX};{pointY}]", ZoomPanHost.ContentOffsetX, ZoomPanHost.ContentOffsetY, point.X, point.Y);
                // Runs before AnimatedSnapTo so the host has numeric offsets on each axis it
                // starts from.
                PreventNaNInZoomPanHost(point);
                ZoomPanHost.AnimatedSnapTo(point);
                await Task.Delay(TimeSpan.FromSeconds(ZoomPanHost.AnimationDuration));
            }
        }

        public async Task PanToPoint(Point point)
        {
            using var theLock = await _asyncLock.LockAsync();
                
            ZoomPanHost?.SnapTo(point);
        }

        public async Task StartPanning(MouseButtonEventArgs e)
        {
            using var theLock = await _asyncLock.LockAsync();
            ZoomPanHost?.Focus();

            _mouseButtonDown = e.ChangedButton;
            _origContentMouseDownPoint = e.GetPosition(_contentHost);

            // Only the left button starts panning; other buttons leave the mode as it was.
            if (_mouseButtonDown == MouseButton.Left)
            {
                _mouseHandlingMode = ZoomPanMouseHandlingMode.Panning;
            }

            // Captures the mouse on the host so move and release events keep reaching it while
            // dragging outside its bounds.
            if (_mouseHandlingMode != ZoomPanMouseHandlingMode.None)
            {
                ZoomPanHost?.CaptureMouse();
                e.Handled = true;
            }
        }

        public async Task Pan(MouseEventArgs e)
        {
            using var theLock = await _asyncLock.LockAsync();

            if (_mouseHandlingMode == ZoomPanMouseHandlingMode.Panning &&
                ZoomPanHost != null)
            {
                // The offset change is the pointer's travel from the press point in content
                // coordinates: press at (100,50), now at (110,50) gives (10,0), so ContentOffsetX
                // drops by 10.
                Vector pos = e.GetPosition(_contentHost) - _origContentMouseDownPoint;

                ZoomPanHost.ContentOffsetX -= pos.X;
                ZoomPanHost.ContentOffsetY -= pos.Y;
                e.Handled = true;
            }
        }

        public async Task StopPanning(MouseButtonEventArgs e)
        {
            using var theLock = await _asyncLock.LockAsync();

            ZoomPanHost?.ReleaseMouseCapture();

            // Runs for any released button, not just the one recorded in StartPanning.
            _mouseHandlingMode = ZoomPanMouseHandlingMode.None;

            e.Handled = true;
        }
        private bool IsPointValid(Point point)
        {
            return !double.IsNaN(point.X) && !double.IsNaN(point.Y);
        }

        private void PreventNaNInZoomPanHost(Point point)
        {
            // Each axis is repaired on its own, replacing a NaN offset with the target coordinate
            // and logging it as an error.
            if (double.IsNaN(ZoomPanHost.ContentOffsetX))
            {
                Logger?.LogError("Adjusting {propertyName} value [{propertyX}] -> [{pointX}]", nameof(ZoomPanHost.ContentOffsetX), ZoomPanHost.ContentOffsetX, point.X);
                ZoomPanHost.ContentOffsetX = point.X;
            }
            if (double.IsNaN(ZoomPanHost.ContentOffsetY))
            {
                Logger?.LogError("Adjusting {propertyName} value [{propertyY}] -> [{pointY}]", nameof(ZoomPanHost.ContentOffsetY), ZoomPanHost.ContentOffsetY, point.Y);
                ZoomPanHost.ContentOffsetY = point.Y;
            }
        }
    }
}
