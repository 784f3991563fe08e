/*
 * Loads an assembly from a file only when FileSigningValidator accepts that path. It returns null
 * instead of throwing when validation fails or loading throws.
 */
using System;
using System.IO;
using System.Reflection;
using BrareVan.Validation.FileSigning;

namespace LorbeRel.Modules.Loading.IO;

internal class AssemblyFileLoader : IAssemblyFileLoader
{
    public Assembly Load(string path)
    {
        Assembly assembly = null;
        try
        {
            assembly = LoadAssembly(path);
        }
        catch (BadImageFormatException)
        {

        }
        catch (Exception)
        {

        }

        return assembly;
    }

    private static Assembly LoadAssembly(string path)
    {
        // The handle opened with FileShare.Read stays open through validation and loading, so
        // attempts to open the file for writing fail in the meantime.
        using var fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        if (FileSigningValidator.IsValid(path))
        {
            return Assembly.LoadFrom(path);
        }
        else
        {
            throw new InvalidOperationException("Error loading unsigned DLL");
        }
    }
}
