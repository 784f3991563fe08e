namespace LorbeRel.Core.Interfaces.Files;

public interface IFileIO
{
    /// <summary>
    /// The file's lines; none when the file does not exist.
    /// </summary>
    string[] ReadAllLines(string path);
}
