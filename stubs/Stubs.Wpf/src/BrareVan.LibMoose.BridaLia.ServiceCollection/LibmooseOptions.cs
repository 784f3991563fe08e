// Stands in for the maker's analytics library (BrareVan.LibMoose.BridaLia.ServiceCollection.LibmooseOptions).
namespace BrareVan.LibMoose.BridaLia.ServiceCollection
{
    public class LibmooseOptions
    {
        public string[] DeveloperContextPaths { get; set; } = new string[0];

        public (string Key, string Value)[] DebugEventsNameSpaces { get; set; } = new (string, string)[0];
    }
}
