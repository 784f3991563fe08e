// Stands in for System.Windows.Controls.DataVisualization.Toolkit (not served): a closed range of values, or no data.
namespace System.Windows.Controls.DataVisualization.Charting
{
    public struct Range<T>
        where T : IComparable
    {
        public Range(T minimum, T maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
            HasData = true;
        }

        public bool HasData { get; }

        public T Minimum { get; }

        public T Maximum { get; }

        public bool Contains(T value) => HasData && Minimum.CompareTo(value) <= 0 && value.CompareTo(Maximum) <= 0;
    }
}
