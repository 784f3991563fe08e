/*
 * Raises OutsideAction while IsOpen is true, either when the user presses the left or right mouse
 * button in the host window outside this control's bounds, or when that window moves or resizes.
 * On its first Loaded event it finds the host window, falling back to the application's main
 * window, and subscribes to the window's preview mouse-down, LocationChanged and SizeChanged
 * events. On Unloaded it removes those handlers and subscribes to Loaded again, so the window
 * handlers are attached at most once per load and unload cycle. A click is ignored when its
 * original source, or any element above it, has a Name equal to ExcludedSourceName.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace LorbeRel.Views.InAppNotifications.Controls;

public class OutsideClicksRaisingContainerControl : ContentControl
{
    public static readonly DependencyProperty IsOpenProperty =
        DependencyProperty.Register(
        nameof(IsOpen),
        typeof(bool),
        typeof(OutsideClicksRaisingContainerControl));

    public static readonly DependencyProperty ExcludedSourceNameProperty =
        DependencyProperty.Register(
            nameof(ExcludedSourceName),
            typeof(string),
            typeof(OutsideClicksRaisingContainerControl));

    /// <summary>
    /// Set when window handlers are attached and cleared when they are removed, so a repeated
    /// Loaded or Unloaded event does nothing the second time.
    /// </summary>
    private bool _alreadyLoaded;

    protected Window ParentWindow;
        
    public event EventHandler OutsideAction;

    public bool IsOpen
    {
        get => (bool)GetValue(IsOpenProperty);

        set => SetValue(IsOpenProperty, value);
    }

    public string ExcludedSourceName
    {
        get => (string)GetValue(ExcludedSourceNameProperty);
        set => SetValue(ExcludedSourceNameProperty, value);
    }

    public OutsideClicksRaisingContainerControl()
    {
        Loaded += OnLoaded;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        if (_alreadyLoaded)
        {
            return;
        }

        _alreadyLoaded = true;

        // The main-window fallback covers the case where this control has no window ancestor, for
        // example when it is hosted outside the window's tree.
        ParentWindow = Window.GetWindow(this) ?? System.Windows.Application.Current?.MainWindow;

        if (ParentWindow == null)
        {
            return;
        }

        ParentWindow.LocationChanged += OnParentWindowLocationChanged;
        ParentWindow.PreviewMouseLeftButtonDown += TryRaiseOutsideAction;
        ParentWindow.PreviewMouseRightButtonDown += TryRaiseOutsideAction;
        ParentWindow.SizeChanged += OnParentWindowLocationChanged;

        // Loaded is swapped for Unloaded so the attach and detach steps alternate.
        Loaded -= OnLoaded;
        Unloaded += OnUnloaded;
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        if (!_alreadyLoaded)
        {
            return;
        }

        _alreadyLoaded = false;

        // The window found at load is kept so the handlers are removed from the window they were
        // attached to.
        ParentWindow ??= Window.GetWindow(this) ?? System.Windows.Application.Current?.MainWindow;

        if (ParentWindow == null)
        {
            return;
        }

        ParentWindow.LocationChanged -= OnParentWindowLocationChanged;
        ParentWindow.PreviewMouseLeftButtonDown -= TryRaiseOutsideAction;
        ParentWindow.PreviewMouseRightButtonDown -= TryRaiseOutsideAction;
        ParentWindow.SizeChanged -= OnParentWindowLocationChanged;

        Unloaded -= OnUnloaded;
        // Subscribing to Loaded again lets the control attach its handlers anew if it is later put
        // back into a loaded tree.
        Loaded += OnLoaded;
    }

    /// <summary>
    /// Moving or resizing the window counts as an outside action wherever the pointer is.
    /// </summary>
    private void OnParentWindowLocationChanged(object sender, EventArgs e)
    {
        if (IsOpen)
        {
            RaiseOutsideAction();
        }
    }

    private void TryRaiseOutsideAction(object sender, RoutedEventArgs e)
    {
        if (IsClickFromExcludedSource(e.OriginalSource as DependencyObject))
        {
            return;
        }

        // The position is relative to this control's top-left corner, so a press at (-5, 10) is to
        // its left and falls outside.
        var mousePosition = Mouse.PrimaryDevice.GetPosition(this);

        if (IsPointInsideElementScope(this, mousePosition))
        {
            return;
        }

        if (IsOpen)
        {
            RaiseOutsideAction();
        }
    }

    private bool IsClickFromExcludedSource(DependencyObject source)
    {
        if (string.IsNullOrEmpty(ExcludedSourceName) || source == null)
        {
            return false;
        }

        // Walks from the clicked element up to the root, so a click on any child of the excluded
        // element is excluded too.
        for (var current = source; current != null; current = GetParent(current))
        {
            if (current is FrameworkElement element)
            {
                var elementName = element.Name;
                if (!string.IsNullOrEmpty(elementName) && elementName.Length > 0 && elementName == ExcludedSourceName)
                {
                    return true;
                }
            }
        }

        return false;
    }

    private static DependencyObject GetParent(DependencyObject child)
    {
        // Elements that are not visuals, such as text content elements, have no visual parent, so
        // the logical tree is used for them.
        if (child is not (Visual or Visual3D))
        {
            return LogicalTreeHelper.GetParent(child);
        }

        return VisualTreeHelper.GetParent(child);
    }

    /// <summary>
    /// The edges count as inside: for a 200×100 control, (200, 100) is inside and (200.5, 50) is
    /// outside.
    /// </summary>
    public static bool IsPointInsideElementScope(FrameworkElement element, Point pos)
    {
        return pos.X >= 0 && pos.X <= element.ActualWidth && pos.Y >= 0 && pos.Y <= element.ActualHeight;
    }
        
    private void RaiseOutsideAction()
    {
        OutsideAction?.Invoke(this, EventArgs.Empty);
    }
}
