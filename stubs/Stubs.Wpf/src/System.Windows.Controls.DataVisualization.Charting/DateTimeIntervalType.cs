// Stands in for System.Windows.Controls.DataVisualization.Toolkit (not served): the unit of a date-time axis interval.
namespace System.Windows.Controls.DataVisualization.Charting
{
    public enum DateTimeIntervalType
    {
        Auto,
        Milliseconds,
        Seconds,
        Minutes,
        Hours,
        Days,
        Weeks,
        Months,
        Years
    }
}
