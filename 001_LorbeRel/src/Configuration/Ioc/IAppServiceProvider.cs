namespace LorbeRel.Configuration.Ioc;

/// <summary>
/// The app container's services, for code that resolves at run time.
/// </summary>
public interface IAppServiceProvider : IServiceProvider
{
}
