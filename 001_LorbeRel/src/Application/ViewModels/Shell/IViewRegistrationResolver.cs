namespace LorbeRel.Application.ViewModels.Shell;

/// <summary>
/// Finds views and view models that plug-in modules register.
/// </summary>
public interface IViewRegistrationResolver
{
    object? Resolve(Type type);
}
