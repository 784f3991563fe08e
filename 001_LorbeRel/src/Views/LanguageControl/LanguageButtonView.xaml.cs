/*
 * Code-behind for a XAML-defined user control; the constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.LanguageControl;

public partial class LanguageButtonView : UserControl
{
    public LanguageButtonView()
    {
        InitializeComponent();
    }
}
