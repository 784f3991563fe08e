/*
 * A CollectionViewSource whose sort, filter and refresh triggers are set through dependency
 * properties. When the view appears, or when the sort or filter changes later, they are pushed
 * onto the ListCollectionView; the sort is wrapped in FuncCompare as an IComparer.
 * RefreshingProperties lists comma-separated property names of DataContext, and a change to any of
 * them causes a full view refresh on the dispatcher thread. Those handlers go through
 * PropertyChangedEventManager. The default delegates are markers that mean "not set" and are never
 * applied to the view.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace LorbeRel.Views.Meshnet.Lists
{
    public class FilteredSource : CollectionViewSource
    {
        /// <summary>
        /// This default is compared by reference, so only a different delegate instance counts as a
        /// caller-supplied sort.
        /// </summary>
        private static readonly Func<object, object, int> _noSort = (_, _) => 0;

        /// <summary>
        /// Only a marker: it is never applied as a filter, so the default is no filtering even
        /// though this delegate would reject every item.
        /// </summary>
        private static readonly Predicate<object> _noFilter = _ => false;

        public static readonly DependencyProperty ViewSortProperty =
            DependencyProperty.Register("ViewSort",
                typeof(Func<object, object, int>),
                typeof(FilteredSource),
                new PropertyMetadata(_noSort, OnViewSortChanged));

        public Func<object, object, int> ViewSort
        {
            get => (Func<object, object, int>)GetValue(ViewSortProperty);
            set => SetValue(ViewSortProperty, value);
        }

        public static readonly DependencyProperty ViewFilterProperty =
            DependencyProperty.Register("ViewFilter",
                typeof(Predicate<object>),
                typeof(FilteredSource),
                new PropertyMetadata(_noFilter, OnViewFilterChanged));

        public Predicate<object> ViewFilter
        {
            get => (Predicate<object>)GetValue(ViewFilterProperty);
            set => SetValue(ViewFilterProperty, value);
        }

        public static readonly DependencyProperty RefreshingPropertiesProperty =
            DependencyProperty.Register("RefreshingProperties",
                typeof(string),
                typeof(FilteredSource),
                new PropertyMetadata(string.Empty, OnRefreshingPropertiesChanged));

        public string RefreshingProperties
        {
            get => (string)GetValue(RefreshingPropertiesProperty);
            set => SetValue(RefreshingPropertiesProperty, value);
        }

        public static readonly DependencyProperty DataContextProperty =
            DependencyProperty.Register("DataContext",
                typeof(INotifyPropertyChanged),
                typeof(FilteredSource),
                new PropertyMetadata(null, OnDataContextChanged));

        public new INotifyPropertyChanged DataContext
        {
            get => (INotifyPropertyChanged)GetValue(DataContextProperty);
            set => SetValue(DataContextProperty, value);
        }

        /// <summary>
        /// Asks the view that gets generated to turn on live filtering and live sorting.
        /// </summary>
        public FilteredSource()
        {
            IsLiveFilteringRequested = true;
            IsLiveSortingRequested = true;
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // ViewProperty changes when a view is created for a new source. Sort and filter values
            // set before then had no view to reach, because their callbacks return early, so they
            // are applied here.
            if (e.Property == ViewProperty)
            {
                if (View is ListCollectionView view)
                {
                    if (ViewSort != _noSort)
                    {
                        view.CustomSort = new FuncCompare(ViewSort);
                        view.IsLiveSorting = true;
                    }

                    if (ViewFilter != _noFilter)
                    {
                        view.Filter = ViewFilter;
                        view.IsLiveFiltering = true;
                    }

                    TryAttachPropertyChanged();
                }
            }

            base.OnPropertyChanged(e);
        }

        private static void OnViewSortChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Returns without change when there is no ListCollectionView yet or the new value is
            // null; the override above applies the sort once the view arrives.
            if (d is not FilteredSource { View: not null, View: ListCollectionView view } ||
                e.NewValue is not Func<object, object, int> sort)
            {
                return;
            }

            view.CustomSort = new FuncCompare(sort);
            view.IsLiveSorting = true;
        }

        private static void OnViewFilterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not FilteredSource { View: not null, View: ListCollectionView view })
            {
                return;
            }

            // A null new value clears the view's filter.
            view.Filter = (Predicate<object>)e.NewValue;
            view.IsLiveFiltering = true;
        }

        private static void OnRefreshingPropertiesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not FilteredSource { View: not null } filteredSource)
            {
                return;
            }

            filteredSource.TryAttachPropertyChanged();
        }

        private static void OnDataContextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not FilteredSource { View: not null } filteredSource)
            {
                return;
            }

            if (e.OldValue is INotifyPropertyChanged oldValue)
            {
                // Handlers were added once per comma-separated name, so they are removed per name
                // from the old context. For example, "Name,Status" removes the "Name" and the
                // "Status" handlers.
                var properties = filteredSource.RefreshingProperties.Split(new[] { ',' });
                foreach (var property in properties)
                {
                    PropertyChangedEventManager.RemoveHandler(oldValue, filteredSource.OnPropertyChanged, property);
                }
            }

            filteredSource.TryAttachPropertyChanged();
        }

        private void TryAttachPropertyChanged()
        {
            // Both a context and at least one name are needed. Names are split on commas only and
            // are not trimmed.
            if (DataContext != null && !string.IsNullOrEmpty(RefreshingProperties))
            {
                var properties = RefreshingProperties.Split(new[] { ',' });
                foreach (var property in properties)
                {
                    PropertyChangedEventManager.AddHandler(DataContext, OnPropertyChanged, property);
                }
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Notifications can arrive on any thread. Invoke runs Refresh on this object's
            // dispatcher thread and blocks the caller until it finishes.
            Dispatcher.Invoke(() => View?.Refresh());
        }
    }

    /// <summary>
    /// Adapts the comparison delegate to the IComparer that ListCollectionView.CustomSort requires.
    /// Results follow Compare's sign rule: negative when x sorts before y.
    /// </summary>
    internal class FuncCompare : System.Collections.IComparer
    {
        private readonly Func<object, object, int> _func;

        internal FuncCompare(Func<object, object, int> func)
        {
            _func = func;
        }

        public int Compare(object x, object y)
        {
            return _func.Invoke(x, y);
        }
    }
}
