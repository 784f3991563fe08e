// Stands in for the maker's UI library (BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation.NavigationUri): a place in the app, e.g. "settings/account".
using System;

namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation
{
    public sealed class NavigationUri : IEquatable<NavigationUri>
    {
        private NavigationUri(string path)
        {
            Path = path.Trim('/');
        }

        public string Path { get; }

        /// <summary>
        /// A lorberel://settings/account link gives "settings/account".
        /// </summary>
        public static NavigationUri FromUri(Uri uri) => new NavigationUri(uri.Authority + uri.AbsolutePath);

        public static NavigationUri FromPartialUri(string path) => new NavigationUri(path);

        public bool Equals(NavigationUri other) => other != null && string.Equals(Path, other.Path, StringComparison.OrdinalIgnoreCase);

        public override bool Equals(object obj) => Equals(obj as NavigationUri);

        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(Path);

        public override string ToString() => Path;
    }
}
