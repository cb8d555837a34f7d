/*
 * Stand-in for the folder picker of Microsoft.WindowsAPICodePack (CommonOpenFileDialog), which no
 * registry here serves: only the members 001_Archive2 calls, over the WinForms folder browser.
 */
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None,
        Ok,
        Cancel
    }

    public class CommonOpenFileDialog
    {
        public string Title { get; set; }
        public string InitialDirectory { get; set; }
        public bool EnsurePathExists { get; set; }
        public bool IsFolderPicker { get; set; }
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            using (FolderBrowserDialog Dialog = new FolderBrowserDialog())
            {
                Dialog.Description = Title;
                Dialog.SelectedPath = InitialDirectory ?? "";
                Dialog.ShowNewFolderButton = !EnsurePathExists;
                if (Dialog.ShowDialog() != DialogResult.OK)
                    return CommonFileDialogResult.Cancel;
                FileName = Dialog.SelectedPath;
                return CommonFileDialogResult.Ok;
            }
        }
    }
}
