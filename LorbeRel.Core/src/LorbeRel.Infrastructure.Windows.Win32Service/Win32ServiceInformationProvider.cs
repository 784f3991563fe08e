/*
 * Declares the IServiceInformationProvider implementation; the class adds no members.
 */
using Liberation.SplitTunneling;

namespace LorbeRel.Infrastructure.Windows.Win32Service
{
    public class Win32ServiceInformationProvider : IServiceInformationProvider
    {
    }
}
