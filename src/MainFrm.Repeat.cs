/*
 * Implements the main window's event handlers: restoring and saving window layout, loading a game
 * folder, and wiring menus and toolbar buttons to the form's actions. A folder reaches the form by
 * drag-and-drop, the browse dialog, typing plus Enter, or startup restore. In each case it ends up
 * in pathTxtBox, and the text-changed handler unloads the old game, stores the path in gamePath
 * and the static gamePath of each Get* loader class, and calls GetSelectedGame. Menu drop-down
 * handlers enable or disable items from gamePath, Version.txt and the areFieldsNull flag just
 * before the menu is shown. The embedded unlzexe tool is written to the temp folder at
 * construction and deleted on closing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using SierraVersionTool.Properties;

namespace SierraVersionTool
{
	public partial class MainFrm : Form
	{
		private Game game;
		/// <summary>
		/// Folder most recently loaded; set by the text-changed, Enter-key and browse handlers.
		/// </summary>
		private string target = string.Empty;
		private bool isVarNull = true;
		/// <summary>
		/// Starts true, so Copy and Write VERSION stay disabled until NullCheck reports filled
		/// fields.
		/// </summary>
		private bool areFieldsNull = true;
		private List<Game> GameList = new List<Game>();
		private string dirFile = string.Empty;
		private string dirDate = string.Empty;
		private string mapFile = string.Empty;
		private string mapDate = string.Empty;
		private IContainer components;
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
		private TextBox notesTxtBox;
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
		private ToolStripMenuItem editMenuCopy;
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

		public MainFrm()
		{
			// Unpacks the embedded unlzexe bytes to the temp folder, overwriting any copy left by
			// an earlier run; Form_Closing deletes it again.
			InitializeComponent();

			//extract unlzexe from embedded resource to temp path on form startup
			File.WriteAllBytes(Path.GetTempPath() + "unlzexe.exe", Resources.unlzexe);
		}

		private void Form_Load(object sender, EventArgs e)
		{
			//form location and size
			if (!Settings.Default.MainFrmLocation.IsEmpty)
			{
				// A saved location of exactly (0,0) counts as empty, so a window closed at the
				// screen's top-left corner reopens centred instead.
				Location = Settings.Default.MainFrmLocation;
			} else
			{
				StartPosition = FormStartPosition.CenterScreen;
			}
			if (!Settings.Default.MainFrmSize.IsEmpty)
			{
				// Size.IsEmpty is true only when width and height are both zero, which is the case
				// before any size has been saved.
				Size = (Settings.Default.MainFrmSize);
			}

			//restore last active tab page
			mainTabCntrl.SelectedIndex = Settings.Default.lastTabPage;
			
			//restore tab pane vertical splitter distance
			btmSplitCntnr.SplitterDistance = Settings.Default.splitterDistance;

			//auto-load folder path, if it exists
			if (Directory.Exists(gamePath))
			{
				// Setting the text raises PathTextBox_TextChanged, which loads the folder exactly
				// as if the user had chosen it.
				pathTxtBox.Text = gamePath;
			}

		}

		private void Form_Closing(object sender, FormClosingEventArgs e)
		{
			//cleanup
			try
			{
				// Clearing attributes first lets Delete remove the file even if it was marked
				// read-only. All four calls share one try block, so the first exception, such as a
				// missing file, skips the deletes after it.
				File.SetAttributes(Path.GetTempPath() + "unlzexe.exe", FileAttributes.Normal);
				File.Delete(Path.GetTempPath() + "unlzexe.exe");
				File.Delete(assemblyPath + @"\stderr.txt");
				File.Delete(assemblyPath + @"\stdout.txt");
			}
			catch (Exception)
			{}

			// Runs after the temp files are handled and before the layout settings are captured
			// and saved.
			CleanUp();
			
			//save form location and size
			Settings.Default.MainFrmLocation = Location;
			Settings.Default.MainFrmSize = Size;
			
			//save last active tab page
			Settings.Default.lastTabPage = mainTabCntrl.SelectedIndex;
			
			//save tab pane vertical splitter distance
			Settings.Default.splitterDistance = btmSplitCntnr.SplitterDistance;
			
			//save user settings
			Settings.Default.Save();
		}

		private void MainFrm_FormClosed(object sender, FormClosedEventArgs e)
		{
			//reset all settings
			if (Settings.Default.resetApp)
			{
				// Runs only after the form has closed and its settings have been saved, so the
				// restored defaults are not overwritten by this session's layout.
				Settings.Default.Reset();
				string execLocation = Assembly.GetExecutingAssembly().Location;
				Settings.Default.resetApp = false;
				try
				{
					// Starts a new instance of this executable so the app comes back up with
					// default settings; a failed launch is only logged.
					Process.Start(execLocation);
				}
				catch (Exception ex)
				{
					string str = "Error: " + ex.Message;
					ErrorLogging.WriteLog("Error: " + DateTime.Now.ToString(@"MM/dd/yyyy, h:mm:ss tt") + " " + str);
				}
			}
		}

		private void MainFrm_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// Copy shows the copy cursor. Any other data gets None, which stops the drop from
				// reaching MainFrm_DragDrop.
				e.Effect = DragDropEffects.Copy;
				return;
			}
			e.Effect = DragDropEffects.None;
		}

		//enables dropping of game folders onto form
		private void MainFrm_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

				// Each dropped item overwrites the path text, so with several items the last one
				// wins; every change fires PathTextBox_TextChanged.
				foreach (string file in files)
				{
					if ((System.IO.File.GetAttributes(file) & FileAttributes.Directory) == FileAttributes.Directory)
					{
						pathTxtBox.Text = Path.GetFullPath(file);
					}
					else
					{
						// A dropped file loads its containing folder. For example,
						// C:\Games\KQ1\SIERRA.COM loads C:\Games\KQ1.
						pathTxtBox.Text = Path.GetDirectoryName(file);
					}
				}
			}
		}

		//disable Open in File Explorer on blank paths
		private void FileMenu_DropDownOpening(Object sender, EventArgs e)
		{
			if (Directory.Exists(gamePath))
			{
				fileMenuExploreFolder.Enabled = true;
			}
			else
				fileMenuExploreFolder.Enabled = false;
		}

		private void FileMenuUnload_Click(Object sender, EventArgs e)
		{
			// Clearing the text already raises PathTextBox_TextChanged, which runs CleanUp and
			// UnloadGame, before UnloadGame is called again here.
			this.pathTxtBox.Text = string.Empty;

			UnloadGame();
		}

		private void FileMenuSelect_Click(Object sender, EventArgs e)
		{
			browseBtn.PerformClick();
		}

		private void FileMenuExploreFolder_Click(Object sender, EventArgs e)
		{
			OpenGameFolder();
		}

		private void FileMenuPrintPreview_Click(Object sender, EventArgs e)
		{
		}

		private void FileMenuPrint_Click(Object sender, EventArgs e)
		{
		}

		private void FileMenuOpenConf_Click(Object sender, EventArgs e)
		{
			xmlEditor = Settings.Default.xmlEditor;

			// Builds the path of user.config beside the per-user configuration file that
			// ConfigurationManager reports for this executable.
			string str = Path.GetDirectoryName(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath) + @"\user.config";

			//auto populate xml editor for first time
			if (!File.Exists(Settings.Default.xmlEditor))
			{
				GetXMLEditor();
			}

			// Checked again after GetXMLEditor, so whatever that call leaves in xmlEditor decides
			// between opening the config and prompting.
			if (File.Exists(xmlEditor))
			{
				OpenConfig();
			}
			else if (!File.Exists(xmlEditor))
			{
				if (MessageBox.Show("Please select an XML editor in the options dialog to proceed.",
					"XML Editor Not Found!", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
				{
					// Set before the options form is created so it can tell it was opened because
					// no XML editor was found.
					OptionsFrm.nullXML = true;

					OptionsFrm optionsFrm = new OptionsFrm();
					optionsFrm.Show();
				}
			}
		}

		private void FileMenuExit_Click(Object sender, EventArgs e)
		{
			Close();
		}

		//disable Write VERSION file on blank paths or where no data present
		//disable Open VERSION file unless file exists in root of gamePath as VERSION.txt
		//disable Copy on empty fields
		private void EditMenu_DropDownOpening(Object sender, EventArgs e)
		{
			// Must run first: the checks below read areFieldsNull, which NullCheck is expected to
			// refresh from the current field values.
			NullCheck();

			// When the path does not exist, the Write item is disabled as well.
			if ((!Directory.Exists(gamePath)) || (areFieldsNull == true))
			{
				editMenuWriteVerFile.Enabled = false;
			}
			else if ((Directory.Exists(gamePath)) && (areFieldsNull == false))
			{
				editMenuWriteVerFile.Enabled = true;
			}

			// Opening the Edit menu also refreshes newVerFile, so a Version.txt created or deleted
			// since the folder was loaded is picked up here.
			if ((Directory.Exists(gamePath)) && (File.Exists(gamePath + @"\Version.txt")))
			{
				newVerFile = gamePath + @"\Version.txt";
				editMenuOpenVerFile.Enabled = true;
			}
			else
			{
				newVerFile = null;
				editMenuOpenVerFile.Enabled = false;
			}

			if (areFieldsNull == true)
			{
				// Copy depends only on field contents, not on whether the folder still exists.
				editMenuCopy.Enabled = false;
			}
			else
				editMenuCopy.Enabled = true;
		}

		private void EditMenuWriteVerFile_Click(Object sender, EventArgs e)
		{
			WriteVERSIONFile();
		}

		private void EditMenuOpenVerFile_Click(Object sender, EventArgs e)
		{
			OpenVerFile();
		}

		private void EditMenuOpenSubmissionsEditor_Click(Object sender, EventArgs e)
		{
			SubmissionEditor();
		}

		private void EditMenuCopy_Click(Object sender, EventArgs e)
		{
			Copy();
		}

		private void ViewMenuOpenGameFolder_Click(Object sender, EventArgs e)
		{
			OpenGameFolder();
		}

		private void ViewMenuOpenREADME_Click(Object sender, EventArgs e)
		{
			OpenREADME();
		}

		private void ViewMenuOpenVERSIONFile_Click(Object sender, EventArgs e)
		{
			OpenVERSIONFile();
		}

		private void ToolsMenuGetHash_Click(Object sender, EventArgs e)
		{
			// Passes the current folder, which may be empty when no game is loaded.
			GetGame.BrowseHashTarget(gamePath);
		}

		private void ToolsMenuSubmission_Click(Object sender, EventArgs e)
		{
			SubmissionEditor();
		}

		private void ToolsMenuPreview_Click(Object sender, EventArgs e)
		{
			PreviewGame();
		}

		private void ToolsMenuOptions_Click(Object sender, EventArgs e)
		{
			OptionsFrm optionsFrm = new OptionsFrm();
			optionsFrm.Show();
		}

		private void SearchMenuAGIWiki_Click(Object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(gameName))
			{
				// Keeps only the title before any parenthesised suffix, then turns spaces into
				// plus signs for the query string. For example, "King's Quest (Enhanced)" becomes
				// "King's Quest" and then "King's+Quest". The second split also handles a bracket
				// with no space before it, as in "Title(v2)".
				string NameSplit = gameName.Split(new string[] { " (" }, StringSplitOptions.None)[0];
				NameSplit = NameSplit.Split(new string[] { "(" }, StringSplitOptions.None)[0];
				NameSplit = NameSplit.Replace(" ", "+");
				string Uri = "http://agiwiki.sierrahelp.com/index.php?title=Special%3ASearch&search=" + NameSplit + "&fulltext=Search";
				var uri = new Uri(Uri);
				try
				{
					// Process.Start with a URL opens it in the default browser; any failure to
					// launch is silently ignored.
					System.Diagnostics.Process.Start(Uri);
				}
				catch
				{}
			}
			else
			{
				MessageBox.Show("Please enter title of the release.", "Missing Title",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// With no title, the user is warned and the search page still opens with an empty
				// query.
				string Uri = "http://agiwiki.sierrahelp.com/index.php?title=Special%3ASearch&search=" + "&fulltext=Search";
				try
				{
					System.Diagnostics.Process.Start(Uri);
				}
				catch
				{}
			}
		}
	
		private void SearchMenuSCIWiki_Click(Object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(gameName))
			{
				string NameSplit = gameName.Split(new string[] { " (" }, StringSplitOptions.None)[0];
				NameSplit = NameSplit.Split(new string[] { "(" }, StringSplitOptions.None)[0];
				NameSplit = NameSplit.Replace(" ", "+");
				string Uri = "http://sciwiki.sierrahelp.com/index.php?title=Special%3ASearch&search=" + NameSplit + "&fulltext=Search";
				var uri = new Uri(Uri);
				try
				{
					System.Diagnostics.Process.Start(Uri);
				}
				catch
				{}
			}
			else
			{
				MessageBox.Show("Please enter title of the release.", "Missing Title",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				string Uri = "http://sciwiki.sierrahelp.com/index.php?title=Special%3ASearch&search=" + "&fulltext=Search";
				try
				{
					System.Diagnostics.Process.Start(Uri);
				}
				catch
				{}
			}
		}

		/// <summary>
		/// Unlike the other search handlers, an empty title opens the empty search page here
		/// without a warning.
		/// </summary>
		private void SearchMenuSierraWiki_Click(Object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(gameName))
			{
				string NameSplit = gameName.Split(new string[] { " (" }, StringSplitOptions.None)[0];
				NameSplit = NameSplit.Split(new string[] { "(" }, StringSplitOptions.None)[0];
				NameSplit = NameSplit.Replace(" ", "+");
				string Uri = "http://wiki.sierrahelp.com/index.php?title=Special%3ASearch&search=" + NameSplit + "&fulltext=Search";
				var uri = new Uri(Uri);
				try
				{
					System.Diagnostics.Process.Start(Uri);
				}
				catch
				{}
			}
			else
			{
				string Uri = "http://wiki.sierrahelp.com/index.php?title=Special%3ASearch&search=" + "&fulltext=Search";
				try
				{
					System.Diagnostics.Process.Start(Uri);
				}
				catch
				{}
			}
		}

		private void SearchMenuMobyGames_Click(Object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(gameName))
			{
				string NameSplit = gameName.Split(new string[] { " (" }, StringSplitOptions.None)[0];
				NameSplit = NameSplit.Split(new string[] { "(" }, StringSplitOptions.None)[0];
				NameSplit = NameSplit.Replace(" ", "+");
				string Uri = "https://www.mobygames.com/search/?q=" + NameSplit;
				var uri = new Uri(Uri);
				try
				{
					System.Diagnostics.Process.Start(Uri);
				}
				catch
				{}
			}
			else
			{
				MessageBox.Show("Please enter title of the release.", "Missing Title",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				string Uri = "https://www.mobygames.com/search/?q=";
				try
				{
					System.Diagnostics.Process.Start(Uri);
				}
				catch
				{}
			}
		}

		private void SearchMenuSierraChest_Click(Object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(gameName))
			{
				string NameSplit = gameName.Split(new string[] { " (" }, StringSplitOptions.None)[0];
				NameSplit = NameSplit.Split(new string[] { "(" }, StringSplitOptions.None)[0];
				NameSplit = NameSplit.Replace(" ", "+");
				// The site filter is appended after the plus replacement, so its leading space
				// stays a literal space. For example, "Space Quest" gives "Space+Quest
				// site:sierrachest.com" as the web search query.
				NameSplit = NameSplit + " site:sierrachest.com";
				string Uri = "http://google.com/search?q=" + NameSplit;
				var uri = new Uri(Uri);
				try
				{
					System.Diagnostics.Process.Start(Uri);
				}
				catch
				{}
			}
			else
			{
				MessageBox.Show("Please enter title of the release.", "Missing Title",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				string Uri = "http://google.com/search?q=";
				try
				{
					System.Diagnostics.Process.Start(Uri);
				}
				catch
				{}
			}
		}

		private void SearchMenuWikipedia_Click(Object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(gameName))
			{
				string NameSplit = gameName.Split(new string[] { " (" }, StringSplitOptions.None)[0];
				NameSplit =  NameSplit.Split(new string[] { "(" }, StringSplitOptions.None)[0];
				NameSplit = NameSplit.Replace(" ", "+");
				string Uri = "https://en.wikipedia.org/w/index.php?title=Special%3ASearch&search=" + NameSplit + "&fulltext=Search";
				var uri = new Uri(Uri);
				try
				{
					System.Diagnostics.Process.Start(Uri);
				}
				catch
				{}
			}
			else
			{
				MessageBox.Show("Please enter title of the release.", "Missing Title",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				string Uri = "https://en.wikipedia.org/w/index.php?title=Special%3ASearch&search=";
				try
				{
					System.Diagnostics.Process.Start(Uri);
				}
				catch
				{}
			}
		}

		private void SearchMenuGoogle_Click(Object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(gameName))
			{
				string NameSplit = gameName.Split(new string[] { " (" }, StringSplitOptions.None)[0];
				NameSplit = NameSplit.Split(new string[] { "(" }, StringSplitOptions.None)[0];
				NameSplit = NameSplit.Replace(" ", "+");
				string Uri = "http://google.com/search?q=" + NameSplit;
				var uri = new Uri(Uri);
				try
				{
					System.Diagnostics.Process.Start(Uri);
				}
				catch
				{}
			}
			else
			{
				MessageBox.Show("Please enter title of the release.", "Missing Title",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				string Uri = "http://google.com/search?q=";
				try
				{
					System.Diagnostics.Process.Start(Uri);
				}
				catch
				{}
			}
		}

		private void HelpMenuContents_Click(Object sender, EventArgs e)
		{
			// All three help handlers open the file named by helpProvider.HelpNamespace, at the
			// contents, index or search view.
			Help.ShowHelp(this, helpProvider.HelpNamespace);
		}

		private void HelpMenuIndex_Click(Object sender, EventArgs e)
		{
			Help.ShowHelp(this, helpProvider.HelpNamespace, HelpNavigator.Index);
		}
		
		private void HelpMenu_Click(Object sender, EventArgs e)
		{
			// HelpNavigator.Find with an empty keyword opens the help search view with nothing
			// filled in.
			Help.ShowHelp(this, helpProvider.HelpNamespace, HelpNavigator.Find, "");
		}

		private void HelpMenuAbout_Click(Object sender, EventArgs e)
		{
			AboutFrm aboutFrm = new AboutFrm();
			// Modal, unlike the options form, so the main window is blocked until About is closed.
			aboutFrm.ShowDialog();
		}
		
		private void UnloadGameBtn_Click(Object sender, EventArgs e)
		{
			// Same sequence as the File menu's Unload item; clearing the text triggers the
			// text-changed handler first.
			this.pathTxtBox.Text = string.Empty;

			UnloadGame();
		}

		private void OpenGameFolderBtn_Click(Object sender, EventArgs e)
		{
			OpenGameFolder();
		}

		private void OpenREADMEBtn_Click(Object sender, EventArgs e)
		{
			OpenREADME();
		}

		private void OpenVerFileBtn_Click(Object sender, EventArgs e)
		{
			OpenVERSIONFile();
		}

		private void SubmissionBtn_Click(Object sender, EventArgs e)
		{
			SubmissionEditor();
		}

		private void PreviewGameBtn_Click(Object sender, EventArgs e)
		{
			PreviewGame();
		}

		private void ViewImportFileBtn_Click(Object sender, EventArgs e)
		{
			// Shows the identification data through ReadIDFile; no folder check is made here.
			ReadIDFile();
		}

		private void DebugBtn_Click(Object sender, EventArgs e)
		{

		}

		//listens for changes in path textbox text on edit and tries to excecute program on target text
		private void PathTextBox_TextChanged(Object sender, EventArgs e)
		{
			// Any edit, including clearing the box, first tears down the previous game, so an
			// invalid or partial path leaves the form unloaded.
			CleanUp();
			UnloadGame();

			//strip invalid characters from input
			this.pathTxtBox.Text = pathTxtBox.Text.Replace("\"", null);

			//load game folder if valid
			if (Directory.Exists(pathTxtBox.Text))
			{
				UnloadGame();

				// GetFullPath turns a relative entry into an absolute one against the current
				// directory before the path is shared.
				gamePath = Path.GetFullPath(pathTxtBox.Text);
				target = gamePath;
				Settings.Default.lastBrowsePath = gamePath;

				//store Version.txt path in static variable
				if (File.Exists(gamePath + @"\Version.txt"))
				{
					newVerFile = gamePath + @"\Version.txt";
				}
				else
				{
					newVerFile = null;
				}

				//store path in external variables to pass to other classes
				GetGame.gamePath = gamePath;
				GetAGIGame.gamePath = gamePath;
				GetSCIGame.gamePath = gamePath;
				GetLSCIGame.gamePath = gamePath;
				GetOtherGame.gamePath = gamePath;
				GetGameVer.gamePath = gamePath;

				GetSelectedGame();
			}
		}

		//enables enter key to validate input in path textbox and attempts to populate field values
		private void PathTextBox_KeyDown(Object sender, KeyEventArgs e)
		{
			// Acts only on a bare Enter key with an existing folder; typing into the box is
			// already handled by the text-changed event.
			if ((e.KeyData == (Keys.Return)) && (Directory.Exists(pathTxtBox.Text)))
			{
				gamePath = pathTxtBox.Text;
				target = pathTxtBox.Text;
				Settings.Default.lastBrowsePath = pathTxtBox.Text;

				UnloadGame();

				// The path is first stored as typed, and after UnloadGame it is replaced by the
				// result of ShortPaths.GetShortPath for the file checks and the loader classes
				// below.
				gamePath = ShortPaths.GetShortPath(pathTxtBox.Text);

				if (File.Exists(gamePath + @"\Version.txt"))
				{
					newVerFile = gamePath + @"\Version.txt";
				}
				else
				{
					newVerFile = null;
				}

				// Only four loader classes get the path on this route; GetLSCIGame and
				// GetOtherGame are not updated here.
				GetGame.gamePath = gamePath;
				GetGameVer.gamePath = gamePath;
				GetAGIGame.gamePath = gamePath;
				GetSCIGame.gamePath = gamePath;

				GetSelectedGame();
			}
		}

		private void PathTextBox_MouseClick(Object sender, MouseEventArgs e)
		{

		}

		//Select content of Program Path textbox on double mouse click
		private void PathTextBox_MouseDoubleClick(Object sender, MouseEventArgs e)
		{
			// Selecting everything lets a double-click followed by typing or pasting replace the
			// whole path.
			this.pathTxtBox.SelectAll();
		}

		//enables dropping of text file onto path textbox
		private void PathTxtBox_DragEnter(Object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
				return;
			}
			e.Effect = DragDropEffects.None;
		}

		private void PathTxtBox_DragDrop(Object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

				foreach (string file in files)
				{
					// Same rule as dropping on the form: folders load directly and files load
					// their parent folder, with the last item winning.
					if ((System.IO.File.GetAttributes(file) & FileAttributes.Directory) == FileAttributes.Directory)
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

		//attempts to populate FolderBrowserDialog with valid default strings and grab valid return
		private void BrowseBtn_Click(object sender, EventArgs e)
		{
			lastBrowsePath = Settings.Default.lastBrowsePath;

			using (var fbd = new FolderBrowserDialog())
			{
				fbd.ShowNewFolderButton = false;
				fbd.Description = "";

				// Starts the dialog on the Desktop when the remembered folder is gone or is the
				// program's own folder; otherwise it reopens where the last browse ended.
				if (!Directory.Exists(Settings.Default.lastBrowsePath) || (Settings.Default.lastBrowsePath == assemblyPath))
				{
					fbd.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				}
				else
					fbd.SelectedPath = Settings.Default.lastBrowsePath;

				// Control.FromHandle(this.Handle) resolves to this form, so the dialog is modal to
				// the main window.
				DialogResult result = fbd.ShowDialog(Control.FromHandle(this.Handle));

				if (result == DialogResult.Cancel)
				{
					return;
				}
				else
				{
					// The old game is torn down before the new path is stored; clearing the text
					// already fires the text-changed handler with an empty path, which loads
					// nothing.
					this.pathTxtBox.Text = string.Empty;

					UnloadGame();

					gamePath = fbd.SelectedPath;

					//store path in external variables to pass to other classes
					GetGame.gamePath = gamePath;
					GetAGIGame.gamePath = gamePath;
					GetSCIGame.gamePath = gamePath;
					GetLSCIGame.gamePath = gamePath;
					GetOtherGame.gamePath = gamePath;
					GetGameVer.gamePath = gamePath;

					//store in user settings
					Settings.Default.lastBrowsePath = gamePath;
					// The new folder is remembered and saved even if the file check below rejects
					// it.
					Settings.Default.Save();

					//no files - do nothing
					var files = Directory.GetFiles(fbd.SelectedPath);

					var fileCount = files.Count();
					if (fileCount == 0)
					{
						MessageBox.Show("No files found in selected directory.", "No Files Found",
							MessageBoxButtons.OK, MessageBoxIcon.Hand);

						return;
					}

					target = fbd.SelectedPath;

					// Overwrites the previous line with the same path, since lastBrowsePath was
					// just set to the selected folder.
					target = Settings.Default.lastBrowsePath;

					//update path textbox with target
					this.pathTxtBox.Text = target;
				}
			}
		}

		private void MainTabCntrl_SelectedIndexChanged(object sender, EventArgs e)
		{ 
		}

		private void InterpVerTxtBox_TextChanged(object sender, EventArgs e)
		{
		}
		private void WinInterpVerTxtBox_TextChanged(object sender, EventArgs e)
		{
		}

	}
}
