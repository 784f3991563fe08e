// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Navigation.Uri.NavigationUri): a place in the shell, e.g. "account?action=mfa_setup".
namespace BrareVan.LorbeRel.Shell.Abstractions.Navigation.Uri
{
    public sealed class NavigationUri
    {
        private NavigationUri(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public static explicit operator NavigationUri(string value) => new NavigationUri(value);

        public override string ToString() => Value;
    }
}
