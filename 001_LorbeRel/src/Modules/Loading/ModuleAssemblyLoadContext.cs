/*
 * Loads a module's assemblies and native libraries into a separate, non-collectible load context.
 * It finds each dependency through an AssemblyDependencyResolver built from the given path.
 * Assemblies on the shared list, and anything the resolver cannot place, come from the default
 * context instead. Every file the resolver finds must pass a signature check before it is loaded.
 * When loading fails, the error is logged and the method returns null or a zero handle, so the
 * runtime goes on with its own default probing.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using BrareVan.AppHost.Common.FileSigning;
using LorbeRel.Application.ViewModels.Shell.ModularZones;

namespace LorbeRel.Modules.Loading;

internal class ModuleAssemblyLoadContext(string path, string name) : AssemblyLoadContext(name, isCollectible: false)
{
    private static readonly string[] _assembliesToForceFromDefaultContext = ["System.ServiceProcess.ServiceController"];

    /// <summary>
    /// The resolver reads the dependency manifest that sits beside the component assembly at path,
    /// so path must point at the module's main assembly.
    /// </summary>
    private readonly AssemblyDependencyResolver _resolver = new(path);

    protected override Assembly? Load(AssemblyName assemblyName)
    {
        if (_assembliesToForceFromDefaultContext.Contains(assemblyName.Name, StringComparer.OrdinalIgnoreCase))
        {
            // These assemblies will be common for all modules and the main application
            // in order to reduce the size of the application and allow using statics between modules
            return AssemblyLoadContext.Default.LoadFromAssemblyName(assemblyName);
        }

        // A path the resolver reports but that no longer exists on disk falls through to the
        // default context rather than failing.
        var resolvedPath = _resolver.ResolveAssemblyToPath(assemblyName);
        if (resolvedPath != null && File.Exists(resolvedPath))
        {
            return LoadManaged(resolvedPath);
        }

        return AssemblyLoadContext.Default.LoadFromAssemblyName(assemblyName);
    }

    protected override IntPtr LoadUnmanagedDll(string unmanagedDllName)
    {
        var resolvedPath = _resolver.ResolveUnmanagedDllToPath(unmanagedDllName);
        if (resolvedPath != null && File.Exists(resolvedPath))
        {
            return LoadUnmanaged(resolvedPath);
        }

        Logger.LogWarn("Could not find {unmanagedDllName}", unmanagedDllName);
        return IntPtr.Zero;
    }

    private IntPtr LoadUnmanaged(string path)
    {
        try
        {
            return LoadValidated(LoadUnmanagedDllFromPath, path);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Error loading {File} (unmanaged)", path);
            return nint.Zero;
        }
    }

    private Assembly? LoadManaged(string path)
    {
        try
        {
            return LoadValidated(LoadFromAssemblyPath, path);
        }
        catch (BadImageFormatException)
        {
            // Can load native DLLs, which can't be opened by the normal means, so return null (assumes native, since we don't care)
            return null;
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Error loading {File}", path);
            return null;
        }
    }

    private static T LoadValidated<T>(Func<string, T> loadFunc, string path)
    {
        // The file stays open with read-only sharing while its signature is checked and while it
        // loads, so no other handle can open it for writing in between. A missing file throws
        // here, and the calling method catches it.
        using (File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            if (FileSigningValidator.IsValidSignature(path))
            {
                return loadFunc(path);
            }

            // Unsigned files throw, so LoadManaged returns null and LoadUnmanaged returns zero
            // after logging.
            throw new InvalidOperationException("Error loading unsigned DLL");
        }
    }
}
