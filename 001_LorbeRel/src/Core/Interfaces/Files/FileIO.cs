/*
 * Reads a file's lines and returns an empty array when the file does not exist.
 */
using System.IO;

namespace LorbeRel.Core.Interfaces.Files;

public class FileIO : IFileIO
{
    public string[] ReadAllLines(string path) => File.Exists(path) ? File.ReadAllLines(path) : Array.Empty<string>();
}
