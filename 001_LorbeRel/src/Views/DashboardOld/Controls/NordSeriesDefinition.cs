/*
 * Adds seven dependency properties to the charting toolkit's SeriesDefinition. They cover legend
 * visibility, rounding of contacting corners with a radius, highlighting of the last data point
 * with a brush, and two flags for averaging. The class only stores these values: it reads none of
 * them and overrides nothing. Their effect therefore depends entirely on the code and templates
 * that query a series definition.
 */
namespace LorbeRel.Views.DashboardOld.Controls;

using System.Windows;
using System.Windows.Media;
using System.Windows.Controls.DataVisualization.Charting;
using DependencyProperty = System.Windows.DependencyProperty;
using PropertyMetadata = System.Windows.PropertyMetadata;
using SeriesDefinition = System.Windows.Controls.DataVisualization.Charting.SeriesDefinition;

/// <summary>
///     Custom series definition with special properties added to ignore particular series during data point averaging.
/// </summary>
public class NordSeriesDefinition : SeriesDefinition
{
    /// <summary>
    /// This is the only default that is true: a series counts as shown in the legend unless
    /// ShowInLegend is set to false.
    /// </summary>
    public static readonly DependencyProperty ShowInLegendProperty = DependencyProperty.Register("ShowInLegend", typeof(bool), typeof(NordSeriesDefinition), new PropertyMetadata(true));
    public static readonly DependencyProperty RoundContactingCornersProperty = DependencyProperty.Register("RoundContactingCorners", typeof(bool), typeof(NordSeriesDefinition), new PropertyMetadata(false));
    /// <summary>
    /// default(CornerRadius) has all four radii at zero, so the radius is zero on every corner
    /// until a value is set, whatever RoundContactingCorners says.
    /// </summary>
    public static readonly DependencyProperty ContactingCornerRadiusProperty = DependencyProperty.Register("ContactingCornerRadius", typeof(CornerRadius), typeof(NordSeriesDefinition), new PropertyMetadata(default(CornerRadius)));
    public static readonly DependencyProperty HighlightLastDataPointProperty = DependencyProperty.Register("HighlightLastDataPoint", typeof(bool), typeof(NordSeriesDefinition), new PropertyMetadata(false));
    /// <summary>
    /// The brush defaults to null and is separate from HighlightLastDataPoint, so turning the flag
    /// on leaves the brush null until one is given.
    /// </summary>
    public static readonly DependencyProperty HighlightBrushProperty = DependencyProperty.Register("HighlightBrush", typeof(Brush), typeof(NordSeriesDefinition), new PropertyMetadata(null));
    /// <summary>
    /// Both averaging flags default to false and are independent, so setting one leaves the other
    /// unchanged.
    /// </summary>
    public static readonly DependencyProperty AppearsInAverageProperty = DependencyProperty.Register("AppearsInAverage", typeof(bool), typeof(NordSeriesDefinition), new PropertyMetadata(false));
    public static readonly DependencyProperty IsBaseForAverageProperty = DependencyProperty.Register("IsBaseForAverage", typeof(bool), typeof(NordSeriesDefinition), new PropertyMetadata(false));

    public bool IsBaseForAverage
    {
        get => (bool)GetValue(IsBaseForAverageProperty);
        set => SetValue(IsBaseForAverageProperty, value);
    }

    public bool AppearsInAverage
    {
        get => (bool)GetValue(AppearsInAverageProperty);
        set => SetValue(AppearsInAverageProperty, value);
    }

    public Brush HighlightBrush
    {
        get => (Brush)GetValue(HighlightBrushProperty);
        set => SetValue(HighlightBrushProperty, value);
    }

    public bool HighlightLastDataPoint
    {
        get => (bool)GetValue(HighlightLastDataPointProperty);
        set => SetValue(HighlightLastDataPointProperty, value);
    }

    public CornerRadius ContactingCornerRadius
    {
        get => (CornerRadius)GetValue(ContactingCornerRadiusProperty);
        set => SetValue(ContactingCornerRadiusProperty, value);
    }

    public bool RoundContactingCorners
    {
        get => (bool)GetValue(RoundContactingCornersProperty);
        set => SetValue(RoundContactingCornersProperty, value);
    }

    public bool ShowInLegend
    {
        get => (bool)GetValue(ShowInLegendProperty);
        set => SetValue(ShowInLegendProperty, value);
    }
}
