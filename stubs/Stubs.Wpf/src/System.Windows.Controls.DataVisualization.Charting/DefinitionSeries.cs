// Stands in for System.Windows.Controls.DataVisualization.Toolkit (not served): a series over series definitions; it keeps
// its data items and legend items (the stand-in fills and places none itself).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public abstract class DefinitionSeries : Control
    {
        public ObservableCollection<object> LegendItems { get; } = new ObservableCollection<object>();

        protected ObservableCollection<DataItem> DataItems { get; } = new ObservableCollection<DataItem>();

        protected abstract DataPoint CreateDataPoint();

        protected virtual void UpdateDataItemPlacement(IEnumerable<DataItem> dataItems)
        {
        }

        /// <summary>
        /// One value of one series definition, with the data point that shows it and its container.
        /// </summary>
        protected class DataItem
        {
            public SeriesDefinition SeriesDefinition { get; set; }

            public DataPoint DataPoint { get; set; }

            public UIElement Container { get; set; }

            public int Index { get; set; }

            public object ActualIndependentValue { get; set; }

            public IComparable ActualDependentValue { get; set; }
        }
    }
}
