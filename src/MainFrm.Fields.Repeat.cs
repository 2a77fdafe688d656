/*
 * Holds the form's shared state as static fields, built when the type first initializes. The paths
 * come from the user's Desktop and Documents folders and the running assembly's folder. The rest
 * are saved settings, values copied from the GetAGIGame, GetSCIGame, GetLSCIGame and GetOtherGame
 * classes, and empty slots for game details, interpreter versions, match lists, flags and DOSBox
 * launch data. Static initializers in one file run top to bottom, so fields built from other
 * fields must stay below them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SierraVersionTool {
    public partial class MainFrm : Form {
        /// <summary>
        /// Both folders are looked up once, when the type initializes; GetFolderPath gives an empty
        /// string when a special folder does not exist.
        /// </summary>
        static String desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        static String docsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        /// <summary>
        /// CodeBase is a URI string, and AbsolutePath returns only its path part, such as
        /// "/C:/Games/Sierra%20Tool/app.exe", with percent escapes still in place.
        /// </summary>
        static String assemblyEXE = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).AbsolutePath;
        /// <summary>
        /// Every escape is decoded, "%20" back to a space and the rest alike, so the bundled tool
        /// paths built from this one point at the install folder.
        /// </summary>
        static String assemblyPath = Uri.UnescapeDataString(Path.GetDirectoryName(assemblyEXE));
        static String appTitle = "Sierra Version Tool";
        /// <summary>
        /// Built by string concatenation with a Windows backslash, and needs assemblyPath to be set
        /// already, which the textual order of these initializers ensures; moved above it, this
        /// would read null and give just "\Tools\WineVDM".
        /// </summary>
        static String wineVDMPath = assemblyPath + "\\Tools\\WineVDM";

        /// <summary>
        /// Both settings are copied once at type initialization, so a later change to
        /// Properties.Settings.Default does not reach these fields unless they are assigned again.
        /// </summary>
        static String xmlEditor = Properties.Settings.Default.xmlEditor;
        static String lastBrowsePath = Properties.Settings.Default.lastBrowsePath;

        static String droppedFolder = String.Empty;

        public static String gamePath = String.Empty;

        static String verString = String.Empty;

        public static int missingEntry = 0;

        public static bool missingData = false;

        public static bool isImage = false;

        static String gameID = String.Empty;

        static String variant = String.Empty;

        static String gameName = String.Empty;

        static String hashTarget = String.Empty;

        static String hashTargetPath = String.Empty;

        static String hash = String.Empty;

        static String localization = String.Empty;

        static String platform = String.Empty;

        static String mediaNum = String.Empty;

        static String mediaType = String.Empty;

        static String gameVer = String.Empty;

        static String engine = String.Empty;

        static String majInt = String.Empty;

        static String inInterp = String.Empty;

        static String interpVer = String.Empty;

        static String winInterpVer = String.Empty;

        static String date = String.Empty;
        static String designer = String.Empty;

        static String notes = String.Empty;

        static String editorNotes = String.Empty;

        public static String verFilePath = String.Empty;

        public static String dos = String.Empty;
        public static String win = String.Empty;

        static bool hasDOS = false;
        static bool hasWin = false;

        static String qaFile = String.Empty;

        static String gameVersion = String.Empty;

        static String newVerFile = String.Empty;

        public static bool isPreAGI = false;
        public static bool isAGI = false;
        public static bool isSCI = false;
        public static bool isLSCI = false;
        public static bool isPostSCI = false;
        public static bool isOther = false;
        public static bool hasSCIWinInt = false;
        public static bool hasLSCIWinInt = false;

        static bool isDOS = false;
        static bool isWin = false;

        static String intFile = String.Empty;

        public static String sciDOSInterp = String.Empty;
        public static String sciWinInterp = String.Empty;

        static String sciDOSIntVer = String.Empty;
        static String sciWinIntVer = String.Empty;

        public static String lsciDOSInterp = String.Empty;
        public static String lsciWinInterp = String.Empty;

        static String lsciDOSIntVer = String.Empty;
        static String lsciWinIntVer = String.Empty;

        static String interp = String.Empty;

        /// <summary>
        /// These initializers copy whatever the source fields hold when MainFrm's type initializes.
        /// Strings are immutable and the field holds its own reference, so reassigning
        /// GetAGIGame.versionAGI or the similar fields later does not update the copies here.
        /// </summary>
        static String inAGIDATA = GetAGIGame.inAGIDATA;
        public static String versionAGI = GetAGIGame.versionAGI;

        /// <summary>
        /// The SCI, LSCI and other-game values follow the same snapshot rule as the AGI ones above.
        /// </summary>
        public static String inSCIDOSInterp = GetSCIGame.inSCIDOSInterp;
        public static String inSCIWinInterp = GetSCIGame.inSCIWinInterp;

        public static String inLSCIDOSInterp = GetLSCIGame.inLSCIDOSInterp;
        public static String inLSCIWinInterp = GetLSCIGame.inLSCIWinInterp;

        public static String versionOther = GetOtherGame.versionOther;

        /// <summary>
        /// Each interpreter family keeps separate DOS and Windows version slots, apart from the
        /// single AGI and other slots; all start empty.
        /// </summary>
        static String agiInterpVersion = String.Empty;
        public static String sciDOSInterpVersion = String.Empty;
        public static String sciWinInterpVersion = String.Empty;
        public static String lsciDOSInterpVersion = String.Empty;
        public static String lsciWinInterpVersion = String.Empty;
        public static String otherInterpVersion = String.Empty;

        public static String databaseAGIIntVer = String.Empty;

        public static String scannedInt = String.Empty;

        /// <summary>
        /// Each list object is created once at type initialization. Being static, it is shared by
        /// every MainFrm instance, and its contents stay until some code clears or replaces it.
        /// </summary>
        public static List<String> matchedGamesList = new List<String>();
        public static List<String> matchedOfficialGamesList = new List<String>();
        public static List<String> matchedFanGamesList = new List<String>();
        public static List<String> matchedTechDemoGamesList = new List<String>();
        public static List<String> matchedTemplateGamesList = new List<String>();

        /// <summary>
        /// The same four groupings (official, fan, tech demo, template) repeat for AGI, DOS and
        /// Windows, each beside a list for that platform's full set of matches.
        /// </summary>
        public static List<String> matchedAGIGamesList = new List<String>();
        public static List<String> matchedOfficialAGIGamesList = new List<String>();
        public static List<String> matchedFanAGIGamesList = new List<String>();
        public static List<String> matchedTechDemoAGIGamesList = new List<String>();
        public static List<String> matchedTemplateAGIGamesList = new List<String>();

        public static List<String> matchedDOSGamesList = new List<String>();
        public static List<String> matchedOfficialDOSGamesList = new List<String>();
        public static List<String> matchedFanDOSGamesList = new List<String>();
        public static List<String> matchedTechDemoDOSGamesList = new List<String>();
        public static List<String> matchedTemplateDOSGamesList = new List<String>();

        public static List<String> matchedWinGamesList = new List<String>();
        public static List<String> matchedOfficialWinGamesList = new List<String>();
        public static List<String> matchedFanWinGamesList = new List<String>();
        public static List<String> matchedTechDemoWinGamesList = new List<String>();
        public static List<String> matchedTemplateWinGamesList = new List<String>();

        /// <summary>
        /// String counterparts of the match lists, starting empty; they are separate fields, so the
        /// lists and strings are not linked by anything here.
        /// </summary>
        static String otherGames = String.Empty;
        static String otherAGIGames = String.Empty;
        static String otherDOSGames = String.Empty;
        static String otherWinGames = String.Empty;

        static String matchedAGIGames = String.Empty;
        static String matchedOfficialAGIGames = String.Empty;
        static String matchedFanAGIGames = String.Empty;
        static String matchedTechDemoAGIGames = String.Empty;
        static String matchedTemplateAGIGames = String.Empty;

        static String matchedDOSGames = String.Empty;
        static String matchedOfficialDOSGames = String.Empty;
        static String matchedFanDOSGames = String.Empty;
        static String matchedTechDemoDOSGames = String.Empty;
        static String matchedTemplateDOSGames = String.Empty;

        public static String matchedWinGames = String.Empty;
        public static String matchedOfficialWinGames = String.Empty;
        public static String matchedFanWinGames = String.Empty;
        public static String matchedTechDemoWinGames = String.Empty;
        public static String matchedTemplateWinGames = String.Empty;

        public static String flagStr = String.Empty;

        /// <summary>
        /// Both collections are created empty and, like the match lists, are shared as static
        /// members.
        /// </summary>
        public static List<Configs> configs = new List<Configs>();
        public static List<String> flagList = new List<String>();

        static String batchFilePath = String.Empty;

        static String batchContents = String.Empty;

        static String sciDOSFlagsTXT = String.Empty;
        static String sciDOSFlagsPath = String.Empty;
        static String sciWinFlagsTXT = String.Empty;
        static String sciWinFlagsPath = String.Empty;

        static String lsciDOSFlagsTXT = String.Empty;
        static String lsciDOSFlagsPath = String.Empty;
        static String lsciWinFlagsTXT = String.Empty;
        static String lsciWinFlagsPath = String.Empty;

        static String releaseDate = String.Empty;

        /// <summary>
        /// Points at the bundled DOSBox executable under the install folder. Like wineVDMPath, it
        /// depends on assemblyPath being initialized first.
        /// </summary>
        static String dbPath = assemblyPath + "\\Tools\\DOSBoxECE\\dosbox.exe";
        /// <summary>
        /// The executable name and arguments are read from the DOSBox settings group once at type
        /// initialization. They are public and static, so any code can overwrite them for the
        /// current run without touching the saved settings.
        /// </summary>
        public static String gameEXE = Properties.DOSBox.Default.gameEXE;
        public static String gameEXEName = String.Empty;
        public static String gameArgs = Properties.DOSBox.Default.gameArgs;

        /// <summary>
        /// Public static like most state here, so code anywhere in the program can read or
        /// overwrite the current target and hash without going through a form instance.
        /// </summary>
        public static String currTarget = String.Empty;
        public static String currHash = String.Empty;
    }
}
