namespace LorbeRel.Views.LanguageControl.Styles;

/// <summary>
/// The language button.
/// </summary>
public partial class LanguageButton
{
}
