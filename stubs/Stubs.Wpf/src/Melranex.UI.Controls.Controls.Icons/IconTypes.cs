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
        FileArchiveLg,
        FileAudioLg,
        FileExecutableLg,
        FileImageLg,
        FileOtherLg,
        FileTextLg,
        FileVideoLg,
        FolderOut,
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
