namespace LorbeRel.Resources;

/// <summary>
/// The keys of the app's translated texts; a member's name is its key.
/// </summary>
public enum TranslationKeys
{
    COUNTRIES,
    CITIES,
    SERVERS,
    AllFiles,
    SingleFile,
    PeerEditNameTitlePreffix,
    IncomingFilesView_IncomingTitle,
    FileTransferFinishedHeader,
    FileTransferFailedHeader
}
