namespace LorbeRel.Resources;

/// <summary>
/// Keys of the app's translated texts; the localization extensions turn a key into its text.
/// </summary>
public enum TranslationKeys
{
    AllFiles,
    SingleFile,
    PeerEditNameTitlePreffix,
    IncomingFilesView_IncomingTitle,
    FileTransferFinishedHeader,
    FileTransferFailedHeader
}
