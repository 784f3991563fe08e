using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Melranex.UI.Controls.Controls.InputFields;

namespace LorbeRel.Views.LanguageControl.Styles;

/// <summary>
/// The language combo-box.
/// </summary>
public partial class LanguageComboBox
{

}
