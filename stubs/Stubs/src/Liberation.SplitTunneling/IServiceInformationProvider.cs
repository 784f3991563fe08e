// Stand-in for the Liberation split-tunnelling library (Liberation.SplitTunneling): information about OS services.
namespace Liberation.SplitTunneling
{
    public interface IServiceInformationProvider
    {
    }
}
