// Stands in for System.Windows.Controls.DataVisualization.Toolkit (not served): an axis over a range of values; it keeps the
// range it is given and has no minor ticks of its own.
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class RangeAxis : Axis
    {
        protected Range<IComparable> ActualRange { get; set; }

        protected virtual IEnumerable<IComparable> GetMinorTickMarkValues(Size availableSize) => Enumerable.Empty<IComparable>();
    }
}
