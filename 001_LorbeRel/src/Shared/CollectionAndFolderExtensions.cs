using System.IO;

namespace LorbeRel.Shared;

public static class CollectionAndFolderExtensions
{
    /// <summary>
    /// Runs the action on each item, in the order the sequence gives them.
    /// </summary>
    public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
    {
        foreach (var item in items)
        {
            action(item);
        }
    }

    /// <summary>
    /// The files of the named subfolder of the special folder; none when it does not exist.
    /// </summary>
    public static IEnumerable<string> FilesInTargetSpecialFolder(this Environment.SpecialFolder folder, string subfolder)
    {
        var path = Path.Combine(Environment.GetFolderPath(folder), subfolder);
        return Directory.Exists(path) ? Directory.GetFiles(path) : Array.Empty<string>();
    }
}
