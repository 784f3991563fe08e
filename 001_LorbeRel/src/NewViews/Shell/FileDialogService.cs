/*
 * Shows the standard open-file dialog and yields the selected paths, with both public methods
 * sharing GetFilesPaths and differing only in multi-select. Because GetFilesPaths is an iterator,
 * the dialog opens when the result is enumerated, not when the method is called.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using LorbeRel.Core.Interfaces.Application;

namespace LorbeRel.NewViews.Shell
{
    public class FileDialogService : IFileDialogService
    {
        public IEnumerable<string> GetFiles(string defaultExtension, string filter)
        {
            // Each enumeration of the returned sequence opens the dialog again.
            return GetFilesPaths(defaultExtension, filter, true);
        }

        public string GetFile(string defaultExtension, string filter)
        {
            // FirstOrDefault enumerates at once, showing the dialog, and gives null when it is
            // cancelled.
            return GetFilesPaths(defaultExtension, filter, false).FirstOrDefault();
        }

        private IEnumerable<string> GetFilesPaths(string defaultExtension, string filter, bool multiSelect)
        {
            var openFileDialog = new OpenFileDialog
            {
                DefaultExt = defaultExtension,
                Filter = filter,
                Multiselect = multiSelect,
                CheckFileExists = true,
                CheckPathExists = true
            };

            // ShowDialog returns a nullable bool, so a null or false result both count as cancel
            // and yield an empty sequence.
            if (openFileDialog.ShowDialog() == true)
            {
                foreach (var file in openFileDialog.FileNames)
                {
                    yield return file;
                }
            }
        }
    }
}
