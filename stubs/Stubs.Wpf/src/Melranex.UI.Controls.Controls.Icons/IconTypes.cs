// Stands in for the maker's UI controls library (Melranex.UI.Controls.Controls.Icons.IconTypes).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Melranex.UI.Controls.Controls.Icons
{
    public enum IconTypes
    {
        ArrowDownload,
        Connection,
        Debug,
        File,
        File24AudioOutline,
        File24Blank,
        File24ExecOutline,
        File24ImageOutline,
        File24MediaOutline,
        File24TextOutline,
        File24ZipOutline,
        FileArchiveLg,
        FileAudioLg,
        FileExecutableLg,
        FileImageLg,
        FileOtherLg,
        FileTextLg,
        FileVideoLg,
        FolderOut,
        FolderOut24,
        Location,
        MelranexLynx,
        MyLocation,
        OpenVpn,
        Power,
        Settings,
        SplitTunneling,
        Triangle
    }
}
