/*
 * Holds the shared static state of the main form's partial class: the tool's own folders, the
 * current game's scanned details, interpreter-family flags, database match lists, flag text files
 * and DOSBox launch settings. Every field is static, so one copy serves the whole process and any
 * instance of the form. Field initializers run once, in the order written, so the paths built from
 * assemblyPath below it see its finished value. Values read from settings or from other classes'
 * static fields are copied at that moment, and later changes to those sources are not reflected
 * here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace SierraVersionTool
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Resolved once, when the type is first initialized, from the current user's shell
        /// folders.
        /// </summary>
        static string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        static string docsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        static string assemblyEXE = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).AbsolutePath;
        /// <summary>
        /// CodeBase is a file URI, and Uri.AbsolutePath leaves spaces escaped as %20 and other
        /// characters alike. These are undone so the folder can be used as a file-system path.
        /// </summary>
        static string assemblyPath = Uri.UnescapeDataString(Path.GetDirectoryName(assemblyEXE));
        /// <summary>
        /// Internal, so other classes in the same assembly can reuse the same window title.
        /// </summary>
        internal static string appTitle = "Sierra Version Tool";
        /// <summary>
        /// Built by plain concatenation with a backslash, which relies on Path.GetDirectoryName
        /// returning the folder without a trailing separator.
        /// </summary>
        static string wineVDMPath = assemblyPath + @"\Tools\WineVDM";
        /// <summary>
        /// Both settings are read once at type initialization; writing the setting later does not
        /// update these fields unless they are reassigned.
        /// </summary>
        static string xmlEditor = SierraVersionTool.Properties.Settings.Default.xmlEditor;
        static string lastBrowsePath = SierraVersionTool.Properties.Settings.Default.lastBrowsePath;
        /// <summary>
        /// Per-game scan state starts empty or false, and because it is static it keeps the last
        /// game's values until code overwrites them.
        /// </summary>
        static string droppedFolder = string.Empty;
        public static string gamePath = string.Empty;
        static string verString = string.Empty;
        public static int missingEntry = 0;
        public static bool missingData = false;
        public static bool isImage = false; //is DOS or Windows disk image?
        private static string gameID = string.Empty;
        private static string variant = string.Empty;
        private static string gameName = string.Empty;
        private static string hashTarget = string.Empty;
        private static string hashTargetPath = string.Empty;
        private static string hash = string.Empty;
        private static string localization = string.Empty;
        private static string platform = string.Empty;
        private static string mediaNum = string.Empty;
        private static string mediaType = string.Empty;
        private static string gameVer = string.Empty;
        private static string engine = string.Empty;
        private static string majInt = string.Empty;
        private static string inInterp = string.Empty;
        public static string interpVer = string.Empty;
        private static string winInterpVer = string.Empty;
        private static string date = string.Empty;
        private static string designer = string.Empty;
        private static string notes = string.Empty;
        private static string editorNotes = string.Empty;
        public static string verFilePath = string.Empty;
        public static string dos = string.Empty;
        public static string win = string.Empty;
        /// <summary>
        /// Both flags start false and are set separately, so a game can be marked as having DOS
        /// files, Windows files, both or neither.
        /// </summary>
        private static bool hasDOS = false;
        private static bool hasWin = false;
        private static string qaFile = string.Empty;
        private static string gameVERSION = string.Empty;
        private static string newVerFile = string.Empty;

        //for interpreter versions
        public static bool isPreAGI = false;
        /// <summary>
        /// Flags are kept per engine family rather than as a single enum, so nothing here stops
        /// more than one from being true at once.
        /// </summary>
        public static bool isAGI = false;
        public static bool isSCI = false;
        public static bool isLSCI = false;
        public static bool isPostSCI = false;
        public static bool isGOB = false;
        public static bool isOther = false;

        /// <summary>
        /// Flags for whether a Windows interpreter was found in the SCI, LSCI and GOB families;
        /// each starts false.
        /// </summary>
        public static bool hasSCIWinInt = false;
        public static bool hasLSCIWinInt = false;
        public static bool hasGOBWinInt = false;

        /// <summary>
        /// Separate from hasDOS and hasWin, and also starting false.
        /// </summary>
        static bool isDOS = false;
        static bool isWin = false;
        static string intFile = string.Empty;
        public static string interp = string.Empty;
        public static string sciInterpVersion = string.Empty;
        public static string sciDOSInterp = string.Empty;
        public static string sciWinInterp = string.Empty;
        static string sciDOSIntVer = string.Empty;
        static string sciWinIntVer = string.Empty;

        public static string lsciDOSInterp = string.Empty;
        public static string lsciWinInterp = string.Empty;
        static string lsciDOSIntVer = string.Empty;
        static string lsciWinIntVer = string.Empty;


        public static string gobInterpVersion = string.Empty;
        public static string gobDOSInterp = string.Empty;
        public static string gobWinInterp = string.Empty;
        static string gobDOSIntVer = string.Empty;
        static string gobWinIntVer = string.Empty;


        //Interpreter versions stored from game databases
        static string inAGIDATA = GetAGIGame.inAGIDATA;
        /// <summary>
        /// Each of these copies the other class's static string at the moment MainFrm's statics
        /// initialize. If that class assigns a new string later, the copy here keeps the old value.
        /// </summary>
        public static string versionAGI = GetAGIGame.versionAGI;
        public static string inSCIDOSInterp = GetSCIGame.inSCIDOSInterp;
        public static string inSCIWinInterp = GetSCIGame.inSCIWinInterp;
        public static string inLSCIDOSInterp = GetLSCIGame.inLSCIDOSInterp;
        public static string inLSCIWinInterp = GetLSCIGame.inLSCIWinInterp;
        public static string versionOther = GetOtherGame.versionOther;

        /// <summary>
        /// Per-family version strings, with DOS and Windows kept apart for the SCI, LSCI and GOB
        /// families; all start empty.
        /// </summary>
        static string agiInterpVersion = string.Empty;
        public static string sciDOSInterpVersion = string.Empty;
        public static string sciWinInterpVersion = string.Empty;
        public static string lsciDOSInterpVersion = string.Empty;
        public static string lsciWinInterpVersion = string.Empty;
        public static string gobDOSInterpVersion = string.Empty;
        public static string gobWinInterpVersion = string.Empty;
        public static string otherInterpVersion = string.Empty;

        /// <summary>
        /// Both start empty and are public, so other classes can read and set them directly.
        /// </summary>
        public static string databaseAGIIntVer = string.Empty;
        public static string scannedInt = string.Empty;

        //Matched Games lists; match in database
        public static List<string> matchedGamesList = new List<string>();
        /// <summary>
        /// Each list is created once per process and is not recreated by this declaration, so
        /// entries added during one scan stay until code removes them. The groups split matches
        /// into official, fan, tech demo and template for all games, AGI, DOS and Windows.
        /// </summary>
        public static List<string> matchedOfficialGamesList = new List<string>();
        public static List<string> matchedFanGamesList = new List<string>();
        public static List<string> matchedTechDemoGamesList = new List<string>();
        public static List<string> matchedTemplateGamesList = new List<string>();

        public static List<string> matchedAGIGamesList = new List<string>();
        public static List<string> matchedOfficialAGIGamesList = new List<string>();
        public static List<string> matchedFanAGIGamesList = new List<string>();
        public static List<string> matchedTechDemoAGIGamesList = new List<string>();
        public static List<string> matchedTemplateAGIGamesList = new List<string>();

        public static List<string> matchedDOSGamesList = new List<string>();
        public static List<string> matchedOfficialDOSGamesList = new List<string>();
        public static List<string> matchedFanDOSGamesList = new List<string>();
        public static List<string> matchedTechDemoDOSGamesList = new List<string>();
        public static List<string> matchedTemplateDOSGamesList = new List<string>();

        public static List<string> matchedWinGamesList = new List<string>();
        public static List<string> matchedOfficialWinGamesList = new List<string>();
        public static List<string> matchedFanWinGamesList = new List<string>();
        public static List<string> matchedTechDemoWinGamesList = new List<string>();
        public static List<string> matchedTemplateWinGamesList = new List<string>();

        /// <summary>
        /// String counterparts to the match lists, grouped by the same platforms and categories;
        /// each starts empty.
        /// </summary>
        static string otherGames = string.Empty;
        static string otherAGIGames = string.Empty;
        static string otherDOSGames = string.Empty;
        static string otherWinGames = string.Empty;

        static string matchedAGIGames = string.Empty;
        static string matchedOfficialAGIGames = string.Empty;
        static string matchedFanAGIGames = string.Empty;
        static string matchedTechDemoAGIGames = string.Empty;
        static string matchedTemplateAGIGames = string.Empty;

        static string matchedDOSGames = string.Empty;
        static string matchedOfficialDOSGames = string.Empty;
        static string matchedFanDOSGames = string.Empty;
        static string matchedTechDemoDOSGames = string.Empty;
        static string matchedTemplateDOSGames = string.Empty;

        public static string matchedWinGames = string.Empty;
        public static string matchedOfficialWinGames = string.Empty;
        public static string matchedFanWinGames = string.Empty;
        public static string matchedTechDemoWinGames = string.Empty;
        public static string matchedTemplateWinGames = string.Empty;

        /// <summary>
        /// Starts empty and is public, like the flagList that follows.
        /// </summary>
        public static string flagStr = string.Empty;

        public static List<string> flagList = new List<string>();
        /// <summary>
        /// Both start empty; no batch path or contents exist until code assigns them.
        /// </summary>
        static string batchFilePath = string.Empty;
        static string batchContents = string.Empty;


        /// <summary>
        /// Each family and platform pair has its own flag text and file path, so DOS and Windows
        /// flags for SCI and LSCI are held apart.
        /// </summary>
        static string sciDOSFlagsTXT = string.Empty;
        static string sciDOSFlagsPath = string.Empty;

        static string sciWinFlagsTXT = string.Empty;
        static string sciWinFlagsPath = string.Empty;

        static string lsciDOSFlagsTXT = string.Empty;
        static string lsciDOSFlagsPath = string.Empty;

        static string lsciWinFlagsTXT = string.Empty;
        static string lsciWinFlagsPath = string.Empty;

        static string releaseDate = string.Empty;

        /// <summary>
        /// Initial executable name and arguments come from the DOSBox settings group at type
        /// initialization; gameEXEName starts empty and is filled separately.
        /// </summary>
        public static string gameEXE = Properties.DOSBox.Default.gameEXE;
        public static string gameEXEName = string.Empty;
        public static string gameArgs = Properties.DOSBox.Default.gameArgs;

        /// <summary>
        /// Assumes DOSBox sits in a Tools subfolder beside the running assembly, with the same
        /// backslash joining as wineVDMPath.
        /// </summary>
        static string dbPath = assemblyPath + @"\Tools\DOSBoxECE\dosbox.exe";

        /// <summary>
        /// Both start empty and are public, so other classes can read and set them directly.
        /// </summary>
        public static string currTarget = string.Empty;
        public static string currHash = string.Empty;

        /// <summary>
        /// Pairs a flag name with its value as two plain read/write strings; the configs list holds
        /// any number of these pairs.
        /// </summary>
        public class Configs
        {
            public string flagName { get; set; }
            public string flagValue { get; set; }
        }

        /// <summary>
        /// Shared by the whole process and created once; nothing in this declaration clears it or
        /// prevents duplicate names.
        /// </summary>
        public static List<Configs> configs = new List<Configs>();
    }
}
