// Stands in for the maker's app host signature check (BrareVan.AppHost.Common.FileSigning): the same check as BrareVan.Validation's stand-in.
namespace BrareVan.AppHost.Common.FileSigning
{
    public static class FileSigningValidator
    {
        public static bool IsValidSignature(string path) => BrareVan.Validation.FileSigning.FileSigningValidator.IsValid(path);
    }
}
