/*
 * A header button whose icon data, icon size and hover brushes are dependency properties a style
 * can bind to. The static constructor points default style lookup at this type. The instance
 * constructor marks the button hit-testable inside a WindowChrome caption area, so clicks reach it
 * instead of the window's title-bar handling; an exception there is logged and construction
 * continues.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shell;
using LorbeRel.Core.Abstract.Log.Logging;

namespace LorbeRel.Views.Header.Controls
{
  /// <summary>
  /// Represents button in LorbeRel's header.
  /// </summary>
  public class HeaderButton : Button
  {
    /// <summary>
    /// Icon data as a string, empty by default; icon width and height both default to 10.
    /// </summary>
    public static readonly DependencyProperty DataProperty = DependencyProperty.Register("DataProperty", typeof(string), typeof(HeaderButton), new PropertyMetadata(""));
    public static readonly DependencyProperty DataHeightProperty = DependencyProperty.Register("DataHeightProperty", typeof(double), typeof(HeaderButton), new PropertyMetadata(10D));
    public static readonly DependencyProperty DataWidthProperty = DependencyProperty.Register("DataWidthProperty", typeof(double), typeof(HeaderButton), new PropertyMetadata(10D));
    /// <summary>
    /// Both hover brushes default to transparent, so hovering shows no color until a style or
    /// caller sets them.
    /// </summary>
    public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(Brush), typeof(HeaderButton), new PropertyMetadata(Brushes.Transparent));
    public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(Brush), typeof(HeaderButton), new PropertyMetadata(Brushes.Transparent));

    private readonly ILog _log = LogProvider.GetCurrentClassLogger();

    static HeaderButton()
    {
      // Without this override the control would take the plain Button style instead of a style
      // keyed by HeaderButton.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(HeaderButton), new FrameworkPropertyMetadata(typeof(HeaderButton)));
    }

    public HeaderButton()
    {
      try
      {
        SetValue(WindowChrome.IsHitTestVisibleInChromeProperty, true);
      }
      catch (Exception e)
      {
        // The exception is logged and swallowed, leaving the button usable but possibly not
        // clickable in the chrome area.
        _log.Error("Desktop composition is disabled. " + e);
      }
    }

    public Brush HoverBackground
    {
      get => (Brush)GetValue(HoverBackgroundProperty);
      set => SetValue(HoverBackgroundProperty, value);
    }

    public Brush HoverForeground
    {
      get => (Brush)GetValue(HoverForegroundProperty);
      set => SetValue(HoverForegroundProperty, value);
    }

    public double DataWidth
    {
      get => (double)GetValue(DataWidthProperty);
      set => SetValue(DataWidthProperty, value);
    }

    public double DataHeight
    {
      get => (double)GetValue(DataHeightProperty);
      set => SetValue(DataHeightProperty, value);
    }

    public string Data
    {
      get => (string)GetValue(DataProperty);
      set => SetValue(DataProperty, value);
    }
  }
}
