namespace LorbeRel.Views.Settings.AppSelect
{
    public partial class AppSelectView
    {
    }
}
