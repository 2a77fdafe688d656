using System;
using System.Windows.Forms;

namespace SierraVersionTool
{
    /// <summary>
    /// The folder picker of the Browse button, on top of the framework's FolderBrowserDialog.
    /// </summary>
    class FolderSelectionDialog : IDisposable
    {
        private FolderBrowserDialog dialog = new FolderBrowserDialog();

        public bool ShowNewFolderButton
        {
            get { return dialog.ShowNewFolderButton; }
            set { dialog.ShowNewFolderButton = value; }
        }

        public string Description
        {
            get { return dialog.Description; }
            set { dialog.Description = value; }
        }

        public string SelectedPath
        {
            get { return dialog.SelectedPath; }
            set { dialog.SelectedPath = value; }
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            return dialog.ShowDialog(owner);
        }

        public void Dispose()
        {
            dialog.Dispose();
        }
    }
}
