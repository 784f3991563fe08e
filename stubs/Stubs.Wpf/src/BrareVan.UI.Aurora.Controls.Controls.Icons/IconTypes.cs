// Stands in for the maker's Aurora UI library (BrareVan.UI.Aurora.Controls): the names of its icons (those the app uses).
namespace BrareVan.UI.Aurora.Controls.Controls.Icons
{
    public enum IconTypes
    {
        FileArchiveLg,
        FileAudioLg,
        FileExecutableLg,
        FileImageLg,
        FileOtherLg,
        FileTextLg,
        FileVideoLg,
        Location,
        MelranexLynx,
        MyLocation,
        OpenVpn,
        PrivacyPolicy
    }
}
