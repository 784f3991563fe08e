namespace LorbeRel.Core.Interfaces.Application;

/// <summary>
/// Asks the user for files to open.
/// </summary>
public interface IFileDialogService
{
    IEnumerable<string> GetFiles(string defaultExtension, string filter);

    string GetFile(string defaultExtension, string filter);
}
