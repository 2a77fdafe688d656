using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Reflection;

namespace SierraVersionTool
{
    /// <summary>
    /// Finds the interpreter version and platform of non-AGI, non-SCI games and lists database
    /// entries that share that interpreter version. All state is static, so each call overwrites
    /// the previous result.
    /// </summary>
    internal class GetOtherGame
    {
        //  used to debug current known games count and hashes list.
        private static List<Game> otherGames;

        //  used to hold the target files to look for from the Database
        private static List<string> gamefiles;

        //  used to debug the return of the Detect game call
        public static string title;
        public static string platform;
        public static string interpVer;
        public static string hashTarget;
        public static string targetHash;
        public static string fileHash;
        public static string checkedFile;

        MainFrm mainFrm = (MainFrm)Application.OpenForms["MainFrm"];
        /// <summary>
        /// CodeBase is a file URI, so AbsolutePath escapes spaces as %20; the Replace on the next
        /// line turns them back into spaces for the folder path.
        /// </summary>
        private static string appEXE = new Uri(Assembly.GetExecutingAssembly().CodeBase).AbsolutePath;
        private static string appPath = Path.GetDirectoryName(appEXE).Replace("%20", " ");
        private static string cantOpenEXE = "Could not open ";
        private static string exeInvalid = " is not a valid executable";

        private static List<string> currentFiles = new List<string>();
        public static string gamesList = string.Empty;

        //  used to debug the return of the Detect game call
        private static int numFiles = 0;

        //  used to debug the title of games with missing data.
        public static Boolean missingData = false;
        private static Boolean noMatch = false;

        /// <summary>
        /// Holds the detected game. GetMatchedGames reads its Localization and Hash, so it must be
        /// set before matches are listed.
        /// </summary>
        public static Game game = new Game();

        //  used to get the path of the game currently running in state 0
        public static string gamePath = MainFrm.gamePath;

        //  used to open a file browser to detect games from a known .exe
        public static string hashTargetPath = null;
        public static string currTitle = string.Empty;

        public static string inOtherDATA = "";
        public static string versionOther = MainFrm.versionOther;
        public static string otherInterpVersion = string.Empty;
        public static string gameVERSION = string.Empty;

        //  use to display user selected potential game matches
        public static List<string> matchedOfficialGamesList  = new List<string>();
        public static List<string> matchedFanGamesList       = new List<string>();
        public static List<string> matchedTechDemoGamesList  = new List<string>();
        public static List<string> matchedTemplateGamesList  = new List<string>();

        /// <summary>
        /// Get the matching games for Other games.
        /// </summary>
        /// <param name="interpVer"></param>
        /// <param name="GameList"></param>
        /// <returns></returns>
        public static List<string> GetKnownGames(string interpVer, List<Game> GameList)
        {
            // Returns the shared GameDefs list object, not the per-category lists that
            // GetMatchedGames fills. The interpVer and GameList arguments are not read.
            List<string> mg = GameDefs.matchedGamesList;
            
            GetMatchedGames();

            return mg;
        }
        
