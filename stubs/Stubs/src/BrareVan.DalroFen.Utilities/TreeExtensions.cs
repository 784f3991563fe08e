// Stands in for BrareVan.DalroFen (the maker's file-sharing engine): walks a transfer's tree of folders and files.
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrareVan.DalroFen.Utilities
{
    public static class TreeExtensions
    {
        /// <summary>
        /// The leaves under the node (the node itself when it has no children), depth first.
        /// </summary>
        public static IEnumerable<T> GetLeafsOf<T>(this T node, Func<T, IEnumerable<T>> getChildren)
        {
            var children = getChildren(node)?.ToList();
            if (children == null || children.Count == 0)
            {
                return new[] { node };
            }

            return children.SelectMany(child => child.GetLeafsOf(getChildren));
        }
    }
}
