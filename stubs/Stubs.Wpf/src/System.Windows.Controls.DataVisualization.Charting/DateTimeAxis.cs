// Stands in for System.Windows.Controls.DataVisualization.Toolkit (not served): a date-time axis that keeps its interval
// settings; the stand-in lays out no ticks of its own.
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class DateTimeAxis : RangeAxis
    {
        public static readonly DependencyProperty ActualIntervalProperty = DependencyProperty.Register(
            nameof(ActualInterval), typeof(double), typeof(DateTimeAxis), new PropertyMetadata(double.NaN));

        public double? Interval { get; set; }

        public DateTimeIntervalType IntervalType { get; set; }

        public double ActualInterval => (double)GetValue(ActualIntervalProperty);

        protected Range<DateTime> ActualDateTimeRange => ActualRange.HasData
            ? new Range<DateTime>((DateTime)ActualRange.Minimum, (DateTime)ActualRange.Maximum)
            : new Range<DateTime>();

        protected virtual IEnumerable<DateTime> GetMajorAxisValues(Size availableSize) => Enumerable.Empty<DateTime>();
    }
}
