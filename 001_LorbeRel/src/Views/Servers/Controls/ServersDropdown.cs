/*
 * ComboBox subclass that adds no behavior and gives styles and XAML a distinct type to target.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Servers.Controls
{
    public class ServersDropdown : ComboBox
    {
    }
}
