// Stand-in for the Liberation diagnostics library (Liberation.Diagnostics.Core): information about OS services.
namespace Liberation.Diagnostics.Core
{
    public interface IServiceInformationProvider
    {
    }
}
