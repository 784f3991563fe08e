/*
 * Extends the charting toolkit's column data point with a highlight brush and a hover flag, which
 * default to null and false. It gives the point a default style keyed by its own type. The class
 * sets neither property; both only carry values for a style or template.
 */
namespace LorbeRel.Views.DashboardOld.Controls;

using System.Windows.Media;
using System.Windows;
using DependencyProperty = System.Windows.DependencyProperty;
using PropertyMetadata = System.Windows.PropertyMetadata;
using ColumnDataPoint = System.Windows.Controls.DataVisualization.Charting.ColumnDataPoint;
using FrameworkElement = System.Windows.FrameworkElement;
using FrameworkPropertyMetadata = System.Windows.FrameworkPropertyMetadata;

/// <summary>
///     Custom column data point which allows highlighting.
/// </summary>
public class NordColumnDataPoint : ColumnDataPoint
{
    public static readonly DependencyProperty HighlightBrushProperty = DependencyProperty.Register("HighlightBrush", typeof(Brush), typeof(NordColumnDataPoint), new PropertyMetadata(null));
    public static readonly DependencyProperty IsColumnHoveredProperty = DependencyProperty.Register("IsColumnHovered", typeof(bool), typeof(NordColumnDataPoint), new PropertyMetadata(false));

    public Brush HighlightBrush
    {
        get => (Brush)GetValue(HighlightBrushProperty);
        set => SetValue(HighlightBrushProperty, value);
    }

    public bool IsColumnHovered
    {
        get => (bool)GetValue(IsColumnHoveredProperty);
        set => SetValue(IsColumnHoveredProperty, value);
    }

    static NordColumnDataPoint()
    {
        // Replaces the inherited ColumnDataPoint style key with typeof(NordColumnDataPoint), so
        // the theme style for this type is used in place of the toolkit's column style.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(NordColumnDataPoint), new FrameworkPropertyMetadata(typeof(NordColumnDataPoint)));
    }
}
