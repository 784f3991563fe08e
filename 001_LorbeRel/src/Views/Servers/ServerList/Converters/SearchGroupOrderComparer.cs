/*
 * Sorts search result groups by the Order of the SearchServerGroup each group is named with, so
 * lower Order values come first; any argument that is not a CollectionViewGroup counts as equal.
 */
using System.Collections;
using System.Windows.Data;

namespace LorbeRel.Views.Servers.ServerList.Converters;

public class SearchGroupOrderComparer : IComparer
{
    public int Compare(object? x, object? y)
    {
        if (x is not CollectionViewGroup left
            || y is not CollectionViewGroup right)
        {
            return 0;
        }

        // A group's Name must be a SearchServerGroup, or this cast throws; only the Order part is
        // kept.
        var (_, leftGroupOrder, _) = (SearchServerGroup)left.Name;
        var (_, rightGroupOrder, _) = (SearchServerGroup)right.Name;

        return leftGroupOrder.CompareTo(rightGroupOrder);
    }
}
