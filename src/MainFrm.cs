/*
 * Identifies a game release in a chosen folder and shows its name, version, localization,
 * platform, media, interpreter versions, date and designer in editable fields. A folder arrives by
 * browsing, typing, pasting or dropping into the path box. PathTextBox_TextChanged or the Enter
 * handler then clears the previous release, hands the folder to each detector class's static
 * gamePath and calls GetSelectedGame to fill the form. Most shared state lives in static fields on
 * this form and the detector classes, and UnloadGame resets them between releases. The other
 * handlers act on the loaded release and persist window placement in user settings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Encoding = System.Text.Encoding;
using SierraVersionTool.Properties;

namespace SierraVersionTool
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// The release GetSelectedGame detected. UnloadGame replaces it with a new empty Game
        /// rather than null.
        /// </summary>
        private Game game;
        private System.ComponentModel.IContainer components;
        private GroupBox mediaGrpBox;
        private TextBox mediaTxtBox;
        private GroupBox localizationGrpBox;
        private TextBox localizationTxtBox;
        private GroupBox platformGrpBox;
        private TextBox platformTxtBox;
        private GroupBox nameGrpBox;
        private TextBox releaseNameTxtBox;
        private GroupBox dateGrpBox;
        private TextBox dateTxtBox;
        private Button writeVERSIONFileBtn;
        private GroupBox versionGrpBox;
        private TextBox gameVerTxtBox;
        private Button copyBtn;
        private Button closeBtn;
        private Label pathLabel;
        internal Button browseBtn;
        internal TextBox pathTxtBox;
        private GroupBox notesGrpBox;
        private ToolTip toolTip;
        private GroupBox designerGrpBox;
        private TextBox designerTxtBox;
        private MenuStrip menubar;
        private ToolStripMenuItem fileMenu;
        private ToolStripMenuItem fileMenuSelect;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripMenuItem fileMenuExit;
        private ToolStripMenuItem editMenu;
        private ToolStripMenuItem editMenuOpenVerFile;
        private ToolStripMenuItem editMenuCopyVerStng;
        private ToolStripMenuItem toolsMenu;
        private ToolStripMenuItem toolsMenuOptions;
        private ToolStripMenuItem helpMenu;
        private ToolStripMenuItem helpMenuContents;
        private ToolStripMenuItem helpMenuIndex;
        private ToolStripMenuItem helpMenuSearch;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem helpMenuAbout;
        private ToolStripMenuItem editMenuWriteVerFile;
        private ToolStripSeparator menubarSeparator8;
        private ToolStripMenuItem fileMenuExploreFolder;
        private ToolStripMenuItem toolsMenuPreview;
        private ToolStripMenuItem toolsMenuGetHash;
        private ToolStripMenuItem fileMenuUnload;
        private ToolStripMenuItem fileMenuOpenConf;
        private Panel pathPnl;
        private TabControl mainTabCntrl;
        private TabPage versionTabPg;
        private GroupBox interpGrpBox;
        private TextBox interpVerTxtBox;
        private TextBox winInterpVerTxtBox;
        private Label wininterpLbl;
        private TabPage dosFlagsTabPg;
        private Button extractDOSBtn;
        private Button queryDOSBtn;
        public TextBox flagsTxtBox;
        private TabPage matchedGamesTabPg;
        private TextBox matchedGamesListTxtBox;
        private Label matchedGamesLbl;
        private TabPage winFlagsTabPg;
        private Button extractWinBtn;
        private Button queryWinBtn;
        public TextBox winFlagsTxtBox;
        private Button getGamesBtn;
        private HelpProvider helpProvider;
        private ToolStripMenuItem toolsMenuSubmission;
        internal ToolStripMenuItem viewMenu;
        internal ToolStripMenuItem viewMenuOpenGameFolder;
        private ToolStrip toolbar;
        private ToolStripButton openGameFolderBtn;
        private ToolStripButton openREADMEBtn;
        private ToolStripButton openVerFileBtn;
        private ToolStripButton submissionBtn;
        private ToolStripButton previewGameBtn;
        private ToolStripButton viewImportFileBtn;
        private ToolStripButton debugBtn;
        private ToolStripMenuItem searchMenuAGIWiki;
        private ToolStripMenuItem searchMenuSCIWiki;
        private ToolStripMenuItem searchMenuSierraWiki;
        private ToolStripMenuItem searchMenuMobyGames;
        private ToolStripMenuItem searchMenuSierraChest;
        private ToolStripMenuItem searchMenuWikipedia;
        private ToolStripMenuItem searchMenuGoogle;
        private ToolStripMenuItem searchMenu;
        private ToolStripMenuItem viewMenuImportFile;
        private SplitContainer btmSplitCntnr;
        private ToolStripMenuItem viewMenuOpenREADME;
        private ToolStripMenuItem viewMenuOpenVERSIONFile;
        private ToolStripMenuItem editMenuOpenSubmissionsEditor;
        private ToolStripButton unloadGameBtn;
        private ContextMenuStrip contxtMenu;
        private RichTextBox notesRichTxtBox;
        private ToolStripMenuItem cntxtMenuUndo;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem cntxtMenuCut;
        private ToolStripMenuItem cntxtMenuPaste;
        private ToolStripMenuItem cntxtMenuDelete;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem cntxtMenuSelectAll;
        public ToolStripMenuItem editMenuUndo;
        public ToolStripMenuItem editMenuRedo;
        private ToolStripSeparator menubarSeparator5;
        public ToolStripMenuItem editMenuCut;
        public ToolStripMenuItem editMenuCopy;
        public ToolStripMenuItem editMenuPaste;
        public ToolStripMenuItem editMenuDelete;
        private ToolStripMenuItem cntxtMenuCopy;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem editMenuClear;
        public ToolStripMenuItem editMenuSelectAll;
        private ToolStripSeparator toolStripSeparator4;

        private string target = string.Empty;
        /// <summary>
        /// Both flags start true, which matches the empty form before any release is loaded.
        /// NullCheck recomputes them.
        /// </summary>
        private bool isVarNull = true;
        private bool areFieldsNull = true;

        private string databaseNotes = string.Empty;
        private string getVerNotes = string.Empty;
        private string missingDATA = string.Empty;
        private string locNote = string.Empty;
        private string platNote = string.Empty;
        private string mediaNote = string.Empty;
        private string gameVerNote = string.Empty;
        private string interpNote = string.Empty;
        private string winInterpNote = string.Empty;
        private string dateNote = string.Empty;
        private string designerNote = string.Empty;

        private string hashString = string.Empty;

        private List<Game> GameList = new List<Game>();

        string dirFile = string.Empty;
        string dirDate = string.Empty;
        string mapFile = string.Empty;
        string mapDate = string.Empty;

        public MainFrm()
        {
            InitializeComponent();
            // Copies the embedded unlzexe program into the temp folder at every start, overwriting
            // any earlier copy. GetTempPath ends with a separator, so plain concatenation gives a
            // valid path. Form_Closing deletes the file again.
            File.WriteAllBytes(Path.GetTempPath() + "unlzexe.exe", Resources.unlzexe);
        }

        #region EVENTS //////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Restores the window placement, tab and splitter that Form_Closing stored, keeping the
        /// window within the screen it opens on.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            
            // Point.IsEmpty is true only for (0,0), so a form that has never saved a location
            // keeps the designer's position.
            if (!Properties.Settings.Default.MainFrmLocation.IsEmpty)
            {
                Location = Properties.Settings.Default.MainFrmLocation;
            }

            // A stored point left of or above the screen's origin, or past its right or bottom
            // edge, falls back to centring. For example, X = -1200, or X = 5000 on a screen whose
            // right edge is 1920, both count.
            if (Properties.Settings.Default.MainFrmLocation.X < 0 ||
                Properties.Settings.Default.MainFrmLocation.X > Screen.FromControl(this).Bounds.Right ||
                Properties.Settings.Default.MainFrmLocation.Y < 0 ||
                Properties.Settings.Default.MainFrmLocation.Y > Screen.FromControl(this).Bounds.Bottom)
            {
                StartPosition = FormStartPosition.CenterScreen;
            }

            if (!Properties.Settings.Default.MainFrmSize.IsEmpty)
            {
                Size = Properties.Settings.Default.MainFrmSize;
            }

            // Clamps a size saved on a larger display. For example, a saved width of 2560 on a
            // 1920-wide screen becomes 1920.
            if (Width > Screen.FromControl(this).Bounds.Width)
            {
                Width = Screen.FromControl(this).Bounds.Width;
            }

            if (Height > Screen.FromControl(this).Bounds.Height)
            {
                Height = Screen.FromControl(this).Bounds.Height;
            }

            this.mainTabCntrl.SelectedIndex = Settings.Default.lastTabPage;
            this.btmSplitCntnr.SplitterDistance = Settings.Default.splitterDistance;

            // Sets the alignment of the paragraph at the caret, which in the still-empty notes box
            // is all of its text.
            notesRichTxtBox.SelectionAlignment = HorizontalAlignment.Center;

            // Assigning the box raises PathTextBox_TextChanged, which does the actual loading of
            // that folder.
            if (Directory.Exists(gamePath))
            {
                pathTxtBox.Text = gamePath;
            }
        }

        /// <summary>
        /// Removes temporary files, then stores placement, tab and splitter for Form_Load. The
        /// single Save here also persists settings changed elsewhere without a save, such as
        /// lastBrowsePath set by the path box.
        /// </summary>
        private void Form_Closing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Clears attributes such as read-only first, since File.Delete refuses a read-only
                // file.
                File.SetAttributes(Path.GetTempPath() + "unlzexe.exe", FileAttributes.Normal);
                File.Delete(Path.GetTempPath() + "unlzexe.exe");
                File.Delete(assemblyPath + "\\stderr.txt");
                File.Delete(assemblyPath + "\\stdout.txt");
            }
            catch { }

            // CleanUp finds the helper files through gamePath, so it runs while the release is
            // still loaded.
            CleanUp();

            // Only a normal window's bounds are kept, so a maximized or minimized window does not
            // store the bounds of that state as its size.
            if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.MainFrmLocation = Location;
                Properties.Settings.Default.MainFrmSize = Size;
            }

            Properties.Settings.Default.lastTabPage = this.mainTabCntrl.SelectedIndex;
            Properties.Settings.Default.splitterDistance = this.btmSplitCntnr.SplitterDistance;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// When the options asked for a reset, puts every setting back to its default and starts a
        /// new copy of the program.
        /// </summary>
        private void MainFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Properties.Settings.Default.resetApp)
            {
                Properties.Settings.Default.Reset();

                // Location of this assembly, so the restart launches the same executable that is
                // closing.
                string fileName = Assembly.GetExecutingAssembly().Location;

                Properties.Settings.Default.resetApp = false;

                try
                {
                    Process.Start(fileName);
                }
                catch (Exception ex)
                {
                    string msg = "Error: " + ex.Message;
                    // The timestamp is month/day/year followed by 12-hour time with AM or PM.
                    ErrorLogging.WriteLog("Error: " + DateTime.Now.ToString("MM/dd/yyyy, h:mm:ss tt") + " " + msg);
                }
            }
        }

        /// <summary>
        /// Accepts only dragged files or folders. Any other data shows the no-drop cursor.
        /// </summary>
        private void MainFrm_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void MainFrm_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                var files = (string[])e.Data.GetData(DataFormats.FileDrop);

                // When several items are dropped, each assignment loads its folder in turn through
                // TextChanged. The last item's folder is the one left loaded.
                foreach (string file in files)
                {
                    // A folder is used as it is. A file stands for the folder that holds it.
                    if ((File.GetAttributes(file) & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        pathTxtBox.Text = Path.GetFullPath(file);
                    }
                    else
                    {
                        pathTxtBox.Text = Path.GetDirectoryName(file);
                    }
                }
            }
        }

        /// <summary>
        /// Runs each time the menu opens, so a folder deleted since loading disables the explore
        /// item.
        /// </summary>
        private void FileMenu_DropDownOpening(object sender, EventArgs e)
        {
            if (Directory.Exists(gamePath))
            {
                fileMenuExploreFolder.Enabled = true;
            }
            else
            {
                fileMenuExploreFolder.Enabled = false;
            }
        }

        private void FileMenuUnload_Click(object sender, EventArgs e)
        {
            // Clearing the box raises TextChanged, which deletes the helper files while gamePath
            // still names the folder. The direct UnloadGame call then resets everything again.
            pathTxtBox.Text = string.Empty;
            UnloadGame();
        }

        private void FileMenuSelect_Click(object sender, EventArgs e)
        {
            // Shares the browse button's handler, so the menu and the button follow the same path.
            this.browseBtn.PerformClick();
        }

        private void FileMenuExploreFolder_Click(object sender, EventArgs e)
        {
            OpenGameFolder();
        }

        private void FileMenuPrintPreview_Click(object sender, EventArgs e)
        {

        }

        private void FileMenuPrint_Click(object sender, EventArgs e)
        {

        }

        private void FileMenuOpenConf_Click(object sender, EventArgs e)
        {
            // Loads the stored editor path into the field that OpenConfig starts.
            xmlEditor = Properties.Settings.Default.xmlEditor;

            if (!File.Exists(Properties.Settings.Default.xmlEditor))
            {
                // A stored editor that no longer exists sends the user to pick one, unless the
                // system default is in use.
                GetXMLEditor();
            }

            // This tests the xmlEditor field, not the setting checked above, because GetXMLEditor
            // sits between the two checks. The system's default program needs no editor.
            if (Settings.Default.useSystemXMLDefault || File.Exists(xmlEditor))
            {
                OpenConfig();
            }
            else if (!File.Exists(xmlEditor))
            {
                var result = MessageBox.Show("Please select an XML editor in the options dialog to proceed.", "XML Editor Not Found!", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    // Static flag on OptionsFrm, set before the options form is created.
                    OptionsFrm.nullXML = true;
                    OptionsFrm optionsFrm = new OptionsFrm();
                    optionsFrm.Show();
                }
            }
        }

        private void FileMenuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void EditMenu_DropDownOpening(object sender, EventArgs e)
        {
            // Recomputes which Edit items apply from the current fields and folder each time the
            // menu opens.
            NullCheck();            
            
            if (Directory.Exists(gamePath))
            {
                // Writing needs both a loaded folder and at least one non-empty field.
                if (areFieldsNull == true)
                {
                    editMenuWriteVerFile.Enabled = false;
                }
                else if (areFieldsNull == false)
                {
                    editMenuWriteVerFile.Enabled = true;
                }
            }
            else
            {
                editMenuWriteVerFile.Enabled = false;
            }

            // Refreshes newVerFile, so a version file written since loading is found and one
            // deleted since is dropped.
            if (Directory.Exists(gamePath) && File.Exists(gamePath + @"\SVTVersion.txt"))
            {
                newVerFile = gamePath + @"\SVTVersion.txt";

                editMenuOpenVerFile.Enabled = true;
            }
            else
            {
                newVerFile = null;
                editMenuOpenVerFile.Enabled = false;
            }

            // Copying needs only one non-empty field. No folder is required, because the text goes
            // to the clipboard.
            if (areFieldsNull == true)
            {
                editMenuCopyVerStng.Enabled = false;
            }
            else if (areFieldsNull == false)
            {
                editMenuCopyVerStng.Enabled = true;
            }
        }

        private void EditMenuWriteVerFile_Click(object sender, EventArgs e)
        {
            WriteVERSIONFile();
        }

        private void EditMenuOpenVerFile_Click(object sender, EventArgs e)
        {
            OpenVerFile();
        }

        private void EditMenuOpenSubmissionsEditor_Click(object sender, EventArgs e)
        {
            SubmissionEditor();
        }

        private void EditMenuCopyVerString_Click(object sender, EventArgs e)
        {
            CopyVerString();
        }

        private void ViewMenuOpenGameFolder_Click(object sender, EventArgs e)
        {
            OpenGameFolder();
        }

        private void ViewMenuOpenREADME_Click(object sender, EventArgs e)
        {
            OpenREADME();
        }

        private void ViewMenuOpenVERSIONFile_Click(object sender, EventArgs e)
        {
            OpenVERSIONFile();
        }

        private void ToolsMenuGetHash_Click(object sender, EventArgs e)
        {
            // BrowseHashTarget leaves the path null on Cancel, so Cancel shows nothing.
            GetGame.BrowseHashTarget(gamePath);
            if (GetGame.hashTargetPath != null)
            {
                // Shows the checked file's name with its hash on the next line.
                MessageBox.Show(GetGame.hashTarget + "\r\n" + GetGame.fileHash, "Hash", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ToolsMenuSubmission_Click(object sender, EventArgs e)
        {
            SubmissionEditor();
        }

        private void ToolsMenuPreview_Click(object sender, EventArgs e)
        {
            PreviewGame();
        }

        private void ToolsMenuOptions_Click(object sender, EventArgs e)
        {
            // Each click opens another modeless options window.
            OptionsFrm optionsFrm = new OptionsFrm();
            optionsFrm.Show();
        }

        private void SearchMenuAGIWiki_Click(object sender, EventArgs e)
        {
            // Searches the AGI wiki for the shown title.
            if (!string.IsNullOrEmpty(gameName))
            {
                // Keeps the text before the first " (". For example, "Title (v2.0)" becomes
                // "Title".
                string searchString = gameName.Split(new string[] { " (" }, StringSplitOptions.None)[0];
                // The second split catches a parenthesis with no space before it. For example,
                // "Title(v2.0)" becomes "Title".
                searchString = searchString.Split(new string[] { "("}, StringSplitOptions.None)[0];
                // Spaces become '+', the form encoding of a space in a query string. Other
                // characters pass as they are.
                searchString = searchString.Replace(" ", "+");
                string URL = "http://agiwiki.sierrahelp.com/index.php?title=Special%3ASearch&search=" + searchString + "&fulltext=Search";
                try
                {
                    Process.Start(URL);
                }
                catch { }
            }
            else
            {
                // Warns, then still opens the site's search page with an empty query.
                MessageBox.Show("Please enter title of the release.", "Missing Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                string URL = "http://agiwiki.sierrahelp.com/index.php?title=Special%3ASearch&search=&fulltext=Search";
                try
                {
                    Process.Start(URL);
                }
                catch { }
            }
        }
        private void SearchMenuSCIWiki_Click(object sender, EventArgs e)
        {
            // Same title trimming and encoding as the AGI wiki search, sent to the SCI wiki.
            if (!string.IsNullOrEmpty(gameName))
            {
                string searchString = gameName.Split(new string[] { " (" }, StringSplitOptions.None)[0];
                searchString = searchString.Split(new string[] { "(" }, StringSplitOptions.None)[0];
                searchString = searchString.Replace(" ", "+");
                string URL = "http://sciwiki.sierrahelp.com/index.php?title=Special%3ASearch&search=" + searchString + "&fulltext=Search";
                try
                {
                    Process.Start(URL);
                }
                catch { }
            }
            else
            {
                MessageBox.Show("Please enter title of the release.", "Missing Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                string URL = "http://sciwiki.sierrahelp.com/index.php?title=Special%3ASearch&search=&fulltext=Search";
                try
                {
                    Process.Start(URL);
                }
                catch { }
            }
        }

        private void SearchMenuSierraWiki_Click(object sender, EventArgs e)
        {
            // Unlike the other searches, an empty title opens the empty search page here without a
            // warning.
            if (!string.IsNullOrEmpty(gameName))
            {
                string searchString = gameName.Split(new string[] { " (" }, StringSplitOptions.None)[0];
                searchString = searchString.Split(new string[] { "(" }, StringSplitOptions.None)[0];
                searchString = searchString.Replace(" ", "+");
                string URL = "http://wiki.sierrahelp.com/index.php?title=Special%3ASearch&search=" + searchString + "&fulltext=Search";
                try
                {
                    Process.Start(URL);
                }
                catch { }
            }
            else
            {
                string URL = "http://wiki.sierrahelp.com/index.php?title=Special%3ASearch&search=&fulltext=Search";
                try
                {
                    Process.Start(URL);
                }
                catch { }
            }
        }
      
        private void SearchMenuMobyGames_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(gameName))
            {
                // Trims the title at its first parenthesis and joins words with '+', as the wiki
                // searches do.
                string searchString = gameName.Split(new string[] { " (" }, StringSplitOptions.None)[0];
                searchString = searchString.Split(new string[] { "(" }, StringSplitOptions.None)[0];
                searchString = searchString.Replace(" ", "+");
                string URL = "https://www.mobygames.com/search/?q=" + searchString;
                try
                {
                    Process.Start(URL);
                }
                catch { }
            }
            else
            {
                MessageBox.Show("Please enter title of the release.", "Missing Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                string URL = "https://www.mobygames.com/search/?q=";
                try
                {
                    Process.Start(URL);
                }
                catch { }
            }
        }

        private void SearchMenuSierraChest_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(gameName))
            {
                string searchString = gameName.Split(new string[] { " (" }, StringSplitOptions.None)[0];
                searchString = searchString.Split(new string[] { "(" }, StringSplitOptions.None)[0];
                searchString = searchString.Replace(" ", "+");
                // The site restriction is appended after the spaces were replaced, so its own
                // space is not turned into '+'.
                searchString = searchString + " site:sierrachest.com";
                // The restricted query goes to the general web search rather than to the site's
                // own search.
                string URL = "http://google.com/search?q=" + searchString;
                try
                {
                    Process.Start(URL);
                }
                catch { }
            }
            else
            {
                MessageBox.Show("Please enter title of the release.", "Missing Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                string URL = "http://google.com/search?q=";
                try
                {
                    Process.Start(URL);
                }
                catch { }
            }
        }

        private void SearchMenuWikipedia_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(gameName))
            {
                // Same trimming as the other searches. For example, "Title (v2.0)" is searched as
                // "Title".
                string searchString = gameName.Split(new string[] { " (" }, StringSplitOptions.None)[0];
                searchString = searchString.Split(new string[] { "(" }, StringSplitOptions.None)[0];
                searchString = searchString.Replace(" ", "+");
                string URL = "https://en.wikipedia.org/w/index.php?title=Special%3ASearch&search=" + searchString + "&fulltext=Search";
                try
                {
                    Process.Start(URL);
                }
                catch { }
            }
            else
            {
                MessageBox.Show("Please enter title of the release.", "Missing Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                string URL = "https://en.wikipedia.org/w/index.php?title=Special%3ASearch&search=";
                try
                {
                    Process.Start(URL);
                }
                catch { }
            }
        }

        private void SearchMenuGoogle_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(gameName))
            {
                string searchString = gameName.Split(new string[] { " (" }, StringSplitOptions.None)[0];
                searchString = searchString.Split(new string[] { "(" }, StringSplitOptions.None)[0];
                searchString = searchString.Replace(" ", "+");
                // Sends the trimmed title to the general web search with no site restriction.
                string URL = "http://google.com/search?q=" + searchString;
                try
                {
                    Process.Start(URL);
                }
                catch { }
            }
            else
            {
                MessageBox.Show("Please enter title of the release.", "Missing Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                string URL = "http://google.com/search?q=";
                try
                {
                    Process.Start(URL);
                }
                catch { }
            }
        }

        private void HelpMenuContents_Click(object sender, EventArgs e)
        {
            // Opens the help file named by helpProvider at its contents page.
            Help.ShowHelp(this, helpProvider.HelpNamespace);
        }

        private void HelpMenuIndex_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, helpProvider.HelpNamespace, HelpNavigator.Index);
        }

        private void HelpMenu_Click(object sender, EventArgs e)
        {
            // Find with an empty keyword opens the help search page without a search term.
            Help.ShowHelp(this, helpProvider.HelpNamespace, HelpNavigator.Find, "");
        }

        private void HelpMenuAbout_Click(object sender, EventArgs e)
        {
            AboutFrm aboutFrm = new AboutFrm();
            // Modal, so the main window waits until About closes.
            aboutFrm.ShowDialog();
        }

        private void UnloadGameBtn_Click(object sender, EventArgs e)
        {
            // Clearing the box unloads through TextChanged while gamePath still names the folder.
            // The direct call then resets again.
            pathTxtBox.Text = string.Empty;
            UnloadGame();
        }

        private void OpenGameFolderBtn_Click(object sender, EventArgs e)
        {
            OpenGameFolder();
        }

        private void OpenREADMEBtn_Click(object sender, EventArgs e)
        {
            OpenREADME();
        }

        private void OpenVerFileBtn_Click(object sender, EventArgs e)
        {
            OpenVERSIONFile();
        }

        private void SubmissionBtn_Click(object sender, EventArgs e)
        {
            SubmissionEditor();
        }

        private void PreviewGameBtn_Click(object sender, EventArgs e)
        {
            PreviewGame();
        }

        private void ViewImportFileBtn_Click(object sender, EventArgs e)
        {
            ReadIDFile();
        }

        private void DebugBtn_Click(object sender, EventArgs e)
        {
            // Reveals the DOS flags box and its extract button. No shown code hides them again.
            flagsTxtBox.Visible = true;
            extractDOSBtn.Visible = true;
        }

        /// <summary>
        /// Runs on every change of the path box, including each typed character, and loads the text
        /// once it names an existing folder.
        /// </summary>
        private void PathTextBox_TextChanged(object sender, EventArgs e)
        {
            // CleanUp runs first because UnloadGame sets gamePath to null, and CleanUp finds the
            // folder only through gamePath.
            CleanUp();
            UnloadGame();
            // Paths copied as text often arrive wrapped in double quotes. When any are removed,
            // this assignment raises TextChanged again, the nested call loads the unquoted folder
            // and this call stops.
            if (pathTxtBox.Text.Contains("\""))
            {
                pathTxtBox.Text = pathTxtBox.Text.Replace("\"", null);
                return;
            }

            // Each keystroke lands here, so partial text that happens to name an existing folder,
            // such as a parent folder, is loaded too.
            if (Directory.Exists(pathTxtBox.Text))
            {
                UnloadGame();
                // GetFullPath makes a relative entry absolute against the current directory. For
                // example, "Game1" typed while in C:\Games gives C:\Games\Game1.
                gamePath = Path.GetFullPath(pathTxtBox.Text);
                target = gamePath;
                // Stored in the in-memory settings only. Form_Closing writes it to disk with the
                // rest.
                Properties.Settings.Default.lastBrowsePath = gamePath;

                // Points newVerFile at a version file this tool wrote earlier, or null when there
                // is none.
                if (File.Exists(gamePath + @"\SVTVersion.txt"))
                {
                    newVerFile = gamePath + @"\SVTVersion.txt";
                }
                else
                {
                    newVerFile = null;
                }

                // Each detector keeps its own static path, so all of them are set before
                // GetSelectedGame runs.
                GetGame.gamePath = gamePath;
                GetAGIGame.gamePath = gamePath;
                GetSCIGame.gamePath = gamePath;
                GetLSCIGame.gamePath = gamePath;
                GetOtherGame.gamePath = gamePath;
                GetGameVer.gamePath = gamePath;
                GetSelectedGame();
            }
        }

        private void PathTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter reloads an existing folder even when the text has not changed, which
            // TextChanged alone would not do.
            if (e.KeyData == Keys.Return && Directory.Exists(pathTxtBox.Text))
            {
                gamePath = pathTxtBox.Text;
                target = pathTxtBox.Text;
                Settings.Default.lastBrowsePath = pathTxtBox.Text;
                UnloadGame();
                // From here on, the path used is the value ShortPaths.GetShortPath returns, not
                // the text as typed.
                gamePath = ShortPaths.GetShortPath(pathTxtBox.Text);

                if (File.Exists(gamePath + @"\SVTVersion.txt"))
                {
                    newVerFile = gamePath + @"\SVTVersion.txt";
                }
                else
                {
                    newVerFile = null;
                }

                GetGame.gamePath = gamePath;
                GetGameVer.gamePath = gamePath;
                GetAGIGame.gamePath = gamePath;
                GetSCIGame.gamePath = gamePath;
                GetLSCIGame.gamePath = gamePath;
                GetOtherGame.gamePath = gamePath;
                GetSelectedGame();
            }
        }

        private void PathTextBox_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void PathTextBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click selects the whole path, ready for replacing or copying.
            pathTxtBox.SelectAll();
        }

        private void PathTxtBox_DragEnter(object sender, DragEventArgs e)
        {
            // Same rule as the form's own drag handler: only files or folders are accepted.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void PathTxtBox_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                var files = (string[])e.Data.GetData(DataFormats.FileDrop);

                foreach (string file in files)
                {
                    // A dropped folder is used directly, and a file is replaced by its folder. The
                    // last dropped item wins.
                    if ((File.GetAttributes(file) & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        pathTxtBox.Text = Path.GetFullPath(file);
                    }
                    else
                    {
                        pathTxtBox.Text = Path.GetDirectoryName(file);
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick a folder and loads it by putting it into the path box.
        /// </summary>
        private void BrowseBtn_Click(object sender, EventArgs e)
        {
            lastBrowsePath = Settings.Default.lastBrowsePath;
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                folderBrowserDialog.ShowNewFolderButton = false;
                folderBrowserDialog.Description = "";
                // Starts at the desktop when the last folder is gone or is the program's own
                // folder.
                if (!Directory.Exists(Settings.Default.lastBrowsePath) || Settings.Default.lastBrowsePath == assemblyPath)
                {

                    folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
                else
                {
                    folderBrowserDialog.SelectedPath = Properties.Settings.Default.lastBrowsePath;
                }

                // Cancel leaves the loaded release untouched, since nothing has been cleared yet.
                if (folderBrowserDialog.ShowDialog(Control.FromHandle(Handle)) == DialogResult.Cancel)
                {
                    return;
                }

                // Clearing the box unloads the current folder through TextChanged while gamePath
                // still names it. The explicit UnloadGame then resets again.
                pathTxtBox.Text = string.Empty;
                UnloadGame();
                gamePath = folderBrowserDialog.SelectedPath;
                GetGame.gamePath = gamePath;
                GetAGIGame.gamePath = gamePath;
                GetSCIGame.gamePath = gamePath;
                GetLSCIGame.gamePath = gamePath;
                GetOtherGame.gamePath = gamePath;
                GetGameVer.gamePath = gamePath;
                Settings.Default.lastBrowsePath = gamePath;
                // Saved to disk at once, unlike the path box's updates.
                Settings.Default.Save();

                // GetFiles lists only files directly inside the folder, so a folder holding only
                // subfolders counts as empty. The box stays blank, though gamePath and the
                // detectors keep the folder.
                if (new DirectoryInfo(folderBrowserDialog.SelectedPath).GetFiles().Count() == 0)
                {
                    MessageBox.Show("No files found in selected directory.", "No Files Found",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }
                else
                {
                    target = folderBrowserDialog.SelectedPath;

                    target = Settings.Default.lastBrowsePath;
                    // Putting the folder into the box raises TextChanged, which performs the
                    // actual load through GetSelectedGame.
                    pathTxtBox.Text = target;
                }
            }
        }

        private void MainTabCntrl_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        //Copies key_value text on demand
        private void ReleaseNameTxtBox_KeyUp(Object sender, KeyEventArgs e)
        {
            // KeyData must equal Ctrl+C exactly, so Ctrl+Shift+C does not copy. SetText rejects an
            // empty string, which the selection check rules out, and a clipboard held by another
            // program is ignored.
            if (e.KeyData == (Keys.C | Keys.Control) && !string.IsNullOrEmpty(this.releaseNameTxtBox.SelectedText))
            {
                try
                {
                    Clipboard.SetText(this.releaseNameTxtBox.SelectedText);
                }
                catch
                {}
            }
        }

        //Copies key_value text on demand
        private void LocalizationTxtBox_KeyUp(Object sender, KeyEventArgs e)
        {
            // Same Ctrl+C rule as the name field: only a non-empty selection is copied, and
            // clipboard errors are dropped.
            if (e.KeyData == (Keys.C | Keys.Control) && !string.IsNullOrEmpty(this.localizationTxtBox.SelectedText))
            {
                try
                {
                    Clipboard.SetText(this.localizationTxtBox.SelectedText);
                }
                catch
                {}
            }
        }

        //Copies key_value text on demand
        private void PlatformTxtBox_KeyUp(Object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.C | Keys.Control) && !string.IsNullOrEmpty(this.platformTxtBox.SelectedText))
            {
                try
                {
                    Clipboard.SetText(this.platformTxtBox.SelectedText);
                }
                catch
                {}
            }
        }

        //Copies key_value text on demand
        private void MediaTxtBox_KeyUp(Object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.C | Keys.Control) && !string.IsNullOrEmpty(this.mediaTxtBox.SelectedText))
            {
                try
                {
                    Clipboard.SetText(this.mediaTxtBox.SelectedText);
                }
                catch
                {}
            }
        }

        //Copies key_value text on demand
        private void GameVerTxtBox_KeyUp(Object sender, KeyEventArgs e)
        {
            // Copies the selected part of the version only. The whole version string is copied
            // through CopyVerString.
            if (e.KeyData == (Keys.C | Keys.Control) && !string.IsNullOrEmpty(this.gameVerTxtBox.SelectedText))
            {
                try
                {
                    Clipboard.SetText(this.gameVerTxtBox.SelectedText);
                }
                catch
                {}
            }
        }

        //Copies key_value text on demand
        private void InterpVerTxtBox_KeyUp(Object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.C | Keys.Control) && !string.IsNullOrEmpty(this.interpVerTxtBox.SelectedText))
            {
                try
                {
                    Clipboard.SetText(this.interpVerTxtBox.SelectedText);
                }
                catch
                {}
            }
        }

        //Copies key_value text on demand
        private void WinInterpVerTxtBox_KeyUp(Object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.C | Keys.Control) && !string.IsNullOrEmpty(this.winInterpVerTxtBox.SelectedText))
            {
                try
                {
                    Clipboard.SetText(this.winInterpVerTxtBox.SelectedText);
                }
                catch
                { }
            }
        }

        //Copy key_value text on demand
        private void DateTxtBox_KeyUp(Object sender, KeyEventArgs e)
        {
            // Same exact-key and empty-selection checks as the other fields' copy handlers.
            if (e.KeyData == (Keys.C | Keys.Control) && !string.IsNullOrEmpty(this.dateTxtBox.SelectedText))
            {
                try
                {
                    Clipboard.SetText(this.dateTxtBox.SelectedText);
                }
                catch
                {}
            }
        }

        private void QueryDOSBtn_Click(object sender, EventArgs e)
        {
            // Uses the LSCI interpreter when GetSelectedGame flagged that engine. Any other
            // release uses the SCI one.
            QueryFlags(isLSCI ? lsciDOSInterp : sciDOSInterp);
        }

        private void ExtractDOSBtn_Click(object sender, EventArgs e)
        {
            ExtractFlags(isLSCI ? lsciDOSInterp : sciDOSInterp);
        }

        private void QueryWinBtn_Click(object sender, EventArgs e)
        {
            // Same choice as the DOS buttons, between the two Windows interpreters.
            QueryFlags(isLSCI ? lsciWinInterp : sciWinInterp);
        }

        private void ExtractWinBtn_Click(object sender, EventArgs e)
        {
            ExtractFlags(isLSCI ? lsciWinInterp : sciWinInterp);
        }

        private void GetGamesBtn_Click(object sender, EventArgs e)
        {
            MatchGames();
        }

        private void CopyBtn_Click(object sender, EventArgs e)
        {
            CopyVerString();
        }

        private void WriteVERSIONFileBtn_Click(object sender, EventArgs e)
        {
            WriteVERSIONFile();
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void EditMenuUndo_Click(object sender, EventArgs e)
        {
            // Editing actions pass true, so a read-only field is left alone. The null-conditional
            // call makes the item do nothing when no text box has focus.
            FocusedTextBox(true)?.Undo();
        }

        /// <summary>
        /// Only a RichTextBox can redo, so in a plain TextBox this item does nothing.
        /// </summary>
        private void EditMenuRedo_Click(object sender, EventArgs e)
        {
            (FocusedTextBox() as RichTextBox)?.Redo();
        }

        private void EditMenuCut_Click(object sender, EventArgs e)
        {
            FocusedTextBox(true)?.Cut();
        }

        private void EditMenuCopy_Click(object sender, EventArgs e)
        {
            // Copy and Select All only read text, so they also work in read-only fields.
            FocusedTextBox()?.Copy();
        }

        private void EditMenuPaste_Click(object sender, EventArgs e)
        {
            FocusedTextBox(true)?.Paste();
        }

        private void EditMenuDelete_Click(object sender, EventArgs e)
        {
            TextBoxBase focusedTextBox = FocusedTextBox(true);
            if (focusedTextBox != null)
            {
                // Replacing the selection with empty text deletes it. With nothing selected,
                // nothing changes.
                focusedTextBox.SelectedText = string.Empty;
            }
        }

        private void EditMenuClear_Click(object sender, EventArgs e)
        {
            // Clear empties the whole focused box, not just the selection.
            FocusedTextBox(true)?.Clear();
        }

        private void EditMenuSelectAll_Click(object sender, EventArgs e)
        {
            FocusedTextBox()?.SelectAll();
        }

        private void CntxtMenuUndo_Click(object sender, EventArgs e)
        {
            // The context menu belongs to the notes box, so its items act on that box directly.
            notesRichTxtBox.Undo();
        }

        private void CntxtMenuCut_Click(object sender, EventArgs e)
        {
            notesRichTxtBox.Cut();
        }

        private void CntxtMenuCopy_Click(object sender, EventArgs e)
        {
            notesRichTxtBox.Copy();
        }

        private void CntxtMenuPaste_Click(object sender, EventArgs e)
        {
            notesRichTxtBox.Paste();
        }

        private void CntxtMenuDelete_Click(object sender, EventArgs e)
        {
            notesRichTxtBox.SelectedText = string.Empty;
        }

        private void CntxtMenuSelectAll_Click(object sender, EventArgs e)
        {
            notesRichTxtBox.SelectAll();
        }

        #endregion //////////////////////////////////////////////////////////////////////////////*/

        #region METHODS /////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Identifies the release in gamePath, copies the engine that GetGame found and fills the
        /// form through the path for that engine: LSCI, SCI, or the one for AGI and the rest.
        /// </summary>
        private void GetSelectedGame()
        {
            // DetectAndReturn's result is stored both here and in GetGame.game, so the form and
            // the detector share the same release.
            game = GetGame.game = GetGame.DetectAndReturn(gamePath);
            // GetEngine sets the engine flags that the lines below copy. Reading them before this
            // call would give the false values UnloadGame left.
            GetGame.GetEngine();
            isAGI = GetGame.isAGI;
            isSCI = GetGame.isSCI;
            isLSCI = GetGame.isLSCI;
            isOther = GetGame.isOther;

            // LSCI is tested before SCI, so a release flagged as both follows the LSCI path.
            if (isLSCI)
            {
                GetLSCIInfo();
            }
            else if (isSCI)
            {
                GetSCIInfo();
            }
            else
            {
                // GetOtherGameInfo shows otherInterpVersion. A folder without the file the reader
                // expects leaves it empty, and the database value is shown instead.
                try
                {
                    if (isAGI)
                    {
                        GetAGIGame.GetAGIVersion(gamePath);
                        agiInterpVersion = GetAGIGame.agiInterpVersion;
                        // AGI's version also goes into otherInterpVersion, because that is the
                        // value GetOtherGameInfo shows.
                        otherInterpVersion = agiInterpVersion;
                    }
                    else
                    {
                        GetOtherGame.GetOtherVersion(gamePath);
                        otherInterpVersion = GetOtherGame.otherInterpVersion;
                    }
                }
                catch { }

                GetOtherGameInfo();
            }
        }

        /// <summary>
        /// Empties the form, disables what needs a release and resets the scan state that this
        /// form and the detector classes keep in static fields, so nothing of one release carries
        /// into the next.
        /// </summary>
        private void UnloadGame()
        {
            // Includes the notes, flag and matched-games boxes, so nothing of the last release
            // stays visible.
            foreach (TextBoxBase box in new TextBoxBase[] { releaseNameTxtBox, gameVerTxtBox, localizationTxtBox, platformTxtBox, mediaTxtBox, interpVerTxtBox, winInterpVerTxtBox, dateTxtBox, designerTxtBox, notesRichTxtBox, flagsTxtBox, winFlagsTxtBox, matchedGamesListTxtBox })
            {
                box.Text = string.Empty;
            }

            dosFlagsTabPg.Text = "Interpreter Flags";
            // With false, the interpreter-flag buttons end up disabled whatever GetGame.hasDOSInt
            // still holds, so resetting those flags after this call is fine.
            EnableControls(false);
            // The Windows interpreter box stays disabled until a release enables it. Meanwhile
            // BuildVerString leaves its line out.
            wininterpLbl.Enabled = winInterpVerTxtBox.Enabled = false;

            game = new Game();
            // With gamePath null, CleanUp and the folder checks of the menus treat the form as
            // having no release.
            gamePath = null;
            dirDate = mapDate = hashString = string.Empty;
            gameID = variant = gameName = localization = platform = mediaType = gameVERSION = string.Empty;
            releaseDate = designer = notes = editorNotes = hashTarget = hash = currTarget = currHash = string.Empty;
            isPreAGI = isAGI = isSCI = isLSCI = isPostSCI = isOther = hasSCIWinInt = hasLSCIWinInt = missingData = false;
            agiInterpVersion = otherInterpVersion = sciDOSInterpVersion = sciWinInterpVersion = string.Empty;
            lsciDOSInterpVersion = lsciWinInterpVersion = sciDOSInterp = sciWinInterp = lsciDOSInterp = lsciWinInterp = string.Empty;
            sciDOSFlagsTXT = sciWinFlagsTXT = lsciDOSFlagsTXT = lsciWinFlagsTXT = string.Empty;

            GetGame.isPreAGI = GetGame.isAGI = GetGame.isSCI = GetGame.isLSCI = GetGame.isPostSCI = GetGame.isOther = false;
            GetGame.hasDOSInt = GetGame.hasWinInt = GetGame.isDOS = GetGame.isWin = false;
            GetGame.game = new Game();
            GetGame.hashTargetPath = GetGame.hashTarget = GetGame.fileHash = GetGame.checkedFile = null;

            GetSCIGame.hasDOSInt = GetSCIGame.hasWinInt = false;
            GetSCIGame.sciDOSInterp = GetSCIGame.sciWinInterp = string.Empty;
            GetSCIGame.sciInterpVersion = GetSCIGame.sciDOSInterpVersion = GetSCIGame.sciWinInterpVersion = string.Empty;
            // The lists are cleared in place, so the detector classes keep the same list objects.
            GetSCIGame.flagList.Clear();
            GetSCIGame.configs.Clear();

            GetLSCIGame.hasDOSInt = GetLSCIGame.hasWinInt = false;
            GetLSCIGame.lsciDOSInterp = GetLSCIGame.lsciWinInterp = string.Empty;
            GetLSCIGame.lsciInterpVersion = GetLSCIGame.lsciDOSInterpVersion = GetLSCIGame.lsciWinInterpVersion = string.Empty;
            GetLSCIGame.flagList.Clear();

            GetAGIGame.agiInterpVersion = GetOtherGame.otherInterpVersion = string.Empty;
            GetGameVer.gameVERSIONFile = GetGameVer.qaFile = GetGameVer.infFile = GetGameVer.verFilePath = string.Empty;
            GetGameVer.gameVERSION = GetGameVer.date = GetGameVer.getVerNotes = SubmissionFrm.verFilePath = string.Empty;
            SubmissionFrm.hashTarget = SubmissionFrm.interpVer = SubmissionFrm.winInterpVer = string.Empty;
            GetGameVer.linesToRead = 0;
        }

        /// <summary>
        /// Deletes the helper files that querying the interpreter flags writes into the game
        /// folder.
        /// </summary>
        private void CleanUp()
        {
            // With no folder loaded, for example gamePath null after UnloadGame, there is nothing
            // to delete.
            if (!Directory.Exists(gamePath))
            {
                return;
            }

            foreach (string helperFile in new[] { "flags.bat", "flags.conf", "Flags.txt", "WinFlags.bat", "WinFlags.txt" })
            {
                // File.Delete does nothing for a missing file. Each file has its own try, so a
                // file in use does not stop the remaining deletes.
                try
                {
                    File.Delete(gamePath + "\\" + helperFile);
                }
                catch { }
            }
        }

        /// <summary>
        /// Enables what a loaded release offers, or disables it all with false. The flag buttons
        /// of an interpreter are offered only when GetGame found one of that kind.
        /// </summary>
        private void EnableControls(bool enabled = true)
        {
            copyBtn.Enabled = writeVERSIONFileBtn.Enabled = getGamesBtn.Enabled = enabled;
            // For example, enabled true with only a DOS interpreter found enables the DOS query
            // and extract buttons and leaves the Windows pair disabled.
            queryDOSBtn.Enabled = extractDOSBtn.Enabled = enabled && GetGame.hasDOSInt;
            queryWinBtn.Enabled = extractWinBtn.Enabled = enabled && GetGame.hasWinInt;

            // Also sets editMenuWriteVerFile, which EditMenu_DropDownOpening recomputes from the
            // fields whenever that menu opens.
            foreach (ToolStripItem item in new ToolStripItem[] { fileMenuUnload, unloadGameBtn, openGameFolderBtn, openREADMEBtn, openVerFileBtn, previewGameBtn, viewImportFileBtn, viewMenuOpenGameFolder, viewMenuOpenREADME, viewMenuOpenVERSIONFile, viewMenuImportFile, toolsMenuPreview, toolsMenuSubmission, submissionBtn, editMenuOpenSubmissionsEditor, editMenuWriteVerFile })
            {
                item.Enabled = enabled;
            }
        }

        /// <summary>
        /// Offers the submission editor; GetGame calls this for a release whose hash is unknown.
        /// </summary>
        public void EnableSubmissionBtn()
        {
            submissionBtn.Enabled = toolsMenuSubmission.Enabled = editMenuOpenSubmissionsEditor.Enabled = true;
        }

        /// <summary>
        /// areFieldsNull: every shown field is empty; isVarNull: at least one is.
        /// </summary>
        private void NullCheck()
        {
            // The Windows interpreter and notes boxes are not part of the check.
            string[] fields = { releaseNameTxtBox.Text, gameVerTxtBox.Text, localizationTxtBox.Text, platformTxtBox.Text, mediaTxtBox.Text, interpVerTxtBox.Text, dateTxtBox.Text, designerTxtBox.Text };
            // For example, a name alone gives areFieldsNull false and isVarNull true. All fields
            // filled gives both false.
            areFieldsNull = fields.All(string.IsNullOrEmpty);
            isVarNull = fields.Any(string.IsNullOrEmpty);
        }

        /// <summary>
        /// Builds verString from the shown fields, one "Label: value" line each. The Windows
        /// interpreter line is there only when that box is in use.
        /// </summary>
        private void BuildVerString()
        {
            // For example, name "Game", version "1.0", the rest empty and the Windows box disabled
            // gives eight CRLF-ended lines: "Name: Game", "Version: 1.0", then six labels with
            // nothing after them.
            verString = "Name: " + releaseNameTxtBox.Text + "\r\n"
                + "Version: " + gameVerTxtBox.Text + "\r\n"
                + "Localization: " + localizationTxtBox.Text + "\r\n"
                + "Platform: " + platformTxtBox.Text + "\r\n"
                + "Media: " + mediaTxtBox.Text + "\r\n"
                + "Interpreter: " + interpVerTxtBox.Text + "\r\n"
                + (winInterpVerTxtBox.Enabled ? "Windows Interpreter: " + winInterpVerTxtBox.Text + "\r\n" : string.Empty)
                + "Date: " + dateTxtBox.Text + "\r\n"
                + "Designer: " + designerTxtBox.Text + "\r\n";
        }

        private void CopyVerString()
        {
            // Rebuilt on every copy, so edits typed into the fields are included. A busy clipboard
            // drops the copy silently.
            BuildVerString();
            try
            {
                Clipboard.SetText(verString);
            }
            catch { }
        }

        private void WriteVERSIONFile()
        {
            BuildVerString();
            // Same file name that the path handlers and the Edit menu look for, so the open item
            // finds it afterwards.
            newVerFile = gamePath + @"\SVTVersion.txt";
            // WriteAllText replaces any existing file completely.
            File.WriteAllText(newVerFile, verString);
        }

        private void OpenVerFile()
        {
            try
            {
                // newVerFile is null when no version file was found, and Process.Start then
                // throws. The catch turns the click into nothing.
                Process.Start(newVerFile);
            }
            catch { }
        }

        private void OpenGameFolder()
        {
            try
            {
                // Starting a folder path opens it in the system's file browser.
                Process.Start(gamePath);
            }
            catch { }
        }

        private void OpenREADME()
        {
            try
            {
                // The second lookup runs only when the first returns null. With both null,
                // Process.Start throws and the catch ignores it.
                Process.Start(GetFiles.GetREADME(gamePath) ?? GetFiles.GetReadmeWri(gamePath));
            }
            catch { }
        }

        private void OpenVERSIONFile()
        {
            try
            {
                // verFilePath is the version file GetGameVer found for the release. UnloadGame
                // empties it, so nothing opens without a release.
                Process.Start(GetGameVer.verFilePath);
            }
            catch { }
        }

        /// <summary>
        /// Hands the shown release to the submission editor. A release whose hash is not in the
        /// table hands the file and hash that GetGame computed; GetGameVer hands the version file.
        /// </summary>
        private void SubmissionEditor()
        {
            // All data goes through static fields of SubmissionFrm, set before the new form is
            // created and shown.
            SubmissionFrm.caller = "MainFrm";
            SubmissionFrm.gameName = releaseNameTxtBox.Text;
            SubmissionFrm.gamePath = gamePath;
            // For example, with hashTarget empty and currTarget set, the editor receives
            // currTarget. The hash below follows the same rule.
            SubmissionFrm.hashTarget = string.IsNullOrEmpty(hashTarget) ? currTarget : hashTarget;
            SubmissionFrm.hash = string.IsNullOrEmpty(hash) ? currHash : hash;
            SubmissionFrm.interpVer = interpVerTxtBox.Text;
            SubmissionFrm.winInterpVer = winInterpVerTxtBox.Text;
            SubmissionFrm.verFilePath = GetGameVer.verFilePath;
            SubmissionFrm.isPreAGI = isPreAGI;
            SubmissionFrm.isAGI = isAGI;
            SubmissionFrm.isSCI = isSCI;
            SubmissionFrm.isLSCI = isLSCI;
            SubmissionFrm.isPostSCI = isPostSCI;
            SubmissionFrm.isOther = isOther;
            SubmissionFrm.hasDOSInt = GetGame.hasDOSInt;
            SubmissionFrm.hasWinInt = GetGame.hasWinInt;
            SubmissionFrm.isDOS = GetGame.isDOS;
            SubmissionFrm.isWin = GetGame.isWin;
            SubmissionFrm.isImage = isImage;
            SubmissionFrm submissionFrm = new SubmissionFrm();
            // Each call opens another modeless editor window.
            submissionFrm.Show();
        }

        /// <summary>
        /// Opens the SVTImport.txt that the submission editor saved in the game folder.
        /// </summary>
        private void ReadIDFile()
        {
            string importFile = gamePath + @"\SVTImport.txt";
            // Without the file, the user gets a message instead of a silent failure.
            if (File.Exists(importFile))
            {
                try
                {
                    Process.Start(importFile);
                }
                catch { }
            }
            else
            {
                MessageBox.Show("No import file found in the game folder.", "Import File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Writes dosbox.conf for the release and starts DOSBox on it. The executable is the
        /// interpreter GetFiles finds when exeAutoSelect is on; otherwise, or when none is found,
        /// the user picks it.
        /// </summary>
        private void PreviewGame()
        {
            // Reset first, so a name from an earlier preview is not reused when auto-select finds
            // nothing.
            gameEXEName = null;
            if (Settings.Default.exeAutoSelect)
            {
                // Any release not flagged LSCI uses the SCI lookup.
                gameEXEName = isLSCI ? GetFiles.LSCIGameEXE(gamePath) : GetFiles.SCIGameEXE(gamePath);
            }

            if (string.IsNullOrEmpty(gameEXEName))
            {
                using (OpenFileDialog openEXE = new OpenFileDialog())
                {
                    openEXE.InitialDirectory = gamePath;
                    openEXE.Filter = "Programs (*.EXE;*.COM;*.BAT)|*.EXE;*.COM;*.BAT|All files|*.*";
                    openEXE.Title = "Select the game's executable";
                    // Cancelling the dialog leaves without starting anything.
                    if (openEXE.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    gameEXEName = openEXE.FileName;
                }
            }

            // Only the file name goes on. For example, C:\Games\Game1\GAME.EXE becomes GAME.EXE,
            // so a program picked from another folder is passed without that folder.
            gameEXEName = Path.GetFileName(gameEXEName);
            // DOSBoxRun takes its inputs through static fields, so they are set before it is
            // created and run.
            DOSBoxRun.isAGI = isAGI;
            DOSBoxRun.isSCI = isSCI;
            DOSBoxRun.isLSCI = isLSCI;
            DOSBoxRun.isOther = isOther;
            DOSBoxRun.gameEXEName = gameEXEName;
            new DOSBoxRun().Run();
        }

        /// <summary>
        /// Lets the user pick the XML editor and stores it, unless the system's default is used.
        /// </summary>
        private void GetXMLEditor()
        {
            // The system default program needs no editor, so nothing is asked.
            if (Settings.Default.useSystemXMLDefault)
            {
                return;
            }

            string editor = OptionsFrm.PickXMLEditor();
            // A null result leaves the stored editor as it was. A chosen one goes into the field
            // and the saved settings together.
            if (editor != null)
            {
                xmlEditor = Settings.Default.xmlEditor = editor;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Opens the user's settings file in the XML editor, or in the system's default program.
        /// </summary>
        private void OpenConfig()
        {
            // PerUserRoamingAndLocal names the user.config file holding this user's saved
            // settings. The file may not exist before settings were first saved.
            string configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
            if (!File.Exists(configFile))
            {
                // Mono's settings provider saves to another file than the one reported; it holds that path.
                configFile = typeof(LocalFileSettingsProvider).Assembly.GetType("System.Configuration.CustomizableFileSettingsProvider")?.GetProperty("UserLocalFullPath", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null) as string ?? configFile;
            }

            try
            {
                if (Settings.Default.useSystemXMLDefault)
                {
                    Process.Start(configFile);
                }
                else
                {
                    // The path is quoted, so a folder name containing spaces reaches the editor as
                    // one argument.
                    Process.Start(xmlEditor, "\"" + configFile + "\"");
                }
            }
            catch { }
        }

        /// <summary>
        /// The text box that has the focus, looked for through the nested containers, or null;
        /// for editing, a read-only box counts as none.
        /// </summary>
        private TextBoxBase FocusedTextBox(bool editing = false)
        {
            Control control = ActiveControl;
            // A container such as the split container reports its own active child, so the loop
            // walks down until it reaches a control that is not a container.
            while (control is ContainerControl)
            {
                control = ((ContainerControl)control).ActiveControl;
            }

            TextBoxBase textBox = control as TextBoxBase;
            // For example, focus in a read-only field returns that box for Copy but null for
            // Paste.
            return editing && textBox != null && textBox.ReadOnly ? null : textBox;
        }

        #endregion //////////////////////////////////////////////////////////////////////////////*/
    }
}
