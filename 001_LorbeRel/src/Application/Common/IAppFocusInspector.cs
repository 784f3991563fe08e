/*
 * Contract for checking whether the app holds the foreground or active window.
 */
namespace LorbeRel.Application.Common
{
    public interface IAppFocusInspector
    {
        bool IsApplicationInFocus();
        bool IsApplicationActive();
    }
}
