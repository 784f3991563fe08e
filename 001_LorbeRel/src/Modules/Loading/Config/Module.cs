/*
 * Holds one module entry's Name and EntryPoint, filled when the configuration is bound.
 */
namespace LorbeRel.Modules.Loading.Config;

public class Module
{
    public string Name { get; set; }
    public string EntryPoint { get; set; }
}
