/*
 * A settings object that configuration binding fills in; Path joins the fixed root directory with
 * FolderName, which defaults to "Modules".
 */
using System;
using System.IO;

namespace LorbeRel.Modules.Loading.Config;

public class ModulesConfig(string rootDirectory)
{
    private readonly string _rootDirectory = rootDirectory;

    public string FolderName { get; set; } = "Modules";

    public string Path => System.IO.Path.Combine(_rootDirectory, FolderName);
    public Module[] Modules { get; set; } = Array.Empty<Module>();
}
