/*
 * Holds the Game record type, a small option/notes pair, and GetAGIGame, which works out a game
 * folder's interpreter version and platform and lists known games with the same version.
 * GetAGIVersion searches a chain of candidate files for a line containing "Version" and stores the
 * cleaned text in agiInterpVersion. Platform classifies the folder by which marker files exist.
 * GetMatchedGames reduces agiInterpVersion to digits and dots, scans GameDefs.GameDefinitions, and
 * sorts the matching titles into four lists by category. All state is static and shared, so
 * GetAGIVersion must set agiInterpVersion before GetMatchedGames runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace SierraVersionTool
{
    /// <summary>
    /// A value type, so assigning a Game copies all sixteen string fields. The fields are in the
    /// same order as the constructor parameters.
    /// </summary>
    public struct Game
    {
        public string ID;
        public string Variant;
        public string Title;
        public string GameVer;
        public string Localization;
        public string Platform;
        public string Media;
        public string Date;
        public string Engine;
        public string MajorInterpVer;
        public string InterpVer;
        public string WinInterpVer;
        public string HashTarget;
        public string Hash;
        public string Designer;
        public string Notes;

        /// <summary>
        /// Assigns every field, as a struct constructor must before it returns.
        /// </summary>
        public Game(string id, string variant, string title, string gameVer, string localization, string platform, 
                    string media, string date, string engine, string majorInterpVer, string interpVer, string winInterpVer, 
                    string hashTarget, string hash, string designer, string notes)
        {
            ID              = id;
            Variant         = variant;
            Title           = title;
            GameVer         = gameVer;
            Localization    = localization;
            Platform        = platform;
            Media           = media;
            Date            = date;
            Engine          = engine;
            MajorInterpVer  = majorInterpVer;
            InterpVer       = interpVer;
            WinInterpVer    = winInterpVer;
            HashTarget      = hashTarget;
            Hash            = hash;
            Designer        = designer;
            Notes           = notes;                        
        }
    }

    public class Configs
    {
        public string option { get; set; }
        public string notes  { get; set; }
    }

    class GetAGIGame
    {
        private MainFrm mainFrm = (MainFrm)Application.OpenForms["MainFrm"];
        private static string appEXE      = new Uri(Assembly.GetExecutingAssembly().CodeBase).AbsolutePath;
        /// <summary>
        /// Only %20 is turned back into a space; any other URI escapes stay in the path.
        /// </summary>
        private static string appPath     = Path.GetDirectoryName(appEXE).Replace("%20", " ");
        private static string cantOpenEXE = "Could not open ";
        private static string exeInvalid  = " is not a valid executable";

        private static List<Game>       agiGames      = null;
        private static List<string>     gamefiles     = null;
        private static List<string>     currentFiles  = new List<string>();

        public static string            gamesList     = string.Empty;
        private static int              numFiles      = 0;
        public  static bool             missingData   = false;
        private static bool             noMatch       = false;
        /// <summary>
        /// Starts with all fields null. GetMatchedGames reads game.Localization and game.Hash from
        /// it.
        /// </summary>
        public static Game              game          = default(Game);     
        /// <summary>
        /// Copied from MainFrm once, when the class is first used. The .sys16 searches in
        /// GetAGIVersion and Platform use this field, not their directory argument.
        /// </summary>
        public static string            gamePath      = MainFrm.gamePath;
        public static string            hashTargetPath = null;
        /// <summary>
        /// Only currTitle gets string.Empty here; the other eight fields, including
        /// agiInterpVersion and platform, start as null.
        /// </summary>
        public static string            title, platform, interpVer, hashTarget, targetHash, fileHash, checkedFile, agiInterpVersion, currTitle  = string.Empty;
                
        public static string     inAGIDATA     = "AGIDATA.OVL";
        public static string     versionAGI    = MainFrm.versionAGI;
        public static string     gameVERSION   = string.Empty;

        /// <summary>
        /// Cleared and refilled on each GetMatchedGames call, so they hold only the results of the
        /// latest call.
        /// </summary>
        public static List<string> matchedOfficialGamesList  = new List<string>();
        public static List<string> matchedFanGamesList       = new List<string>();
        public static List<string> matchedTechDemoGamesList  = new List<string>();
        public static List<string> matchedTemplateGamesList  = new List<string>();

        /// <summary>
        /// Takes the list held in GameDefs.matchedGamesList, then runs GetMatchedGames to refill
        /// the four category lists, and returns that GameDefs list.
        /// </summary>
        public static List<string> GetKnownGames(string interpVer, List<Game> GameList)
        {
            List<string> gamesList = GameDefs.matchedGamesList;
           
            GetMatchedGames();

            return gamesList;
        }

        /// <summary>
        /// Tries its sources in a fixed order and returns at the first "Version" line: SIERRA.PRG,
        /// then any .sys16 file, then one named title file, then AGIDATA.OVL. If none of them
        /// yields a line, agiInterpVersion keeps its previous value.
        /// </summary>
        public static void GetAGIVersion(string directory)
        {
            string gameTitle = string.Empty;

            if (File.Exists(directory + @"\SIERRA.PRG"))
            {
                directory += @"\SIERRA.PRG";

                string line;

                using (StreamReader allLines = new StreamReader(directory))
                while ((line = allLines.ReadLine()) != null)
                {
                    if (line.Contains("Version"))
                    {
                        agiInterpVersion = line.Trim();
                        // The text is cut at a fixed separator and only the part before it is
                        // kept. A line with no separator is kept whole, so "Version 1.03" becomes
                        // "1.03".
                        agiInterpVersion = agiInterpVersion.Split(new string[] { "    \x18" }, StringSplitOptions.None)[0];
                        agiInterpVersion = agiInterpVersion.Replace("Version ", string.Empty);
                        return;                        
                    }
                }
            }

            
            // Directory.GetFiles throws when gamePath does not exist. When it finds nothing it
            // returns an empty array, so the loop simply does not run.
            string[] fileList = Directory.GetFiles(gamePath, "*.sys16");

            if (fileList != null)
            {
                foreach (var sys16 in fileList)
                {                    
                    // If no .sys16 file has a Version line, directory is left as the last .sys16
                    // path. The title-file checks below then find nothing under it.
                    directory = sys16;
                    string line;
                    using (StreamReader allLines = new StreamReader(directory))
                    while ((line = allLines.ReadLine()) != null)
                    {
                        if (line.Contains("Version"))
                        {
                                agiInterpVersion = line.Trim();
                                // Example: the trimmed line "Version 1.1 Restart the game?" loses
                                // "Restart the game?" and then "Version ", and after a final trim
                                // gives "1.1".
                                agiInterpVersion = agiInterpVersion.Replace("      Version ", string.Empty);
                                agiInterpVersion = agiInterpVersion.Replace("Restart the game?", string.Empty);
                                agiInterpVersion = agiInterpVersion.Replace("Version ", string.Empty);
                                agiInterpVersion = agiInterpVersion.Replace("Sorry, your computer does", string.Empty);
                                agiInterpVersion = agiInterpVersion.Trim();
                                return;
                        }
                    }
                }
            }

            // Once one name matches, directory is a file path and every later check looks beneath
            // a file, so at most one name, the first that exists in this order, is appended.
            if (File.Exists(directory + @"\Black Cauldron"))
            {
                directory += @"\Black Cauldron";
            }

            if (File.Exists(directory + @"\GR"))
            {
                directory += @"\GR";
            }

            if (File.Exists(directory + @"\KQ"))
            {
                directory += @"\KQ";
            }

            if (File.Exists(directory + @"\KQ2"))
            {
                directory += @"\KQ2";
            }

            if (File.Exists(directory + @"\KQ3"))
            {
                directory += @"\KQ3";
            }

            if (File.Exists(directory + @"\LSL"))
            {
                directory += @"\LSL";
            }

            if (File.Exists(directory + @"\MH"))
            {
                directory += @"\MH";
            }

            if (File.Exists(directory + @"\MH2"))
            {
                directory += @"\MH2";
            }

            if (File.Exists(directory + @"\PQ"))
            {
                directory += @"\PQ";
            }

            if (File.Exists(directory + @"\SQ"))
            {
                directory += @"\SQ";
            }

            if (File.Exists(directory + @"\SQ2"))
            {
                directory += @"\SQ2";
            }

            if (File.Exists(directory + @"\Sierra"))
            {
                directory += @"\Sierra";
            }

            // If no title file was appended, directory is still a folder, File.Exists returns
            // false for it, and control goes on to the AGIDATA.OVL branch.
            if (File.Exists(directory))
            {
                string line;

                using (StreamReader allLines = new StreamReader(directory))
                while ((line = allLines.ReadLine()) != null)
                {
                    if (line.Contains("Version"))
                    {
                                agiInterpVersion = line.Trim();
                                agiInterpVersion = agiInterpVersion.Replace("Version ", string.Empty);
                                agiInterpVersion = agiInterpVersion.Replace("Restart the game?", string.Empty);
                                agiInterpVersion = agiInterpVersion.Replace("Sorry, your computer does", string.Empty);
                                agiInterpVersion = agiInterpVersion.Trim();
                                return;                        
                    }
                }
            }

            if (Directory.Exists(directory))
            {
                if (!File.Exists(directory + @"\SIERRASTANDARD") 
                    && !File.Exists(directory + @"\startup-sequence")
                    && !File.Exists(directory + @"\DDPG.IMG"))
                {
                    // The StreamReader constructor throws FileNotFoundException when AGIDATA.OVL
                    // is missing.
                    using (var reader = new StreamReader(directory + @"\AGIDATA.OVL"))
                    {
                        string line = null;

                        while ((line = reader.ReadLine()) != null)
                        {
                            if (line.Contains("Version"))
                            {                            
                                // Example: "Version 2.936 Press ENTER to restart" becomes " 2.936
                                // ", and trimming spaces gives "2.936".
                                agiInterpVersion = line.Replace("Version", string.Empty);
                                agiInterpVersion = agiInterpVersion.Replace("Press ENTER to restart", string.Empty);
                                agiInterpVersion = agiInterpVersion.Trim(new Char[] { ' ' });                            

                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The order matters: the Atari ST, Apple IIgs and Amiga files are looked for first, and
        /// any other existing folder without SIERRASTANDARD then counts as MS-DOS.
        /// </summary>
        public static string Platform(string directory)
        {
            // Atari ST
            if (File.Exists(directory + @"\SIERRA.PRG"))
            {
                // The result is also stored in the static platform field before it is returned.
                platform = "Atari ST";
                return platform;
            }

            // GS
            string[] fileList = Directory.GetFiles(gamePath, "*.sys16");

            // Any .sys16 file in gamePath counts here, whatever directory was passed in.
            if (fileList != null)
            {
                if (fileList.Count() > 0)
                {
                    platform = "Apple IIgs";
                    return platform;
                }
            }

            // Amiga
            if (File.Exists(directory + @"\Black Cauldron")
                || File.Exists(directory + @"\GR")
                || File.Exists(directory + @"\KQ")
                || File.Exists(directory + @"\KQ2")
                || File.Exists(directory + @"\KQ3")
                || File.Exists(directory + @"\LSL")
                || File.Exists(directory + @"\MH")
                || File.Exists(directory + @"\MH2")
                || File.Exists(directory + @"\PQ")
                || File.Exists(directory + @"\SQ")
                || File.Exists(directory + @"\SQ2")
                || File.Exists(directory + @"\Sierra"))
            {
                platform = "Amiga";
                return platform;
            }           

            // MS-DOS
            if (Directory.Exists(directory) && !File.Exists(directory + @"\SIERRASTANDARD"))
            {
                // Requires the folder to exist. A folder containing SIERRASTANDARD falls through
                // to the last return.
                platform = "MS-DOS";
                return platform;
            }

            // Reached when nothing matched. It returns whatever platform held from an earlier
            // call, or null if no earlier call set it.
            return platform;
        }

        public static void GetMatchedGames()
        {
            matchedOfficialGamesList.Clear();
            matchedFanGamesList.Clear();
            matchedTechDemoGamesList.Clear();
            matchedTemplateGamesList.Clear();

            // Keeps only digits and dots, so "2.936 " becomes "2.936". Regex.Replace throws if
            // agiInterpVersion is still null.
            agiInterpVersion = Regex.Replace(agiInterpVersion, "[^0-9.]", "");
            string appendLocalized = game.Localization;

            if (!string.IsNullOrEmpty(appendLocalized))
            {
                appendLocalized = Regex.Replace(appendLocalized, "[^0-9.]", "");
            }

            if (game.Localization == "English")
            {
                appendLocalized = string.Empty;
            }

            // CHECKS
            for (int i = 0; i < GameDefs.GameDefinitions.GetLength(0); i++)
            {
                // A row matches when column 8 is "AGI", column 10 is not empty, and column 10
                // reduced to digits and dots equals agiInterpVersion; for example "2.936" matches
                // "2.936".
                if (GameDefs.GameDefinitions[i, 8] == "AGI" && !string.IsNullOrEmpty(GameDefs.GameDefinitions[i, 10])
                    && Regex.Replace(GameDefs.GameDefinitions[i, 10], "[^0-9.]", "") == agiInterpVersion)
                {
                    // Overwritten on every matching row, so it ends as the title of the last
                    // matching row.
                    currTitle = GameDefs.GameDefinitions[i, 2];
                    
                    string gameLocalization = GameDefs.GameDefinitions[i, 4];

                    if (gameLocalization == "English")
                    {
                        gameLocalization = string.Empty;
                    }

                    // Rows whose column 13 equals the current game's hash are left out of all four
                    // lists.
                    if (GameDefs.GameDefinitions[i, 13] != game.Hash)
                    {
                        if (!string.IsNullOrEmpty(gameLocalization))
                        {
                            gameLocalization = " (" + gameLocalization + ")";
                        }

                        if (gameLocalization == "()")
                        {
                            gameLocalization = string.Empty;
                        }

                        // With localization "German": "Title" + " " + "1.0" + " " + " (German)"
                        // gives "Title 1.0  (German)". With "English" the result is "Title 1.0 ",
                        // which TrimEnd cuts to "Title 1.0".
                        string fullGameTitle = GameDefs.GameDefinitions[i, 2] + " " + GameDefs.GameDefinitions[i, 3]
                                               + " " + gameLocalization;

                        if (!string.IsNullOrEmpty(fullGameTitle))
                        {                      
                            fullGameTitle = fullGameTitle.TrimEnd();              
                        }

                        // Column 0 picks the list; any value other than the three named ones goes
                        // to the official list.
                        if (GameDefs.GameDefinitions[i, 0] == "fanGame")
                        {
                            matchedFanGamesList.Add(fullGameTitle);
                        }

                        else if (GameDefs.GameDefinitions[i, 0] == "techDemo")
                        {
                            matchedTechDemoGamesList.Add(fullGameTitle);
                        }

                        else if (GameDefs.GameDefinitions[i, 0] == "template")
                        {
                            matchedTemplateGamesList.Add(fullGameTitle);
                        }

                        else
                        {
                            matchedOfficialGamesList.Add(fullGameTitle);
                        }
                    }
                }
            }
        }
    }
}
