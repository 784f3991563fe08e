/*
 * Draws a 100%-stacked column chart whose segments are rescaled to a fixed pixel height, with
 * rounded outer and contacting corners, a hover enlargement and an optional line marking an
 * average percentage. Data items are grouped by their independent value into _dataItemColumns as
 * DataItems changes. Every change, and every base placement pass, rebuilds each column's heights,
 * vertical stacking, z-order and corner radii from that grouping. OnApplyTemplate must run first:
 * it resolves the template parts and subscribes to DataItems, and nothing is grouped until then.
 * The mouse handlers redo the same column steps with HoveredColumnHeight or ColumnHeight, and the
 * last column's last item gets a dashed border.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using LorbeRel.Controls;
using Melranex.UI.Controls.Controls.Primitives;
using Panel = System.Windows.Controls.Panel;

namespace LorbeRel.Views.DashboardOld.Controls
{
    public class MelranexStacked100ColumnSeries : Stacked100ColumnSeries
    {
        /// <summary>
        /// Names of template parts: DataItemRootName is looked up inside each data point's template
        /// and must be a DashedBorder for corner and dash changes to apply; the other two are
        /// looked up in this series' own template.
        /// </summary>
        private const string DataItemRootName = "Root";
        private const string AverageIndicatorName = "AverageIndicator";
        private const string SeriesAreaName = "SeriesArea";
        /// <summary>
        /// Radii for a column's outer corners; top values go to its top item, and bottom values go
        /// to its bottom item and to segments clamped by contacting-corner growth.
        /// </summary>
        public static readonly DependencyProperty ColumnCornerRadiusProperty = DependencyProperty.Register(
            nameof(ColumnCornerRadius), typeof(CornerRadius), typeof(MelranexStacked100ColumnSeries), new PropertyMetadata(default(CornerRadius)));

        public static readonly DependencyProperty ShowAverageValueIndicatorProperty = DependencyProperty.Register(
            nameof(ShowAverageValueIndicator), typeof(bool), typeof(MelranexStacked100ColumnSeries), new PropertyMetadata(default(bool)));

        /// <summary>
        /// Groups data items by ActualIndependentValue, one list per column, in the order items
        /// were added; this order drives stacking, z-order and contacting corners. Removal takes an
        /// item out of its list but leaves the key, even when the list becomes empty.
        /// </summary>
        private readonly Dictionary<object, List<DataItem>> _dataItemColumns =
            new Dictionary<object, List<DataItem>>();

        public static readonly DependencyProperty HoveredColumnBorderThicknessProperty = DependencyProperty.Register(
            nameof(HoveredColumnBorderThickness), typeof(Thickness), typeof(MelranexStacked100ColumnSeries), new PropertyMetadata(default(Thickness)));

        /// <summary>
        /// Pixel height that each column's segments are scaled to fill; with the default 0,
        /// EqualizeColumnHeight sets every qualifying segment to height 0. DrawAverageIndicator
        /// also uses it to map a percentage to a position.
        /// </summary>
        public static readonly DependencyProperty ColumnHeightProperty = DependencyProperty.Register(
            nameof(ColumnHeight), typeof(double), typeof(MelranexStacked100ColumnSeries), new PropertyMetadata(default(double)));

        public static readonly DependencyProperty ColumnWidthProperty = DependencyProperty.Register(
            nameof(ColumnWidth), typeof(double), typeof(MelranexStacked100ColumnSeries), new PropertyMetadata(default(double)));

        public static readonly DependencyProperty ColumnBorderThicknessProperty = DependencyProperty.Register(
            nameof(ColumnBorderThickness), typeof(Thickness), typeof(MelranexStacked100ColumnSeries), new PropertyMetadata(default(Thickness)));

        public static readonly DependencyProperty HoveredColumnWidthProperty = DependencyProperty.Register(
            nameof(HoveredColumnWidth), typeof(double), typeof(MelranexStacked100ColumnSeries), new PropertyMetadata(default(double)));

        /// <summary>
        /// Target height used instead of ColumnHeight while a column is hovered.
        /// </summary>
        public static readonly DependencyProperty HoveredColumnHeightProperty = DependencyProperty.Register(
            nameof(HoveredColumnHeight), typeof(double), typeof(MelranexStacked100ColumnSeries), new PropertyMetadata(default(double)));

        /// <summary>
        /// Both are resolved in OnApplyTemplate; either is null when the template lacks the named
        /// part or it has another type, and DrawAverageIndicator then does nothing.
        /// </summary>
        private LineIndicator _averageIndicator;
        private Panel _seriesArea;

        public double ColumnHeight
        {
            get => (double)GetValue(ColumnHeightProperty);
            set => SetValue(ColumnHeightProperty, value);
        }

        public double ColumnWidth
        {
            get => (double)GetValue(ColumnWidthProperty);
            set => SetValue(ColumnWidthProperty, value);
        }

        public Thickness ColumnBorderThickness
        {
            get => (Thickness)GetValue(ColumnBorderThicknessProperty);
            set => SetValue(ColumnBorderThicknessProperty, value);
        }

        public double HoveredColumnWidth
        {
            get => (double)GetValue(HoveredColumnWidthProperty);
            set => SetValue(HoveredColumnWidthProperty, value);
        }

        public double HoveredColumnHeight
        {
            get => (double)GetValue(HoveredColumnHeightProperty);
            set => SetValue(HoveredColumnHeightProperty, value);
        }

        public Thickness HoveredColumnBorderThickness
        {
            get => (Thickness)GetValue(HoveredColumnBorderThicknessProperty);
            set => SetValue(HoveredColumnBorderThicknessProperty, value);
        }

        public CornerRadius ColumnCornerRadius
        {
            get => (CornerRadius)GetValue(ColumnCornerRadiusProperty);
            set => SetValue(ColumnCornerRadiusProperty, value);
        }

        public bool ShowAverageValueIndicator
        {
            get => (bool)GetValue(ShowAverageValueIndicatorProperty);
            set => SetValue(ShowAverageValueIndicatorProperty, value);
        }

        /// <summary>
        /// Resolves the template parts after the base template is applied and subscribes to
        /// DataItems changes, which is the only path that fills _dataItemColumns.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _averageIndicator = Template.FindName(AverageIndicatorName, this) as LineIndicator;
            _seriesArea = Template.FindName(SeriesAreaName, this) as Panel;
            DataItems.CollectionChanged += DataItemsOnCollectionChanged;
        }

        private void DataItemsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // For a reset both are null, so _dataItemColumns is left as it was and only the
            // refresh steps below run.
            var newItems = e.NewItems?.Cast<DataItem>();
            var oldItems = e.OldItems?.Cast<DataItem>();

            if (newItems != null)
            {
                // Items are grouped before UpdateVisuals so new segments take part in the
                // rescaling and stacking.
                AssignEvents(newItems);
            }

            if (oldItems != null)
            {
                UnAssignEvents(oldItems);
            }

            UpdateVisuals();
            ValidateItemsInLegend();
            DrawAverageIndicator();
            UpdateLegendItemDataContexts();
            HighlightLastElement();
        }

        /// <summary>
        /// Clears the dashed flag on every grouped item, then sets it only on the last-added item
        /// of the column with the greatest key; for keys 1, 2 and 3 the last item added under 3 is
        /// dashed.
        /// </summary>
        private void HighlightLastElement()
        {
            foreach (var item in _dataItemColumns.Values.SelectMany(x => x))
            {
                var border = GetElementFromDataItemTemplate<DashedBorder>(item, DataItemRootName);

                if (border != null)
                {
                    border.UseDashedBorder = false;
                }
            }

            // Keys are ordered with the default comparer for their runtime type, so they need to
            // be mutually comparable.
            var dataItems = _dataItemColumns.Keys
                .OrderBy(x => x)
                .ToArray();

            if (!dataItems.Any())
            {
                return;
            }

            var lastColumnKey = dataItems.LastOrDefault();

            if (lastColumnKey != null && _dataItemColumns.TryGetValue(lastColumnKey, out var column))
            {
                // If that column's list is empty, lastItem is null and
                // GetElementFromDataItemTemplate returns null, so nothing is dashed.
                var lastItem = column.LastOrDefault();
                var dashedBorder = GetElementFromDataItemTemplate<DashedBorder>(lastItem, DataItemRootName);

                if (dashedBorder != null)
                {
                    dashedBorder.UseDashedBorder = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds every column at ColumnHeight, then forces a layout pass so the new heights and
        /// Canvas positions take effect at once.
        /// </summary>
        private void UpdateVisuals()
        {
            foreach (var kvp in _dataItemColumns)
            {
                UpdateColumnVisuals(kvp.Value);
            }

            UpdateLayout();
        }

        /// <summary>
        /// Runs after the base placement so the scaled heights, stacked positions, corners and
        /// dashed highlight are applied on top of what the base pass set.
        /// </summary>
        protected override void UpdateDataItemPlacement(IEnumerable<DataItem> dataItems)
        {
            base.UpdateDataItemPlacement(dataItems);
            UpdateVisuals();
            HighlightLastElement();
        }

        /// <summary>
        /// Order matters: heights are scaled first, positions are stacked from those heights, and
        /// contacting corners then enlarge heights after positions are fixed, so an enlarged
        /// segment reaches into its neighbour's area instead of shifting the stack.
        /// </summary>
        private void UpdateColumnVisuals(List<DataItem> column)
        {
            EqualizeColumnHeight(column, ColumnHeight);
            RestoreColumnDataItemsVerticalPositioning(column);
            UpdateContactingDataItemsCornerRounding(column, ColumnHeight);

            // Outer corners go by series title order, not list order: the first item by title with
            // Index other than -1 gets the top corners and the last such item gets the bottom
            // corners.
            var orderedColumn = column
                .OrderBy(x => x.SeriesDefinition.Title)
                .ToArray();

            UpdateTopCornerRounding(orderedColumn.FirstOrDefault(x => !(x.Index == -1)));
            UpdateBottomCornerRounding(orderedColumn.LastOrDefault(x => !(x.Index == -1)));
        }

        /// <summary>
        /// Adds each item to the list for its ActualIndependentValue, creating the list for a new
        /// key; items with an equal key share one column.
        /// </summary>
        private void AssignEvents(IEnumerable<DataItem> dataItems)
        {
            foreach (var dataItem in dataItems)
            {
                if (_dataItemColumns.TryGetValue(dataItem.ActualIndependentValue, out var column))
                {
                    column.Add(dataItem);
                }
                else
                {
                    _dataItemColumns.Add(dataItem.ActualIndependentValue, new List<DataItem>{dataItem});
                }
            }
        }

        /// <summary>
        /// Removes each item from its column list; an item whose key has no list is ignored.
        /// </summary>
        private void UnAssignEvents(IEnumerable<DataItem> dataItems)
        {
            foreach (var dataItem in dataItems)
            {
                if (_dataItemColumns.TryGetValue(dataItem.ActualIndependentValue, out var column))
                {
                    column.Remove(dataItem);
                }
            }
        }

        /// <summary>
        /// Restores a hovered column by clearing the hover flags and re-running the column steps
        /// with ColumnHeight. The column is found by the data point's ActualIndependentValue, which
        /// must be a key of _dataItemColumns or the indexer throws.
        /// </summary>
        private void OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!(sender is ListBoxItem listBoxItem))
            {
                return;
            }

            if (!(listBoxItem.Content is NordColumnDataPoint dataPoint))
            {
                return;
            }

            var hoveredIndependentValue = dataPoint.ActualIndependentValue;
            var hoveredItems = _dataItemColumns[hoveredIndependentValue];

            ToggleHover(hoveredItems, false);

            // Sum over nullable doubles skips nulls, so non-double dependent values add nothing to
            // the total.
            var totalValue = hoveredItems
                .Select(x => x.ActualDependentValue as double?)
                .Sum();

            // The layout pass runs after the hover flags are cleared and before heights are
            // recomputed, so EqualizeColumnHeight reads ActualHeight from the updated layout.
            UpdateLayout();

            foreach (var dataItem in hoveredItems.OrderBy(x => x.SeriesDefinition.Title))
            {
                EqualizeColumnHeight(totalValue, dataItem, ColumnHeight);
            }

            RestoreColumnDataItemsVerticalPositioning(hoveredItems);
            UpdateContactingDataItemsCornerRounding(hoveredItems, ColumnHeight);

            UpdateTopCornerRounding(hoveredItems.OrderBy(x => x.SeriesDefinition.Title).FirstOrDefault(x => !(x.Index == -1)));
            UpdateBottomCornerRounding(hoveredItems.OrderBy(x => x.SeriesDefinition.Title).LastOrDefault(x => !(x.Index == -1)));

            UpdateLayout();
        }

        /// <summary>
        /// Enlarges a column to HoveredColumnHeight; the early return for a column that is already
        /// hovered keeps repeated enter events from rescaling it again. Values 30 and 70 with
        /// HoveredColumnHeight 300 give segments of 90 and 210 before contacting-corner growth.
        /// </summary>
        private void OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!(sender is ListBoxItem listBoxItem))
            {
                return;
            }

            if (!(listBoxItem.Content is NordColumnDataPoint dataPoint))
            {
                return;
            }

            var hoveredIndependentValue = dataPoint.ActualIndependentValue;
            var hoveredItems = _dataItemColumns[hoveredIndependentValue];

            if (hoveredItems.Any(x => x.DataPoint is NordColumnDataPoint point && point.IsColumnHovered))
            {
                return;
            }

            ToggleHover(hoveredItems, true);

            var totalValue = hoveredItems
                .Select(x => x.ActualDependentValue as double?)
                .Sum();

            foreach (var dataItem in hoveredItems.OrderBy(x => x.SeriesDefinition.Title))
            {
                EqualizeColumnHeight(totalValue, dataItem, HoveredColumnHeight);
            }

            RestoreColumnDataItemsVerticalPositioning(hoveredItems);
            UpdateContactingDataItemsCornerRounding(hoveredItems, HoveredColumnHeight);

            UpdateTopCornerRounding(hoveredItems.OrderBy(x => x.SeriesDefinition.Title).FirstOrDefault(x => !(x.Index == -1)));
            UpdateBottomCornerRounding(hoveredItems.OrderBy(x => x.SeriesDefinition.Title).LastOrDefault(x => !(x.Index == -1)));

            UpdateLayout();
        }


        /// <summary>
        /// OnMouseEnter reads this flag to detect a column that is already hovered.
        /// </summary>
        private void ToggleHover(List<DataItem> hoveredItems, bool hovered)
        {
            foreach (var dataItem in hoveredItems)
            {
                if (dataItem.DataPoint is NordColumnDataPoint point)
                {
                    point.IsColumnHovered = hovered;
                }
            }
        }

        /// <summary>
        /// Supplies NordColumnDataPoint so that ToggleHover and the mouse handlers can set and read
        /// IsColumnHovered.
        /// </summary>
        protected override DataPoint CreateDataPoint()
        {
            return new NordColumnDataPoint();
        }

        /// <summary>
        /// Only collapses legend items whose owner is a NordSeriesDefinition with ShowInLegend
        /// false; it never makes an item visible again.
        /// </summary>
        private void ValidateItemsInLegend()
        {
            foreach (var legendItem in LegendItems
                .Where(x => x is LegendItem { Owner: NordSeriesDefinition seriesDefinition } && !seriesDefinition.ShowInLegend)
                .OfType<LegendItem>())
            {
                legendItem.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Stacks a column by walking it backwards: the last item keeps its Canvas.Top, and each
        /// earlier item is placed at the sum of the heights of the items after it. For heights
        /// A=60, B=40, C=100 in list order, C stays put, B gets top 100 and A gets 140. Items whose
        /// container isn't a ListBoxItem neither move nor add to the offset.
        /// </summary>
        private void RestoreColumnDataItemsVerticalPositioning(List<DataItem> group)
        {
            double elementTopCoordinate = 0;

            for (int i = group.Count() - 1; i >= 0; i--)
            {
                var item = group.ElementAt(i);

                if (item.Container is ListBoxItem listBoxItem)
                {
                    if (elementTopCoordinate > 0)
                    {
                        Canvas.SetTop(listBoxItem, elementTopCoordinate);
                    }

                    elementTopCoordinate += item.DataPoint.Height;
                }
            }
        }

        /// <summary>
        /// Scales every item to its share of the column's summed dependent values times height.
        /// </summary>
        private void EqualizeColumnHeight(List<DataItem> group, double height)
        {
            var totalValue = group
                .Select(x => x.ActualDependentValue as double?)
                .Sum();

            foreach (var dataItem in group)
            {
                EqualizeColumnHeight(totalValue, dataItem, height);
            }
        }

        /// <summary>
        /// Each item's height becomes its value divided by the column total times columnHeight;
        /// values 30 and 70 with height 200 give 60 and 140. Items with a zero or non-double value,
        /// with Index -1, or whose data point has no ActualHeight yet keep their current height.
        /// </summary>
        private void EqualizeColumnHeight(double? totalValue, DataItem dataItem, double columnHeight)
        {
            if (dataItem.ActualDependentValue is double d
                && d != 0D
                && totalValue != null
                && dataItem.DataPoint.ActualHeight != 0
                && dataItem.Index != -1)
            {
                dataItem.DataPoint.Height = d / totalValue.GetValueOrDefault() * columnHeight;
            }
        }

        /// <summary>
        /// Sets z-order by list position, from Count + 1 for the first item down to 2 for the last,
        /// so each item is drawn above the items after it. For each item after the first whose
        /// NordSeriesDefinition enables RoundContactingCorners, the previous item's corners are
        /// rounded and the current item is grown to tuck under them.
        /// </summary>
        private void UpdateContactingDataItemsCornerRounding(List<DataItem> group, double columnHeight)
        {
            var index = group.Count() + 1;

            for (var i = 0; i < group.Count(); i++)
            {
                var dataItem = group.ElementAt(i);

                if (dataItem.SeriesDefinition is NordSeriesDefinition definition &&
                    definition.RoundContactingCorners &&
                    i > 0)
                {
                    var prevDataItem = group.ElementAt(i - 1);
                    UpdateContactingDataItemCornerRounding(dataItem, prevDataItem, definition, columnHeight);
                }
                
                Panel.SetZIndex(dataItem.Container, index);
                index--;
            }
        }

        /// <summary>
        /// Sets the previous item's border to the definition's ContactingCornerRadius and grows the
        /// current item by the larger of its TopLeft and TopRight radii. With radii 4 and 6, a
        /// 50-pixel segment in a 200-pixel column becomes 56; a segment that would pass
        /// columnHeight is clamped to it and gets the column's bottom corners instead. Nothing
        /// changes when the previous item has no DashedBorder root.
        /// </summary>
        private void UpdateContactingDataItemCornerRounding(DataItem currentDataItem, DataItem previousDataItem, NordSeriesDefinition seriesDefinition, double columnHeight)
        {
            if (!(GetElementFromDataItemTemplate<DashedBorder>(previousDataItem, DataItemRootName) is DashedBorder border))
            {
                return;
            }

            var radius = Math.Max(seriesDefinition.ContactingCornerRadius.TopLeft, seriesDefinition.ContactingCornerRadius.TopRight);

            border.CornerRadius = seriesDefinition.ContactingCornerRadius;

            if (currentDataItem.DataPoint.Height + radius <= columnHeight)
            {
                currentDataItem.DataPoint.Height += radius;
            }
            else
            {
                currentDataItem.DataPoint.Height = columnHeight;
                UpdateBottomCornerRounding(currentDataItem);
            }
        }

        /// <summary>
        /// Copies only TopLeft and TopRight of ColumnCornerRadius onto the border and keeps its
        /// bottom radii; CornerRadius is a struct, so the changed copy must be assigned back.
        /// </summary>
        private void UpdateTopCornerRounding(DataItem dataItem)
        {
            if (!(GetElementFromDataItemTemplate<DashedBorder>(dataItem, DataItemRootName) is DashedBorder border))
            {
                return;
            }

            var cornerRadius = border.CornerRadius;

            cornerRadius.TopLeft = ColumnCornerRadius.TopLeft;
            cornerRadius.TopRight = ColumnCornerRadius.TopRight;

            border.CornerRadius = cornerRadius;
        }

        /// <summary>
        /// Bottom counterpart of UpdateTopCornerRounding, copying BottomLeft and BottomRight.
        /// </summary>
        private void UpdateBottomCornerRounding(DataItem dataItem)
        {
            if (!(GetElementFromDataItemTemplate<DashedBorder>(dataItem, DataItemRootName) is DashedBorder border))
            {
                return;
            }

            var cornerRadius = border.CornerRadius;

            cornerRadius.BottomLeft = ColumnCornerRadius.BottomLeft;
            cornerRadius.BottomRight = ColumnCornerRadius.BottomRight;

            border.CornerRadius = cornerRadius;
        }

        /// <summary>
        /// The series area height cancels out, so the indicator position reduces to ColumnHeight *
        /// (1 - percentage / 100) minus half the indicator's ActualHeight. With ColumnHeight 200
        /// and 25%, VerticalPosition is 150 minus half the indicator's height.
        /// </summary>
        private void DrawAverageIndicator()
        {
            if (ShowAverageValueIndicator == false)
            {
                return;
            }

            if (_averageIndicator == null || DataItems.Count == 0)
            {
                return;
            }

            // True when _seriesArea is null as well as when it has not been measured yet.
            if (_seriesArea?.ActualHeight == null || _seriesArea.ActualHeight == 0)
            {
                return;
            }

            var seriesAreaHeight = _seriesArea.ActualHeight;
            var seriesBaseline = seriesAreaHeight - ColumnHeight;

            const double maxAverage = 100;
            var averagePercentage = CalculateAveragePercentage();

            var averageNormalizedValue = averagePercentage * ColumnHeight / maxAverage + seriesBaseline;
            _averageIndicator.VerticalPosition = seriesAreaHeight - averageNormalizedValue - _averageIndicator.ActualHeight / 2;
            // The text comes from the indicator's own StringFormat applied to the percentage.
            _averageIndicator.Value = string.Format(_averageIndicator.StringFormat, averagePercentage);
        }

        /// <summary>
        /// Uses items from all columns whose NordSeriesDefinition has AppearsInAverage and whose
        /// Index is not -1. The sum of those not marked IsBaseForAverage is divided by the sum of
        /// all of them, so values 30 (not base) and 70 (base) give 30 / 100 * 100 = 30. No
        /// qualifying items gives 0, and a zero total gives 100.
        /// </summary>
        private double CalculateAveragePercentage()
        {
            const double defaultValue = 0.0;

            var averageSeries = DataItems
                .Where(s => s.SeriesDefinition is NordSeriesDefinition { AppearsInAverage: true } && !(s.Index == -1))
                .ToArray();

            if (!averageSeries.Any())
            {
                return defaultValue;
            }

            var values = averageSeries
                .Where(x => x.SeriesDefinition is NordSeriesDefinition { IsBaseForAverage: false })
                .Sum(x => x.ActualDependentValue as double?);

            var baseValue = averageSeries
                .Sum(x => x.ActualDependentValue as double?);

            if (values == null)
            {
                return defaultValue;
            }

            if (baseValue == null || baseValue == 0)
            {
                return 100;
            }

            return values.Value / baseValue.Value * 100.0;
        }


        /// <summary>
        /// Binds each legend item to the data point of the first data item that shares its series
        /// definition; legend items without a matching data item keep their current DataContext.
        /// </summary>
        private void UpdateLegendItemDataContexts()
        {
            foreach (var legendItem in LegendItems.Cast<LegendItem>())
            {
                if (DataItems.FirstOrDefault(dataItem => dataItem.SeriesDefinition == legendItem.Owner) is DataItem dataItem)
                {
                    legendItem.DataContext = dataItem.DataPoint;
                }
            }
        }

        /// <summary>
        /// Looks up a named element inside the data point's applied template; returns null when the
        /// item, its data point or its template is missing, when the name is not found, or when the
        /// element isn't a T.
        /// </summary>
        private static T GetElementFromDataItemTemplate<T>(DataItem dataItem, string elementName)
            where T : class
        {
            return dataItem?.DataPoint?.Template?.FindName(elementName, dataItem.DataPoint) as T;
        }

    }
}
