using LorbeRel.Logging;
using LorbeRel.Logging.Abstractions;
using LorbeRel.Shared;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace LorbeRel.NewViews.Shell;

/// <summary>
/// Deletes jump list files from the Recent AutomaticDestinations and CustomDestinations folders
/// when they contain both markers.
/// </summary>
internal static class ApplicationJumpListCleaner
{
    private static readonly ILog _log = LogProvider.GetCurrentClassLogger();

    public static void CleanupFolders()
    {
        try
        {
            // Here we want to check if files belong to lorberel by searching a substring in their raw bytes.
            // Expected size of the jump list files is comparably small, that's why such an implementation
            DestinationsFilesArray().Where(IsJumpListFileOfLorbeRel).AsParallel().AsOrdered().ForEach(File.Delete);
        }
        catch (Exception ex)
        {
            _log.Error("JumpListCleaner failed clean up folders", ex);
        }
    }

    /// <summary>
    /// Naive byte search that returns the first match index, or -1. An empty needle matches at 0,
    /// and a needle longer than the haystack gives a negative limit and returns -1.
    /// </summary>
    private static int SearchBytes(byte[] haystack, byte[] needle)
    {
        int len = needle.Length;
        int limit = haystack.Length - len;
        for (int i = 0; i <= limit; i++)
        {
            int k = 0;
            for (; k < len; k++)
            {
                if (needle[k] != haystack[i + k])
                {
                    break;
                }
            }

            if (k == len)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// UTF-16LE for ASCII text: each char becomes its low byte followed by a zero byte, so "ab"
    /// gives 61 00 62 00. Non-ASCII chars are truncated.
    /// </summary>
    private static byte[] AsciiToUtf16Bytes(string text)
    {
        byte[] result = new byte[text.Length * 2];
        for (int i = 0; i < text.Length; i++)
        {
            byte b = (byte)text[i];
            result[i * 2] = b;
        }

        return result;
    }

    private static bool ContainsBytes(byte[] haystack, byte[] needle)
    {
        return SearchBytes(haystack, needle) >= 0;
    }

    private static bool IsJumpListFileOfLorbeRel(string fileName)
    {
        try
        {
            // We need to find two lines
            var bytes = File.ReadAllBytes(fileName);

            // We need to find a file from LorbeRel app, it's an arbitrary file, but it should uniquely identify the application.resources dll file
            // is used in jump list of lorberel app.json file as jump list item. 

            var appResourceFileBuffer = Encoding.UTF8.GetBytes("LorbeRel.Resources.dll");
            // The command argument is stored as UTF-16 text, while the resource name is searched
            // as UTF-8.
            var jumpListCommandBuffer = AsciiToUtf16Bytes("--jumplist");

            // Both markers must be present; the cheaper rejection on the first one skips the
            // second search.
            if (!ContainsBytes(bytes, appResourceFileBuffer))
            {
                return false;
            }

            return ContainsBytes(bytes, jumpListCommandBuffer);
        }
        catch (Exception ex)
        {
            _log.Error("JumpListCleaner failed to find file", ex);
            // An unreadable or locked file is kept rather than deleted.
            return false;
        }
    }

    private static string[] DestinationsFilesArray()
    {
        List<string> files = new List<string>();
        files.AddRange(Environment.SpecialFolder.Recent.FilesInTargetSpecialFolder("AutomaticDestinations"));
        files.AddRange(Environment.SpecialFolder.Recent.FilesInTargetSpecialFolder("CustomDestinations"));
        return files.ToArray();
    }
}
