// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Configuration.ShellModule): the shell's Autofac
// module; the shell's services come with AddShell, so it adds nothing.
using Autofac;

namespace BrareVan.LorbeRel.Shell.Configuration
{
    public class ShellModule : Module
    {
    }
}
