/*
 * Gathers one release's details in a form and writes them out as a quoted, comma-separated table
 * row. Load copies the static fields into the text boxes once and fills engine and platform from
 * the first engine flag that is set. The user completes the other boxes, and Save checks the
 * folder box before it writes anything.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SierraVersionTool
{
    /// <summary>
    /// Edits one entry for the table of known releases. Its callers hand the release in the public
    /// static fields before showing it; Save writes the entry, one line in the column order of
    /// GameDefs.GameDefinitions, to SVTImport.txt in the game folder.
    /// </summary>
    public partial class SubmissionFrm : Form
    {
        /// <summary>
        /// These fields are static, so they keep the last caller's values until they are set again.
        /// They must be set before the form loads, because Load reads them only once.
        /// </summary>
        public static string caller = string.Empty;
        public static string gameName = string.Empty;
        public static string gamePath = string.Empty;
        public static string hashTarget = string.Empty;
        public static string hash = string.Empty;
        public static string interpVer = string.Empty;
        public static string winInterpVer = string.Empty;
        public static string verFilePath = string.Empty;

        public static bool isPreAGI = false;
        public static bool isAGI = false;
        public static bool isSCI = false;
        public static bool hasDOSInt = false;
        public static bool hasWinInt = false;
        public static bool isDOS = false;
        public static bool isWin = false;
        public static bool isLSCI = false;
        public static bool isPostSCI = false;
        public static bool isOther = false;
        public static bool isImage = false;

        public SubmissionFrm()
        {
            InitializeComponent();
        }

        private void SubmissionFrm_Load(object sender, EventArgs e)
        {
            titleTxtBox.Text = gameName;
            gamePathTxtBox.Text = gamePath;
            hashTargetTxtBox.Text = hashTarget;
            hashTxtBox.Text = hash;
            interpVerTxtBox.Text = interpVer;
            winInterpVerTxtBox.Text = winInterpVer;
            verFilePathTxtBox.Text = verFilePath;

            // The flags are tested in this order and the first true one wins, so with isSCI and
            // isLSCI both set the boxes show SCI. PreAGI gets no platform lookup, and with no flag
            // set both boxes are left unchanged.
            if (isAGI)
            {
                engineTxtBox.Text = "AGI";
                platformTxtBox.Text = GetAGIGame.Platform(gamePath);
            }
            else if (isSCI)
            {
                engineTxtBox.Text = "SCI";
                platformTxtBox.Text = GetSCIGame.Platform(gamePath);
            }
            else if (isLSCI)
            {
                engineTxtBox.Text = "LSCI";
                platformTxtBox.Text = GetLSCIGame.Platform(gamePath);
            }
            else if (isPreAGI)
            {
                engineTxtBox.Text = "PreAGI";
            }
            else if (isOther)
            {
                engineTxtBox.Text = "Other";
                platformTxtBox.Text = GetOtherGame.Platform(gamePath);
            }
        }

        private void BrowseInterpBtn_Click(object sender, EventArgs e)
        {
            // Only LSCI uses its own browser; every other engine, AGI included, goes to
            // GetSCIGame's.
            if (isLSCI)
            {
                GetLSCIGame.BrowseInterpEXE();
            }
            else
            {
                GetSCIGame.BrowseInterpEXE();
            }
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            // Checks the box rather than gamePath, so an edited folder is used; a missing folder
            // shows a message and nothing is written.
            if (!Directory.Exists(gamePathTxtBox.Text))
            {
                MessageBox.Show("Directory entered was not found");
                return;
            }

            // This order is the column order of the row, sixteen values from id to notes, and it
            // must match the table's columns.
            TextBox[] columns = { idTxtBox, variantTxtBox, titleTxtBox, gameVerTxtBox, localizationTxtBox, platformTxtBox, mediaTxtBox, dateTxtBox, engineTxtBox, majorInterpVerTxtBox, interpVerTxtBox, winInterpVerTxtBox, hashTargetTxtBox, hashTxtBox, designerTxtBox, notesTxtBox };
            // Backslashes are doubled before quotes are escaped, because the other order would
            // double the backslash just added for each quote. For example C:\Games becomes
            // "C:\\Games", and a title holding "Hi" becomes "\"Hi\"".
            string entry = "{ " + string.Join(", ", columns.Select(box => "\"" + box.Text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"")) + " },";

            // WriteAllText replaces any existing SVTImport.txt, so each save leaves only the
            // latest entry, ended with CRLF.
            File.WriteAllText(gamePathTxtBox.Text + @"\SVTImport.txt", entry + "\r\n");
            MessageBox.Show("The entry was saved to SVTImport.txt in the game folder.", "Submission Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
