namespace SierraVersionTool
{
    partial class MainFrm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menubar = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuExploreFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuUnload = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuOpenConf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.fileMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.menubarSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.editMenuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuClear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.editMenuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.editMenuCopyVerStng = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuWriteVerFile = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuOpenVerFile = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuOpenSubmissionsEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuOpenGameFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuOpenREADME = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuOpenVERSIONFile = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuImportFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenuGetHash = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenuSubmission = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenuPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menubarSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolsMenuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.searchMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.searchMenuAGIWiki = new System.Windows.Forms.ToolStripMenuItem();
            this.searchMenuSCIWiki = new System.Windows.Forms.ToolStripMenuItem();
            this.searchMenuSierraWiki = new System.Windows.Forms.ToolStripMenuItem();
            this.searchMenuMobyGames = new System.Windows.Forms.ToolStripMenuItem();
            this.searchMenuSierraChest = new System.Windows.Forms.ToolStripMenuItem();
            this.searchMenuWikipedia = new System.Windows.Forms.ToolStripMenuItem();
            this.searchMenuGoogle = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuContents = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.helpMenuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbar = new System.Windows.Forms.ToolStrip();
            this.unloadGameBtn = new System.Windows.Forms.ToolStripButton();
            this.openGameFolderBtn = new System.Windows.Forms.ToolStripButton();
            this.openREADMEBtn = new System.Windows.Forms.ToolStripButton();
            this.openVerFileBtn = new System.Windows.Forms.ToolStripButton();
            this.submissionBtn = new System.Windows.Forms.ToolStripButton();
            this.viewImportFileBtn = new System.Windows.Forms.ToolStripButton();
            this.previewGameBtn = new System.Windows.Forms.ToolStripButton();
            this.debugBtn = new System.Windows.Forms.ToolStripButton();
            this.pathPnl = new System.Windows.Forms.Panel();
            this.pathLabel = new System.Windows.Forms.Label();
            this.pathTxtBox = new System.Windows.Forms.TextBox();
            this.browseBtn = new System.Windows.Forms.Button();
            this.mainTabCntrl = new System.Windows.Forms.TabControl();
            this.versionTabPg = new System.Windows.Forms.TabPage();
            this.nameGrpBox = new System.Windows.Forms.GroupBox();
            this.releaseNameTxtBox = new System.Windows.Forms.TextBox();
            this.versionGrpBox = new System.Windows.Forms.GroupBox();
            this.gameVerTxtBox = new System.Windows.Forms.TextBox();
            this.localizationGrpBox = new System.Windows.Forms.GroupBox();
            this.localizationTxtBox = new System.Windows.Forms.TextBox();
            this.platformGrpBox = new System.Windows.Forms.GroupBox();
            this.platformTxtBox = new System.Windows.Forms.TextBox();
            this.mediaGrpBox = new System.Windows.Forms.GroupBox();
            this.mediaTxtBox = new System.Windows.Forms.TextBox();
            this.interpGrpBox = new System.Windows.Forms.GroupBox();
            this.interpVerTxtBox = new System.Windows.Forms.TextBox();
            this.wininterpLbl = new System.Windows.Forms.Label();
            this.winInterpVerTxtBox = new System.Windows.Forms.TextBox();
            this.dateGrpBox = new System.Windows.Forms.GroupBox();
            this.dateTxtBox = new System.Windows.Forms.TextBox();
            this.designerGrpBox = new System.Windows.Forms.GroupBox();
            this.designerTxtBox = new System.Windows.Forms.TextBox();
            this.dosFlagsTabPg = new System.Windows.Forms.TabPage();
            this.flagsTxtBox = new System.Windows.Forms.TextBox();
            this.queryDOSBtn = new System.Windows.Forms.Button();
            this.extractDOSBtn = new System.Windows.Forms.Button();
            this.winFlagsTabPg = new System.Windows.Forms.TabPage();
            this.winFlagsTxtBox = new System.Windows.Forms.TextBox();
            this.queryWinBtn = new System.Windows.Forms.Button();
            this.extractWinBtn = new System.Windows.Forms.Button();
            this.matchedGamesTabPg = new System.Windows.Forms.TabPage();
            this.matchedGamesLbl = new System.Windows.Forms.Label();
            this.matchedGamesListTxtBox = new System.Windows.Forms.TextBox();
            this.getGamesBtn = new System.Windows.Forms.Button();
            this.btmSplitCntnr = new System.Windows.Forms.SplitContainer();
            this.copyBtn = new System.Windows.Forms.Button();
            this.writeVERSIONFileBtn = new System.Windows.Forms.Button();
            this.closeBtn = new System.Windows.Forms.Button();
            this.notesGrpBox = new System.Windows.Forms.GroupBox();
            this.notesRichTxtBox = new System.Windows.Forms.RichTextBox();
            this.contxtMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxtMenuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cntxtMenuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.cntxtMenuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.cntxtMenuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.cntxtMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cntxtMenuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.btmSplitCntnr)).BeginInit();
            this.btmSplitCntnr.Panel1.SuspendLayout();
            this.btmSplitCntnr.Panel2.SuspendLayout();
            this.btmSplitCntnr.SuspendLayout();
            this.menubar.SuspendLayout();
            this.toolbar.SuspendLayout();
            this.contxtMenu.SuspendLayout();
            this.pathPnl.SuspendLayout();
            this.mainTabCntrl.SuspendLayout();
            this.versionTabPg.SuspendLayout();
            this.nameGrpBox.SuspendLayout();
            this.versionGrpBox.SuspendLayout();
            this.localizationGrpBox.SuspendLayout();
            this.platformGrpBox.SuspendLayout();
            this.mediaGrpBox.SuspendLayout();
            this.interpGrpBox.SuspendLayout();
            this.dateGrpBox.SuspendLayout();
            this.designerGrpBox.SuspendLayout();
            this.dosFlagsTabPg.SuspendLayout();
            this.winFlagsTabPg.SuspendLayout();
            this.matchedGamesTabPg.SuspendLayout();
            this.notesGrpBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // menubar
            // 
            this.menubar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.editMenu,
            this.viewMenu,
            this.toolsMenu,
            this.searchMenu,
            this.helpMenu});
            this.menubar.Location = new System.Drawing.Point(0, 0);
            this.menubar.Name = "menubar";
            this.menubar.Size = new System.Drawing.Size(640, 24);
            this.menubar.TabIndex = 0;
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuSelect,
            this.fileMenuExploreFolder,
            this.fileMenuUnload,
            this.fileMenuOpenConf,
            this.toolStripSeparator,
            this.fileMenuExit});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Text = "&File";
            this.fileMenu.DropDownOpening += new System.EventHandler(this.FileMenu_DropDownOpening);
            // 
            // fileMenuSelect
            // 
            this.fileMenuSelect.Name = "fileMenuSelect";
            this.fileMenuSelect.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.fileMenuSelect.Text = "&Select Game Folder...";
            this.fileMenuSelect.Click += new System.EventHandler(this.FileMenuSelect_Click);
            // 
            // fileMenuExploreFolder
            // 
            this.fileMenuExploreFolder.Name = "fileMenuExploreFolder";
            this.fileMenuExploreFolder.Text = "&Explore Game Folder";
            this.fileMenuExploreFolder.Click += new System.EventHandler(this.FileMenuExploreFolder_Click);
            // 
            // fileMenuUnload
            // 
            this.fileMenuUnload.Name = "fileMenuUnload";
            this.fileMenuUnload.Text = "&Unload Game";
            this.fileMenuUnload.Enabled = false;
            this.fileMenuUnload.Click += new System.EventHandler(this.FileMenuUnload_Click);
            // 
            // fileMenuOpenConf
            // 
            this.fileMenuOpenConf.Name = "fileMenuOpenConf";
            this.fileMenuOpenConf.Text = "Open &Configuration";
            this.fileMenuOpenConf.Click += new System.EventHandler(this.FileMenuOpenConf_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            // 
            // fileMenuExit
            // 
            this.fileMenuExit.Name = "fileMenuExit";
            this.fileMenuExit.Text = "E&xit";
            this.fileMenuExit.Click += new System.EventHandler(this.FileMenuExit_Click);
            // 
            // editMenu
            // 
            this.editMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editMenuUndo,
            this.editMenuRedo,
            this.menubarSeparator5,
            this.editMenuCut,
            this.editMenuCopy,
            this.editMenuPaste,
            this.editMenuDelete,
            this.editMenuClear,
            this.toolStripSeparator3,
            this.editMenuSelectAll,
            this.toolStripSeparator4,
            this.editMenuCopyVerStng,
            this.editMenuWriteVerFile,
            this.editMenuOpenVerFile,
            this.editMenuOpenSubmissionsEditor});
            this.editMenu.Name = "editMenu";
            this.editMenu.Text = "&Edit";
            this.editMenu.DropDownOpening += new System.EventHandler(this.EditMenu_DropDownOpening);
            // 
            // editMenuUndo
            // 
            this.editMenuUndo.Name = "editMenuUndo";
            this.editMenuUndo.Text = "&Undo";
            this.editMenuUndo.Click += new System.EventHandler(this.EditMenuUndo_Click);
            // 
            // editMenuRedo
            // 
            this.editMenuRedo.Name = "editMenuRedo";
            this.editMenuRedo.Text = "&Redo";
            this.editMenuRedo.Click += new System.EventHandler(this.EditMenuRedo_Click);
            // 
            // menubarSeparator5
            // 
            this.menubarSeparator5.Name = "menubarSeparator5";
            // 
            // editMenuCut
            // 
            this.editMenuCut.Name = "editMenuCut";
            this.editMenuCut.Text = "Cu&t";
            this.editMenuCut.Click += new System.EventHandler(this.EditMenuCut_Click);
            // 
            // editMenuCopy
            // 
            this.editMenuCopy.Name = "editMenuCopy";
            this.editMenuCopy.Text = "&Copy";
            this.editMenuCopy.Click += new System.EventHandler(this.EditMenuCopy_Click);
            // 
            // editMenuPaste
            // 
            this.editMenuPaste.Name = "editMenuPaste";
            this.editMenuPaste.Text = "&Paste";
            this.editMenuPaste.Click += new System.EventHandler(this.EditMenuPaste_Click);
            // 
            // editMenuDelete
            // 
            this.editMenuDelete.Name = "editMenuDelete";
            this.editMenuDelete.Text = "&Delete";
            this.editMenuDelete.Click += new System.EventHandler(this.EditMenuDelete_Click);
            // 
            // editMenuClear
            // 
            this.editMenuClear.Name = "editMenuClear";
            this.editMenuClear.Text = "C&lear";
            this.editMenuClear.Click += new System.EventHandler(this.EditMenuClear_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // editMenuSelectAll
            // 
            this.editMenuSelectAll.Name = "editMenuSelectAll";
            this.editMenuSelectAll.Text = "Select &All";
            this.editMenuSelectAll.Click += new System.EventHandler(this.EditMenuSelectAll_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // editMenuCopyVerStng
            // 
            this.editMenuCopyVerStng.Name = "editMenuCopyVerStng";
            this.editMenuCopyVerStng.Text = "Copy &Version String";
            this.editMenuCopyVerStng.Enabled = false;
            this.editMenuCopyVerStng.Click += new System.EventHandler(this.EditMenuCopyVerString_Click);
            // 
            // editMenuWriteVerFile
            // 
            this.editMenuWriteVerFile.Name = "editMenuWriteVerFile";
            this.editMenuWriteVerFile.Text = "&Write Version File";
            this.editMenuWriteVerFile.Enabled = false;
            this.editMenuWriteVerFile.Click += new System.EventHandler(this.EditMenuWriteVerFile_Click);
            // 
            // editMenuOpenVerFile
            // 
            this.editMenuOpenVerFile.Name = "editMenuOpenVerFile";
            this.editMenuOpenVerFile.Text = "&Open Version File";
            this.editMenuOpenVerFile.Enabled = false;
            this.editMenuOpenVerFile.Click += new System.EventHandler(this.EditMenuOpenVerFile_Click);
            // 
            // editMenuOpenSubmissionsEditor
            // 
            this.editMenuOpenSubmissionsEditor.Name = "editMenuOpenSubmissionsEditor";
            this.editMenuOpenSubmissionsEditor.Text = "Submission &Editor";
            this.editMenuOpenSubmissionsEditor.Enabled = false;
            this.editMenuOpenSubmissionsEditor.Click += new System.EventHandler(this.EditMenuOpenSubmissionsEditor_Click);
            // 
            // viewMenu
            // 
            this.viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewMenuOpenGameFolder,
            this.viewMenuOpenREADME,
            this.viewMenuOpenVERSIONFile,
            this.viewMenuImportFile});
            this.viewMenu.Name = "viewMenu";
            this.viewMenu.Text = "&View";
            // 
            // viewMenuOpenGameFolder
            // 
            this.viewMenuOpenGameFolder.Name = "viewMenuOpenGameFolder";
            this.viewMenuOpenGameFolder.Text = "Open &Game Folder";
            this.viewMenuOpenGameFolder.Enabled = false;
            this.viewMenuOpenGameFolder.Click += new System.EventHandler(this.ViewMenuOpenGameFolder_Click);
            // 
            // viewMenuOpenREADME
            // 
            this.viewMenuOpenREADME.Name = "viewMenuOpenREADME";
            this.viewMenuOpenREADME.Text = "Open &README";
            this.viewMenuOpenREADME.Enabled = false;
            this.viewMenuOpenREADME.Click += new System.EventHandler(this.ViewMenuOpenREADME_Click);
            // 
            // viewMenuOpenVERSIONFile
            // 
            this.viewMenuOpenVERSIONFile.Name = "viewMenuOpenVERSIONFile";
            this.viewMenuOpenVERSIONFile.Text = "Open &VERSION File";
            this.viewMenuOpenVERSIONFile.Enabled = false;
            this.viewMenuOpenVERSIONFile.Click += new System.EventHandler(this.ViewMenuOpenVERSIONFile_Click);
            // 
            // viewMenuImportFile
            // 
            this.viewMenuImportFile.Name = "viewMenuImportFile";
            this.viewMenuImportFile.Text = "View &Import File";
            this.viewMenuImportFile.Enabled = false;
            this.viewMenuImportFile.Click += new System.EventHandler(this.ViewImportFileBtn_Click);
            // 
            // toolsMenu
            // 
            this.toolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsMenuGetHash,
            this.toolsMenuSubmission,
            this.toolsMenuPreview,
            this.menubarSeparator8,
            this.toolsMenuOptions});
            this.toolsMenu.Name = "toolsMenu";
            this.toolsMenu.Text = "&Tools";
            // 
            // toolsMenuGetHash
            // 
            this.toolsMenuGetHash.Name = "toolsMenuGetHash";
            this.toolsMenuGetHash.Text = "Get &Hash...";
            this.toolsMenuGetHash.Click += new System.EventHandler(this.ToolsMenuGetHash_Click);
            // 
            // toolsMenuSubmission
            // 
            this.toolsMenuSubmission.Name = "toolsMenuSubmission";
            this.toolsMenuSubmission.Text = "&Submission Editor";
            this.toolsMenuSubmission.Enabled = false;
            this.toolsMenuSubmission.Click += new System.EventHandler(this.ToolsMenuSubmission_Click);
            // 
            // toolsMenuPreview
            // 
            this.toolsMenuPreview.Name = "toolsMenuPreview";
            this.toolsMenuPreview.Text = "&Preview Game";
            this.toolsMenuPreview.Enabled = false;
            this.toolsMenuPreview.Click += new System.EventHandler(this.ToolsMenuPreview_Click);
            // 
            // menubarSeparator8
            // 
            this.menubarSeparator8.Name = "menubarSeparator8";
            // 
            // toolsMenuOptions
            // 
            this.toolsMenuOptions.Name = "toolsMenuOptions";
            this.toolsMenuOptions.Text = "&Options...";
            this.toolsMenuOptions.Click += new System.EventHandler(this.ToolsMenuOptions_Click);
            // 
            // searchMenu
            // 
            this.searchMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchMenuAGIWiki,
            this.searchMenuSCIWiki,
            this.searchMenuSierraWiki,
            this.searchMenuMobyGames,
            this.searchMenuSierraChest,
            this.searchMenuWikipedia,
            this.searchMenuGoogle});
            this.searchMenu.Name = "searchMenu";
            this.searchMenu.Text = "&Search";
            // 
            // searchMenuAGIWiki
            // 
            this.searchMenuAGIWiki.Name = "searchMenuAGIWiki";
            this.searchMenuAGIWiki.Text = "&AGI Wiki";
            this.searchMenuAGIWiki.Click += new System.EventHandler(this.SearchMenuAGIWiki_Click);
            // 
            // searchMenuSCIWiki
            // 
            this.searchMenuSCIWiki.Name = "searchMenuSCIWiki";
            this.searchMenuSCIWiki.Text = "&SCI Wiki";
            this.searchMenuSCIWiki.Click += new System.EventHandler(this.SearchMenuSCIWiki_Click);
            // 
            // searchMenuSierraWiki
            // 
            this.searchMenuSierraWiki.Name = "searchMenuSierraWiki";
            this.searchMenuSierraWiki.Text = "Sierra &Wiki";
            this.searchMenuSierraWiki.Click += new System.EventHandler(this.SearchMenuSierraWiki_Click);
            // 
            // searchMenuMobyGames
            // 
            this.searchMenuMobyGames.Name = "searchMenuMobyGames";
            this.searchMenuMobyGames.Text = "&MobyGames";
            this.searchMenuMobyGames.Click += new System.EventHandler(this.SearchMenuMobyGames_Click);
            // 
            // searchMenuSierraChest
            // 
            this.searchMenuSierraChest.Name = "searchMenuSierraChest";
            this.searchMenuSierraChest.Text = "Sierra &Chest";
            this.searchMenuSierraChest.Click += new System.EventHandler(this.SearchMenuSierraChest_Click);
            // 
            // searchMenuWikipedia
            // 
            this.searchMenuWikipedia.Name = "searchMenuWikipedia";
            this.searchMenuWikipedia.Text = "Wiki&pedia";
            this.searchMenuWikipedia.Click += new System.EventHandler(this.SearchMenuWikipedia_Click);
            // 
            // searchMenuGoogle
            // 
            this.searchMenuGoogle.Name = "searchMenuGoogle";
            this.searchMenuGoogle.Text = "&Google";
            this.searchMenuGoogle.Click += new System.EventHandler(this.SearchMenuGoogle_Click);
            // 
            // helpMenu
            // 
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpMenuContents,
            this.helpMenuIndex,
            this.helpMenuSearch,
            this.toolStripSeparator5,
            this.helpMenuAbout});
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Text = "&Help";
            // 
            // helpMenuContents
            // 
            this.helpMenuContents.Name = "helpMenuContents";
            this.helpMenuContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.helpMenuContents.Text = "&Contents";
            this.helpMenuContents.Click += new System.EventHandler(this.HelpMenuContents_Click);
            // 
            // helpMenuIndex
            // 
            this.helpMenuIndex.Name = "helpMenuIndex";
            this.helpMenuIndex.Text = "&Index";
            this.helpMenuIndex.Click += new System.EventHandler(this.HelpMenuIndex_Click);
            // 
            // helpMenuSearch
            // 
            this.helpMenuSearch.Name = "helpMenuSearch";
            this.helpMenuSearch.Text = "&Search";
            this.helpMenuSearch.Click += new System.EventHandler(this.HelpMenu_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // helpMenuAbout
            // 
            this.helpMenuAbout.Name = "helpMenuAbout";
            this.helpMenuAbout.Text = "&About...";
            this.helpMenuAbout.Click += new System.EventHandler(this.HelpMenuAbout_Click);
            // 
            // toolbar
            // 
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.unloadGameBtn,
            this.openGameFolderBtn,
            this.openREADMEBtn,
            this.openVerFileBtn,
            this.submissionBtn,
            this.viewImportFileBtn,
            this.previewGameBtn,
            this.debugBtn});
            this.toolbar.Location = new System.Drawing.Point(0, 24);
            this.toolbar.Name = "toolbar";
            this.toolbar.Size = new System.Drawing.Size(640, 25);
            this.toolbar.TabIndex = 1;
            // 
            // unloadGameBtn
            // 
            this.unloadGameBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.unloadGameBtn.Enabled = false;
            this.unloadGameBtn.Name = "unloadGameBtn";
            this.unloadGameBtn.Text = "Unload";
            this.unloadGameBtn.Click += new System.EventHandler(this.UnloadGameBtn_Click);
            // 
            // openGameFolderBtn
            // 
            this.openGameFolderBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.openGameFolderBtn.Enabled = false;
            this.openGameFolderBtn.Name = "openGameFolderBtn";
            this.openGameFolderBtn.Text = "Folder";
            this.openGameFolderBtn.Click += new System.EventHandler(this.OpenGameFolderBtn_Click);
            // 
            // openREADMEBtn
            // 
            this.openREADMEBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.openREADMEBtn.Enabled = false;
            this.openREADMEBtn.Name = "openREADMEBtn";
            this.openREADMEBtn.Text = "README";
            this.openREADMEBtn.Click += new System.EventHandler(this.OpenREADMEBtn_Click);
            // 
            // openVerFileBtn
            // 
            this.openVerFileBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.openVerFileBtn.Enabled = false;
            this.openVerFileBtn.Name = "openVerFileBtn";
            this.openVerFileBtn.Text = "VERSION";
            this.openVerFileBtn.Click += new System.EventHandler(this.OpenVerFileBtn_Click);
            // 
            // submissionBtn
            // 
            this.submissionBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.submissionBtn.Enabled = false;
            this.submissionBtn.Name = "submissionBtn";
            this.submissionBtn.Text = "Submission";
            this.submissionBtn.Click += new System.EventHandler(this.SubmissionBtn_Click);
            // 
            // viewImportFileBtn
            // 
            this.viewImportFileBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.viewImportFileBtn.Enabled = false;
            this.viewImportFileBtn.Name = "viewImportFileBtn";
            this.viewImportFileBtn.Text = "Import File";
            this.viewImportFileBtn.Click += new System.EventHandler(this.ViewImportFileBtn_Click);
            // 
            // previewGameBtn
            // 
            this.previewGameBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.previewGameBtn.Enabled = false;
            this.previewGameBtn.Name = "previewGameBtn";
            this.previewGameBtn.Text = "Preview";
            this.previewGameBtn.Click += new System.EventHandler(this.PreviewGameBtn_Click);
            // 
            // debugBtn
            // 
            this.debugBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.debugBtn.Name = "debugBtn";
            this.debugBtn.Text = "Debug";
            this.debugBtn.Click += new System.EventHandler(this.DebugBtn_Click);
            // 
            // pathPnl
            // 
            this.pathPnl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pathPnl.Location = new System.Drawing.Point(0, 49);
            this.pathPnl.Name = "pathPnl";
            this.pathPnl.Size = new System.Drawing.Size(640, 34);
            this.pathPnl.TabIndex = 2;
            this.pathPnl.Controls.Add(this.pathLabel);
            this.pathPnl.Controls.Add(this.pathTxtBox);
            this.pathPnl.Controls.Add(this.browseBtn);
            // 
            // pathLabel
            // 
            this.pathLabel.AutoSize = true;
            this.pathLabel.Location = new System.Drawing.Point(6, 9);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Size = new System.Drawing.Size(70, 15);
            this.pathLabel.TabIndex = 0;
            this.pathLabel.Text = "Game folder:";
            // 
            // pathTxtBox
            // 
            this.pathTxtBox.AllowDrop = true;
            this.pathTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.pathTxtBox.Location = new System.Drawing.Point(80, 6);
            this.pathTxtBox.Name = "pathTxtBox";
            this.pathTxtBox.Size = new System.Drawing.Size(472, 20);
            this.pathTxtBox.TabIndex = 1;
            this.pathTxtBox.TextChanged += new System.EventHandler(this.PathTextBox_TextChanged);
            this.pathTxtBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.PathTxtBox_DragDrop);
            this.pathTxtBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.PathTxtBox_DragEnter);
            this.pathTxtBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PathTextBox_KeyDown);
            this.pathTxtBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PathTextBox_MouseClick);
            this.pathTxtBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PathTextBox_MouseDoubleClick);
            // 
            // browseBtn
            // 
            this.browseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.browseBtn.Location = new System.Drawing.Point(558, 4);
            this.browseBtn.Name = "browseBtn";
            this.browseBtn.Size = new System.Drawing.Size(75, 23);
            this.browseBtn.TabIndex = 2;
            this.browseBtn.Text = "Browse...";
            this.browseBtn.Click += new System.EventHandler(this.BrowseBtn_Click);
            // 
            // mainTabCntrl
            // 
            this.mainTabCntrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainTabCntrl.Location = new System.Drawing.Point(0, 83);
            this.mainTabCntrl.Name = "mainTabCntrl";
            this.mainTabCntrl.Size = new System.Drawing.Size(640, 280);
            this.mainTabCntrl.TabIndex = 3;
            this.mainTabCntrl.Controls.Add(this.versionTabPg);
            this.mainTabCntrl.Controls.Add(this.dosFlagsTabPg);
            this.mainTabCntrl.Controls.Add(this.winFlagsTabPg);
            this.mainTabCntrl.Controls.Add(this.matchedGamesTabPg);
            this.mainTabCntrl.SelectedIndex = 0;
            this.mainTabCntrl.SelectedIndexChanged += new System.EventHandler(this.MainTabCntrl_SelectedIndexChanged);
            // 
            // versionTabPg
            // 
            this.versionTabPg.Padding = new System.Windows.Forms.Padding(3);
            this.versionTabPg.Location = new System.Drawing.Point(4, 22);
            this.versionTabPg.Name = "versionTabPg";
            this.versionTabPg.Size = new System.Drawing.Size(632, 254);
            this.versionTabPg.TabIndex = 0;
            this.versionTabPg.Text = "Version";
            this.versionTabPg.Controls.Add(this.nameGrpBox);
            this.versionTabPg.Controls.Add(this.versionGrpBox);
            this.versionTabPg.Controls.Add(this.localizationGrpBox);
            this.versionTabPg.Controls.Add(this.platformGrpBox);
            this.versionTabPg.Controls.Add(this.mediaGrpBox);
            this.versionTabPg.Controls.Add(this.interpGrpBox);
            this.versionTabPg.Controls.Add(this.dateGrpBox);
            this.versionTabPg.Controls.Add(this.designerGrpBox);
            // 
            // nameGrpBox
            // 
            this.nameGrpBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.nameGrpBox.Location = new System.Drawing.Point(6, 6);
            this.nameGrpBox.Name = "nameGrpBox";
            this.nameGrpBox.Size = new System.Drawing.Size(618, 46);
            this.nameGrpBox.TabIndex = 0;
            this.nameGrpBox.Text = "Name";
            this.nameGrpBox.Controls.Add(this.releaseNameTxtBox);
            // 
            // releaseNameTxtBox
            // 
            this.releaseNameTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.releaseNameTxtBox.Location = new System.Drawing.Point(6, 18);
            this.releaseNameTxtBox.Name = "releaseNameTxtBox";
            this.releaseNameTxtBox.Size = new System.Drawing.Size(606, 20);
            this.releaseNameTxtBox.TabIndex = 0;
            this.releaseNameTxtBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ReleaseNameTxtBox_KeyUp);
            // 
            // versionGrpBox
            // 
            this.versionGrpBox.Location = new System.Drawing.Point(6, 54);
            this.versionGrpBox.Name = "versionGrpBox";
            this.versionGrpBox.Size = new System.Drawing.Size(306, 46);
            this.versionGrpBox.TabIndex = 1;
            this.versionGrpBox.Text = "Version";
            this.versionGrpBox.Controls.Add(this.gameVerTxtBox);
            // 
            // gameVerTxtBox
            // 
            this.gameVerTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.gameVerTxtBox.Location = new System.Drawing.Point(6, 18);
            this.gameVerTxtBox.Name = "gameVerTxtBox";
            this.gameVerTxtBox.Size = new System.Drawing.Size(294, 20);
            this.gameVerTxtBox.TabIndex = 0;
            this.gameVerTxtBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GameVerTxtBox_KeyUp);
            // 
            // localizationGrpBox
            // 
            this.localizationGrpBox.Location = new System.Drawing.Point(318, 54);
            this.localizationGrpBox.Name = "localizationGrpBox";
            this.localizationGrpBox.Size = new System.Drawing.Size(306, 46);
            this.localizationGrpBox.TabIndex = 2;
            this.localizationGrpBox.Text = "Localization";
            this.localizationGrpBox.Controls.Add(this.localizationTxtBox);
            // 
            // localizationTxtBox
            // 
            this.localizationTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.localizationTxtBox.Location = new System.Drawing.Point(6, 18);
            this.localizationTxtBox.Name = "localizationTxtBox";
            this.localizationTxtBox.Size = new System.Drawing.Size(294, 20);
            this.localizationTxtBox.TabIndex = 0;
            this.localizationTxtBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LocalizationTxtBox_KeyUp);
            // 
            // platformGrpBox
            // 
            this.platformGrpBox.Location = new System.Drawing.Point(6, 102);
            this.platformGrpBox.Name = "platformGrpBox";
            this.platformGrpBox.Size = new System.Drawing.Size(306, 46);
            this.platformGrpBox.TabIndex = 3;
            this.platformGrpBox.Text = "Platform";
            this.platformGrpBox.Controls.Add(this.platformTxtBox);
            // 
            // platformTxtBox
            // 
            this.platformTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.platformTxtBox.Location = new System.Drawing.Point(6, 18);
            this.platformTxtBox.Name = "platformTxtBox";
            this.platformTxtBox.Size = new System.Drawing.Size(294, 20);
            this.platformTxtBox.TabIndex = 0;
            this.platformTxtBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PlatformTxtBox_KeyUp);
            // 
            // mediaGrpBox
            // 
            this.mediaGrpBox.Location = new System.Drawing.Point(318, 102);
            this.mediaGrpBox.Name = "mediaGrpBox";
            this.mediaGrpBox.Size = new System.Drawing.Size(306, 46);
            this.mediaGrpBox.TabIndex = 4;
            this.mediaGrpBox.Text = "Media";
            this.mediaGrpBox.Controls.Add(this.mediaTxtBox);
            // 
            // mediaTxtBox
            // 
            this.mediaTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.mediaTxtBox.Location = new System.Drawing.Point(6, 18);
            this.mediaTxtBox.Name = "mediaTxtBox";
            this.mediaTxtBox.Size = new System.Drawing.Size(294, 20);
            this.mediaTxtBox.TabIndex = 0;
            this.mediaTxtBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MediaTxtBox_KeyUp);
            // 
            // dateGrpBox
            // 
            this.dateGrpBox.Location = new System.Drawing.Point(6, 198);
            this.dateGrpBox.Name = "dateGrpBox";
            this.dateGrpBox.Size = new System.Drawing.Size(306, 46);
            this.dateGrpBox.TabIndex = 5;
            this.dateGrpBox.Text = "Date";
            this.dateGrpBox.Controls.Add(this.dateTxtBox);
            // 
            // dateTxtBox
            // 
            this.dateTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.dateTxtBox.Location = new System.Drawing.Point(6, 18);
            this.dateTxtBox.Name = "dateTxtBox";
            this.dateTxtBox.Size = new System.Drawing.Size(294, 20);
            this.dateTxtBox.TabIndex = 0;
            this.dateTxtBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DateTxtBox_KeyUp);
            // 
            // designerGrpBox
            // 
            this.designerGrpBox.Location = new System.Drawing.Point(318, 198);
            this.designerGrpBox.Name = "designerGrpBox";
            this.designerGrpBox.Size = new System.Drawing.Size(306, 46);
            this.designerGrpBox.TabIndex = 6;
            this.designerGrpBox.Text = "Designer";
            this.designerGrpBox.Controls.Add(this.designerTxtBox);
            // 
            // designerTxtBox
            // 
            this.designerTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.designerTxtBox.Location = new System.Drawing.Point(6, 18);
            this.designerTxtBox.Name = "designerTxtBox";
            this.designerTxtBox.Size = new System.Drawing.Size(294, 20);
            this.designerTxtBox.TabIndex = 0;
            // 
            // interpGrpBox
            // 
            this.interpGrpBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.interpGrpBox.Location = new System.Drawing.Point(6, 150);
            this.interpGrpBox.Name = "interpGrpBox";
            this.interpGrpBox.Size = new System.Drawing.Size(618, 46);
            this.interpGrpBox.TabIndex = 7;
            this.interpGrpBox.Text = "Interpreter";
            this.interpGrpBox.Controls.Add(this.interpVerTxtBox);
            this.interpGrpBox.Controls.Add(this.wininterpLbl);
            this.interpGrpBox.Controls.Add(this.winInterpVerTxtBox);
            // 
            // interpVerTxtBox
            // 
            this.interpVerTxtBox.Location = new System.Drawing.Point(6, 18);
            this.interpVerTxtBox.Name = "interpVerTxtBox";
            this.interpVerTxtBox.Size = new System.Drawing.Size(294, 20);
            this.interpVerTxtBox.TabIndex = 0;
            this.interpVerTxtBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InterpVerTxtBox_KeyUp);
            // 
            // wininterpLbl
            // 
            this.wininterpLbl.AutoSize = true;
            this.wininterpLbl.Enabled = false;
            this.wininterpLbl.Location = new System.Drawing.Point(312, 21);
            this.wininterpLbl.Name = "wininterpLbl";
            this.wininterpLbl.Size = new System.Drawing.Size(58, 15);
            this.wininterpLbl.TabIndex = 1;
            this.wininterpLbl.Text = "Windows:";
            // 
            // winInterpVerTxtBox
            // 
            this.winInterpVerTxtBox.Enabled = false;
            this.winInterpVerTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.winInterpVerTxtBox.Location = new System.Drawing.Point(372, 18);
            this.winInterpVerTxtBox.Name = "winInterpVerTxtBox";
            this.winInterpVerTxtBox.Size = new System.Drawing.Size(240, 20);
            this.winInterpVerTxtBox.TabIndex = 2;
            this.winInterpVerTxtBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.WinInterpVerTxtBox_KeyUp);
            // 
            // dosFlagsTabPg
            // 
            this.dosFlagsTabPg.Padding = new System.Windows.Forms.Padding(3);
            this.dosFlagsTabPg.Location = new System.Drawing.Point(4, 22);
            this.dosFlagsTabPg.Name = "dosFlagsTabPg";
            this.dosFlagsTabPg.Size = new System.Drawing.Size(632, 254);
            this.dosFlagsTabPg.TabIndex = 1;
            this.dosFlagsTabPg.Text = "Interpreter Flags";
            this.dosFlagsTabPg.Controls.Add(this.flagsTxtBox);
            this.dosFlagsTabPg.Controls.Add(this.queryDOSBtn);
            this.dosFlagsTabPg.Controls.Add(this.extractDOSBtn);
            // 
            // flagsTxtBox
            // 
            this.flagsTxtBox.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.flagsTxtBox.Multiline = true;
            this.flagsTxtBox.ReadOnly = true;
            this.flagsTxtBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.flagsTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.flagsTxtBox.Location = new System.Drawing.Point(6, 6);
            this.flagsTxtBox.Name = "flagsTxtBox";
            this.flagsTxtBox.Size = new System.Drawing.Size(530, 242);
            this.flagsTxtBox.TabIndex = 0;
            // 
            // queryDOSBtn
            // 
            this.queryDOSBtn.Enabled = false;
            this.queryDOSBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.queryDOSBtn.Location = new System.Drawing.Point(544, 6);
            this.queryDOSBtn.Name = "queryDOSBtn";
            this.queryDOSBtn.Size = new System.Drawing.Size(80, 23);
            this.queryDOSBtn.TabIndex = 1;
            this.queryDOSBtn.Text = "Query";
            this.queryDOSBtn.Click += new System.EventHandler(this.QueryDOSBtn_Click);
            // 
            // extractDOSBtn
            // 
            this.extractDOSBtn.Enabled = false;
            this.extractDOSBtn.Visible = false;
            this.extractDOSBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.extractDOSBtn.Location = new System.Drawing.Point(544, 35);
            this.extractDOSBtn.Name = "extractDOSBtn";
            this.extractDOSBtn.Size = new System.Drawing.Size(80, 23);
            this.extractDOSBtn.TabIndex = 2;
            this.extractDOSBtn.Text = "Extract";
            this.extractDOSBtn.Click += new System.EventHandler(this.ExtractDOSBtn_Click);
            // 
            // winFlagsTabPg
            // 
            this.winFlagsTabPg.Padding = new System.Windows.Forms.Padding(3);
            this.winFlagsTabPg.Location = new System.Drawing.Point(4, 22);
            this.winFlagsTabPg.Name = "winFlagsTabPg";
            this.winFlagsTabPg.Size = new System.Drawing.Size(632, 254);
            this.winFlagsTabPg.TabIndex = 1;
            this.winFlagsTabPg.Text = "Windows Interpreter Flags";
            this.winFlagsTabPg.Controls.Add(this.winFlagsTxtBox);
            this.winFlagsTabPg.Controls.Add(this.queryWinBtn);
            this.winFlagsTabPg.Controls.Add(this.extractWinBtn);
            // 
            // winFlagsTxtBox
            // 
            this.winFlagsTxtBox.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.winFlagsTxtBox.Multiline = true;
            this.winFlagsTxtBox.ReadOnly = true;
            this.winFlagsTxtBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.winFlagsTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.winFlagsTxtBox.Location = new System.Drawing.Point(6, 6);
            this.winFlagsTxtBox.Name = "winFlagsTxtBox";
            this.winFlagsTxtBox.Size = new System.Drawing.Size(530, 242);
            this.winFlagsTxtBox.TabIndex = 0;
            // 
            // queryWinBtn
            // 
            this.queryWinBtn.Enabled = false;
            this.queryWinBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.queryWinBtn.Location = new System.Drawing.Point(544, 6);
            this.queryWinBtn.Name = "queryWinBtn";
            this.queryWinBtn.Size = new System.Drawing.Size(80, 23);
            this.queryWinBtn.TabIndex = 1;
            this.queryWinBtn.Text = "Query";
            this.queryWinBtn.Click += new System.EventHandler(this.QueryWinBtn_Click);
            // 
            // extractWinBtn
            // 
            this.extractWinBtn.Enabled = false;
            this.extractWinBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.extractWinBtn.Location = new System.Drawing.Point(544, 35);
            this.extractWinBtn.Name = "extractWinBtn";
            this.extractWinBtn.Size = new System.Drawing.Size(80, 23);
            this.extractWinBtn.TabIndex = 2;
            this.extractWinBtn.Text = "Extract";
            this.extractWinBtn.Click += new System.EventHandler(this.ExtractWinBtn_Click);
            // 
            // matchedGamesTabPg
            // 
            this.matchedGamesTabPg.Padding = new System.Windows.Forms.Padding(3);
            this.matchedGamesTabPg.Location = new System.Drawing.Point(4, 22);
            this.matchedGamesTabPg.Name = "matchedGamesTabPg";
            this.matchedGamesTabPg.Size = new System.Drawing.Size(632, 254);
            this.matchedGamesTabPg.TabIndex = 3;
            this.matchedGamesTabPg.Text = "Matched Games";
            this.matchedGamesTabPg.Controls.Add(this.matchedGamesLbl);
            this.matchedGamesTabPg.Controls.Add(this.matchedGamesListTxtBox);
            this.matchedGamesTabPg.Controls.Add(this.getGamesBtn);
            // 
            // matchedGamesLbl
            // 
            this.matchedGamesLbl.AutoSize = true;
            this.matchedGamesLbl.Location = new System.Drawing.Point(6, 6);
            this.matchedGamesLbl.Name = "matchedGamesLbl";
            this.matchedGamesLbl.Size = new System.Drawing.Size(200, 15);
            this.matchedGamesLbl.TabIndex = 0;
            this.matchedGamesLbl.Text = "Games that use this interpreter:";
            // 
            // matchedGamesListTxtBox
            // 
            this.matchedGamesListTxtBox.Multiline = true;
            this.matchedGamesListTxtBox.ReadOnly = true;
            this.matchedGamesListTxtBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.matchedGamesListTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.matchedGamesListTxtBox.Location = new System.Drawing.Point(6, 24);
            this.matchedGamesListTxtBox.Name = "matchedGamesListTxtBox";
            this.matchedGamesListTxtBox.Size = new System.Drawing.Size(530, 224);
            this.matchedGamesListTxtBox.TabIndex = 1;
            // 
            // getGamesBtn
            // 
            this.getGamesBtn.Enabled = false;
            this.getGamesBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.getGamesBtn.Location = new System.Drawing.Point(544, 24);
            this.getGamesBtn.Name = "getGamesBtn";
            this.getGamesBtn.Size = new System.Drawing.Size(80, 23);
            this.getGamesBtn.TabIndex = 2;
            this.getGamesBtn.Text = "Get Games";
            this.getGamesBtn.Click += new System.EventHandler(this.GetGamesBtn_Click);
            // 
            // btmSplitCntnr
            // 
            this.btmSplitCntnr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btmSplitCntnr.Location = new System.Drawing.Point(0, 363);
            this.btmSplitCntnr.Name = "btmSplitCntnr";
            this.btmSplitCntnr.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.btmSplitCntnr.Panel1.Controls.Add(this.copyBtn);
            this.btmSplitCntnr.Panel1.Controls.Add(this.writeVERSIONFileBtn);
            this.btmSplitCntnr.Panel1.Controls.Add(this.closeBtn);
            this.btmSplitCntnr.Panel2.Controls.Add(this.notesGrpBox);
            this.btmSplitCntnr.Size = new System.Drawing.Size(640, 197);
            this.btmSplitCntnr.SplitterDistance = 46;
            this.btmSplitCntnr.TabIndex = 4;
            // 
            // copyBtn
            // 
            this.copyBtn.Enabled = false;
            this.copyBtn.Location = new System.Drawing.Point(6, 12);
            this.copyBtn.Name = "copyBtn";
            this.copyBtn.Size = new System.Drawing.Size(150, 23);
            this.copyBtn.TabIndex = 0;
            this.copyBtn.Text = "Copy Version String";
            this.copyBtn.Click += new System.EventHandler(this.CopyBtn_Click);
            // 
            // writeVERSIONFileBtn
            // 
            this.writeVERSIONFileBtn.Enabled = false;
            this.writeVERSIONFileBtn.Location = new System.Drawing.Point(162, 12);
            this.writeVERSIONFileBtn.Name = "writeVERSIONFileBtn";
            this.writeVERSIONFileBtn.Size = new System.Drawing.Size(150, 23);
            this.writeVERSIONFileBtn.TabIndex = 1;
            this.writeVERSIONFileBtn.Text = "Write Version File";
            this.writeVERSIONFileBtn.Click += new System.EventHandler(this.WriteVERSIONFileBtn_Click);
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.closeBtn.Location = new System.Drawing.Point(559, 12);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(75, 23);
            this.closeBtn.TabIndex = 2;
            this.closeBtn.Text = "Close";
            this.closeBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // notesGrpBox
            // 
            this.notesGrpBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notesGrpBox.Name = "notesGrpBox";
            this.notesGrpBox.TabIndex = 0;
            this.notesGrpBox.Text = "Notes";
            this.notesGrpBox.Controls.Add(this.notesRichTxtBox);
            // 
            // notesRichTxtBox
            // 
            this.notesRichTxtBox.ContextMenuStrip = this.contxtMenu;
            this.notesRichTxtBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notesRichTxtBox.Name = "notesRichTxtBox";
            this.notesRichTxtBox.TabIndex = 0;
            this.notesRichTxtBox.Text = "";
            // 
            // contxtMenu
            // 
            this.contxtMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntxtMenuUndo,
            this.toolStripSeparator1,
            this.cntxtMenuCut,
            this.cntxtMenuCopy,
            this.cntxtMenuPaste,
            this.cntxtMenuDelete,
            this.toolStripSeparator2,
            this.cntxtMenuSelectAll});
            this.contxtMenu.Name = "contxtMenu";
            // 
            // cntxtMenuUndo
            // 
            this.cntxtMenuUndo.Name = "cntxtMenuUndo";
            this.cntxtMenuUndo.Text = "&Undo";
            this.cntxtMenuUndo.Click += new System.EventHandler(this.CntxtMenuUndo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // cntxtMenuCut
            // 
            this.cntxtMenuCut.Name = "cntxtMenuCut";
            this.cntxtMenuCut.Text = "Cu&t";
            this.cntxtMenuCut.Click += new System.EventHandler(this.CntxtMenuCut_Click);
            // 
            // cntxtMenuCopy
            // 
            this.cntxtMenuCopy.Name = "cntxtMenuCopy";
            this.cntxtMenuCopy.Text = "&Copy";
            this.cntxtMenuCopy.Click += new System.EventHandler(this.CntxtMenuCopy_Click);
            // 
            // cntxtMenuPaste
            // 
            this.cntxtMenuPaste.Name = "cntxtMenuPaste";
            this.cntxtMenuPaste.Text = "&Paste";
            this.cntxtMenuPaste.Click += new System.EventHandler(this.CntxtMenuPaste_Click);
            // 
            // cntxtMenuDelete
            // 
            this.cntxtMenuDelete.Name = "cntxtMenuDelete";
            this.cntxtMenuDelete.Text = "&Delete";
            this.cntxtMenuDelete.Click += new System.EventHandler(this.CntxtMenuDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // cntxtMenuSelectAll
            // 
            this.cntxtMenuSelectAll.Name = "cntxtMenuSelectAll";
            this.cntxtMenuSelectAll.Text = "Select &All";
            this.cntxtMenuSelectAll.Click += new System.EventHandler(this.CntxtMenuSelectAll_Click);
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = System.IO.Path.Combine(assemblyPath, "SierraVersionTool.html");
            // 
            // toolTip
            // 
            this.toolTip.SetToolTip(this.browseBtn, "Select the folder of a game release");
            this.toolTip.SetToolTip(this.pathTxtBox, "Type, paste or drop a game folder here");
            // 
            // MainFrm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 560);
            this.Controls.Add(this.btmSplitCntnr);
            this.Controls.Add(this.mainTabCntrl);
            this.Controls.Add(this.pathPnl);
            this.Controls.Add(this.toolbar);
            this.Controls.Add(this.menubar);
            this.helpProvider.SetShowHelp(this, true);
            this.MainMenuStrip = this.menubar;
            this.MinimumSize = new System.Drawing.Size(560, 480);
            this.Name = "MainFrm";
            this.Text = "Sierra Version Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainFrm_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainFrm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainFrm_DragEnter);
            this.notesGrpBox.ResumeLayout(false);
            this.matchedGamesTabPg.ResumeLayout(false);
            this.matchedGamesTabPg.PerformLayout();
            this.winFlagsTabPg.ResumeLayout(false);
            this.winFlagsTabPg.PerformLayout();
            this.dosFlagsTabPg.ResumeLayout(false);
            this.dosFlagsTabPg.PerformLayout();
            this.designerGrpBox.ResumeLayout(false);
            this.designerGrpBox.PerformLayout();
            this.dateGrpBox.ResumeLayout(false);
            this.dateGrpBox.PerformLayout();
            this.interpGrpBox.ResumeLayout(false);
            this.interpGrpBox.PerformLayout();
            this.mediaGrpBox.ResumeLayout(false);
            this.mediaGrpBox.PerformLayout();
            this.platformGrpBox.ResumeLayout(false);
            this.platformGrpBox.PerformLayout();
            this.localizationGrpBox.ResumeLayout(false);
            this.localizationGrpBox.PerformLayout();
            this.versionGrpBox.ResumeLayout(false);
            this.versionGrpBox.PerformLayout();
            this.nameGrpBox.ResumeLayout(false);
            this.nameGrpBox.PerformLayout();
            this.versionTabPg.ResumeLayout(false);
            this.mainTabCntrl.ResumeLayout(false);
            this.pathPnl.ResumeLayout(false);
            this.pathPnl.PerformLayout();
            this.btmSplitCntnr.Panel1.ResumeLayout(false);
            this.btmSplitCntnr.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btmSplitCntnr)).EndInit();
            this.btmSplitCntnr.ResumeLayout(false);
            this.menubar.ResumeLayout(false);
            this.menubar.PerformLayout();
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.contxtMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