        /// <summary>
        /// Sets the GetOtherGame.otherInterpVersion to an AGI or Pre-AGI game version
        /// </summary>
        /// <param name="directory"></param>
        public static void GetOtherVersion(string directory)
        {
            string directoryExe = string.Empty;
            string[] signatures = default;

            // Get Macintosh version
            if (File.Exists(directory + @"\SIERRA.PRG"))
            {
                // From here on directory names the file, not the folder. Later checks that append
                // to it then build paths beneath a file.
                directory = directory + @"\" + "SIERRA.PRG";

                string line;

                // Read the file and display it line by line.  
                StreamReader file = new StreamReader(directory);
                while ((line = file.ReadLine()) != null)
                {
                    if (line.Contains(@"Version"))
                    {
                        // trim up the line
                        line.Trim();

                        // get the interp version number
                        otherInterpVersion = line;
                        // Each Replace removes one known padding or label pattern. For example "
                        // Version 1.03" becomes "1.03".
                        otherInterpVersion = otherInterpVersion.Replace(@"      Version ", string.Empty);
                        otherInterpVersion = otherInterpVersion.Replace("    \u0018", string.Empty);
                        otherInterpVersion = otherInterpVersion.Replace(@"Version ", string.Empty);

                        return;
                    }
                }
            }

            // Get Apple IIGS version
            signatures = Directory.GetFiles(gamePath, "*.sys16");

            if (signatures != null)
            {
                foreach (string f in signatures)
                {
                    // Only the first .sys16 file that contains a "Version" line is used.
                    directory = f;

                    string line;

                    // Read the file and display it line by line.  
                    StreamReader file = new StreamReader(directory);
                    while ((line = file.ReadLine()) != null)
                    {
                        if (line.Contains(@"Version"))
                        {
                            //  trim up the line
                            otherInterpVersion = line.Trim();

                            //  get the interp version number
                            otherInterpVersion = otherInterpVersion.Replace(@"      Version ", string.Empty);
                            otherInterpVersion = otherInterpVersion.Replace(@"Restart the game?", string.Empty);
                            otherInterpVersion = otherInterpVersion.Replace(@"Version ", string.Empty);
                            otherInterpVersion = otherInterpVersion.Replace("Sorry, your computer does", string.Empty);

                            // Note: Had a rogue hidden + character on another game's interp.
                            otherInterpVersion = otherInterpVersion.Trim();

                            return;
                        }
                    }
                }
            }

            // Get Amiga version
            if (File.Exists(directory + @"\Black Cauldron"))
            {
                directory = directory + @"\" + "Black Cauldron";
            }

            if (File.Exists(directory + @"\GR"))
            {
                directory = directory + @"\" + "GR";
            }

            if (File.Exists(directory + @"\KQ"))
            {
                directory = directory + @"\" + "KQ";
            }

            if (File.Exists(directory + @"\KQ2"))
            {
                directory = directory + @"\" + "KQ2";
            }

            if (File.Exists(directory + @"\KQ3"))
            {
                directory = directory + @"\" + "KQ3";
            }

            if (File.Exists(directory + @"\LSL"))
            {
                directory = directory + @"\" + "LSL";
            }

            if (File.Exists(directory + @"\MH"))
            {
                directory = directory + @"\" + "MH";
            }

            if (File.Exists(directory + @"\MH2"))
            {
                directory = directory + @"\" + "MH2";
            }

            if (File.Exists(directory + @"\PQ"))
            {
                directory = directory + @"\" + "PQ";
            }

            if (File.Exists(directory + @"\SQ"))
            {
                directory = directory + @"\" + "SQ";
            }

            if (File.Exists(directory + @"\SQ2"))
            {
                directory = directory + @"\" + "SQ2";
            }

            if (File.Exists(directory + @"\Sierra"))
            {
                directory = directory + @"\" + "Sierra";
            }

            if (File.Exists(directory))
            {
                string line;

                // Read the file and display it line by line.  
                StreamReader file = new StreamReader(directory);
                while ((line = file.ReadLine()) != null)
                {
                    if (line.Contains(@"Version"))
                    {
                        // trim up the line
                        otherInterpVersion = line.Trim();
                        otherInterpVersion = otherInterpVersion.Replace(@"Version ", string.Empty);
                        otherInterpVersion = otherInterpVersion.Replace("Restart the game?", string.Empty);
                        otherInterpVersion = otherInterpVersion.Replace("Sorry, your computer does", string.Empty);
                        otherInterpVersion = otherInterpVersion.Trim();

                        return;
                    }
                }
            }

            // Get version for other non-specific game / interpreter version
            if (Directory.Exists(directory))
            {
                // Only a folder with none of the three marker files reaches OtherDATA.OVL.
                // StreamReader throws if that file is missing.
                if ((!File.Exists(directory + @"\SIERRASTANDARD")) && (!File.Exists(directory + @"\startup-sequence")) && (!File.Exists(directory + @"\DDPG.IMG")))
                {
                    using (StreamReader sr = new StreamReader(directory + @"\OtherDATA.OVL"))
                    {
                        string line = null;

                        while ((line = sr.ReadLine()) != null)
                        {
                            if (line.Contains(@"Version"))
                            {
                                otherInterpVersion = line.Replace(@"Version", string.Empty);
                                otherInterpVersion = otherInterpVersion.Replace(@"Press ENTER to restart", string.Empty);
                                otherInterpVersion = otherInterpVersion.Trim(new char[] { ' ' });

                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first layout that matches. If none matches, it returns the previous static
        /// value, which is null on the first call.
        /// </summary>
        public static string Platform(string directory)
        {
            if (File.Exists(directory + @"\SIERRA.PRG"))
            {
                platform = "Atari ST";
                return platform;
            }

            // Also uses gamePath rather than directory.
            string[] signatures = Directory.GetFiles(gamePath, @"*.sys16");

            if (signatures != null)
                if (signatures.Count() > 0)
                {
                    platform = "Apple IIgs";
                    return platform;
                }

            if (File.Exists(directory + @"\Black Cauldron") || File.Exists(directory + @"\GR") ||
                File.Exists(directory + @"\KQ") || File.Exists(directory + @"\KQ2") ||
                File.Exists(directory + @"\KQ3") || File.Exists(directory + @"\LSL") ||
                File.Exists(directory + @"\MH") || File.Exists(directory + @"\MH2") ||
                File.Exists(directory + @"\PQ") || File.Exists(directory + @"\SQ") ||
                File.Exists(directory + @"\SQ2") || File.Exists(directory + @"\Sierra"))
            {
                platform = "Amiga";
                return platform;
            }

            if (Directory.Exists(directory))
            {
                // Any other existing folder without SIERRASTANDARD is reported as MS-DOS, after
                // the other platforms are checked.
                if (!File.Exists(directory + @"\SIERRASTANDARD"))
                {
                    platform = "MS-DOS";
                    return platform;
                }
            }

            return platform;
        }

        /// <summary>
        /// Rebuilds the four candidate lists. A candidate is a PreAGI or Other database row whose
        /// interpreter version, reduced to digits and dots, equals the detected one, and whose hash
        /// differs from the detected game.
        /// </summary>
        public static void GetMatchedGames()
        {
            matchedOfficialGamesList.Clear();
            matchedFanGamesList.Clear();
            matchedTechDemoGamesList.Clear();
            matchedTemplateGamesList.Clear();

            // get rid of the "Version " and spaces etc from the interp
            otherInterpVersion = Regex.Replace(otherInterpVersion, @"[^0-9.]", "");

            // lang is computed here but never used in the matching below.
            string lang = game.Localization;
            
            if (!string.IsNullOrEmpty(lang))
            {
                lang = Regex.Replace(lang, @"[^0-9.]", "");
            }

            if (game.Localization == "English")
            {
                lang = string.Empty;
            }

            // Search GameDefs.GameDefinitions for matches by matching interpreter version, title, and localization
            for (int i = 0; i < GameDefs.GameDefinitions.GetLength(0); i++)
            {
                // skip AGI or SCI entries in the database when searching
                if ((GameDefs.GameDefinitions[i, 8] == @"PreAGI") || (GameDefs.GameDefinitions[i, 8] == "Other"))
                {
                    // this is the Game.InterpVersion
                    if (!string.IsNullOrEmpty(GameDefs.GameDefinitions[i, 10]))
                    {
                        // compare only the digits and dots of the database entry
                            if (Regex.Replace(GameDefs.GameDefinitions[i, 10], @"[^0-9.]", "") == otherInterpVersion)
                            {
                                // Column 2 is the title, 3 the version text, 4 the localization, 0
                                // the category and 13 the hash.
                                currTitle = GameDefs.GameDefinitions[i, 2];
                                string localization = GameDefs.GameDefinitions[i, 4];

                                // English is treated as the default and is not shown.
                                if (localization == @"English")
                                {
                                    localization = string.Empty;
                                }

                                // if it is not exactly the same game match
                                if (GameDefs.GameDefinitions[i, 13] != game.Hash)
                                {
                                    // if there was a localization in the database entry, show it in brackets
                                    if (!string.IsNullOrEmpty(localization))
                                    {
                                        localization = " (" + localization + @")";
                                    }

                                    // Only reachable if the database localization itself is an
                                    // empty pair of brackets.
                                    if (localization == "()")
                                    {
                                        localization = string.Empty;
                                    }

                                    // This is a potential match
                                    string potential = GameDefs.GameDefinitions[i, 2] + " " + GameDefs.GameDefinitions[i, 3] + " " + localization;

                                    if (!string.IsNullOrEmpty(potential))
                                    {
                                        // Removes the trailing space left when the localization is
                                        // empty. For example, "Title 1.0 " becomes "Title 1.0".
                                        potential = potential.TrimEnd();
                                    }

                                    // Any category other than fanGame, techDemo or template is
                                    // listed as official.
                                    if (GameDefs.GameDefinitions[i, 0] == "fanGame")
                                    {
                                        matchedFanGamesList.Add(potential);
                                    }
                                    else if (GameDefs.GameDefinitions[i, 0] == "techDemo")
                                    {
                                        matchedTechDemoGamesList.Add(potential);
                                    }
                                    else if (GameDefs.GameDefinitions[i, 0] == "template")
                                    {
                                        matchedTemplateGamesList.Add(potential);
                                    }
                                    else
                                    {
                                        matchedOfficialGamesList.Add(potential);
                                    }
                                }
                            }
                        
                    }
                }
            }
        }
    }     
}
