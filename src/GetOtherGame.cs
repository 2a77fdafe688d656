/*
 * Handles games that the hash path does not cover. GetOtherVersion reads an interpreter version
 * line from a platform-specific file, Platform names the platform from marker files, and
 * GetMatchedGames lists definitions with the same interpreter version. GetMatchedGames compares
 * the version with column 10 of rows whose column 8 is "PreAGI" or "Other", skips the row whose
 * hash (column 13) equals game.Hash, and files titles into four lists by column 0. game must be
 * set before GetMatchedGames runs, because it reads game.Localization and game.Hash.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using File = System.IO.File;

namespace SierraVersionTool
{
    internal class GetOtherGame
    {
        private static List<Game> otherGames;
        private static List<string> gamefiles;
        private static string appEXE = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).AbsolutePath;
        private static string appPath = Path.GetDirectoryName(appEXE).Replace("%20", " ");
        private static string cantOpenEXE = "Could not open ";
        private static string exeInvalid = " is not a valid executable";
        private static List<string> currentFiles = new List<string>();

        /// <summary>
        /// Refreshes the four category lists through GetMatchedGames. The list handed back is
        /// GameDefs.matchedGamesList, not one of those four lists.
        /// </summary>
        public static List<string> GetKnownGames(string interpVer, List<Game> GameList)
        {
            var listMatchedGames = GameDefs.matchedGamesList;
            GetMatchedGames();
            return listMatchedGames;
        }

        public static string gamesList = string.Empty;
        private static int numFiles = 0;
        public static bool missingData = false;
        private static bool noMatch = false;

        MainFrm mainFrm = (MainFrm)Application.OpenForms["MainFrm"];

        public static Game game;
        /// <summary>
        /// Taken from MainFrm once, when the class is first used. Platform and GetOtherVersion
        /// search this folder for *.sys16 files whatever directory they are given.
        /// </summary>
        public static string gamePath = MainFrm.gamePath;
        public static string hashTargetPath = null;
        public static string currTitle = string.Empty;
        public static string inOtherDATA = "";
        public static string versionOther = MainFrm.versionOther;
        public static string otherInterpVersion = string.Empty;
        public static string gameVERSION = string.Empty;

        public static string title;
        public static string platform;
        public static string interpVer;
        public static string hashTarget;
        public static string targetHash;
        public static string fileHash;
        public static string checkedFile;
        /// <summary>
        /// Refilled on each GetMatchedGames call and split by column 0: fan games, tech demos,
        /// templates, and every other value as official.
        /// </summary>
        public static List<string> matchedOfficialGamesList = new List<string>();
        public static List<string> matchedFanGamesList = new List<string>();
        public static List<string> matchedTechDemoGamesList = new List<string>();
        public static List<string> matchedTemplateGamesList = new List<string>();

        /// <summary>
        /// Sources are tried in order, and reading stops at the first line containing "Version":
        /// SIERRA.PRG, then *.sys16 files in gamePath, then a marker file, then OtherDATA.OVL. If
        /// no such line is read, otherInterpVersion keeps its earlier value.
        /// </summary>
        public static void GetOtherVersion(string directory)
        {
            if (File.Exists(directory + "\\SIERRA.PRG"))
            {
                directory = directory + "\\SIERRA.PRG";
                string currentLine;
                // The using statement's body is the while loop, so the reader is closed when the
                // method returns from inside it.
                using (StreamReader file = new StreamReader(directory))

                while ((currentLine = file.ReadLine()) != null)
                {
                    if (currentLine.Contains("Version"))
                    {
                        currentLine.Trim();
                        otherInterpVersion = currentLine;
                        // For example, "      Version 1.03" becomes "1.03".
                        otherInterpVersion = otherInterpVersion.Replace("      Version ", String.Empty);
                        otherInterpVersion = otherInterpVersion.Replace("    \u0018", String.Empty);
                        otherInterpVersion = otherInterpVersion.Replace("Version ", String.Empty);
                        return;
                    }
                }
            }


            var sys16files = System.IO.Directory.GetFiles(gamePath, "*.sys16");
            if (sys16files != null)
            {
                foreach (var file in sys16files)
                {
                    directory = file;
                    string currentLine;
                    using (StreamReader sys16file = new StreamReader(directory))

                    while ((currentLine = sys16file.ReadLine()) != null)
                    {
                        if (currentLine.Contains("Version"))
                        {
                            // For example, "Version 1.0 Restart the game?" trims and strips to
                            // "1.0".
                            otherInterpVersion = currentLine.Trim();
                            otherInterpVersion = otherInterpVersion.Replace("      Version ", String.Empty);
                            otherInterpVersion = otherInterpVersion.Replace("Restart the game?", String.Empty);
                            otherInterpVersion = otherInterpVersion.Replace("Version ", String.Empty);
                            otherInterpVersion = otherInterpVersion.Replace("Sorry, your computer does", String.Empty);
                            otherInterpVersion = otherInterpVersion.Trim();
                            return;
                        }
                    }
                }
            }
            // Each marker file that exists turns directory into that file's path, which is then
            // read below.
            if (File.Exists(directory + "\\Black Cauldron"))
            {
                directory = directory + "\\Black Cauldron";
            }
            if (File.Exists(directory + "\\GR"))
            {
                directory = directory + "\\GR";
            }
            if (File.Exists(directory + "\\KQ"))
            {
                directory = directory + "\\KQ";
            }
            if (File.Exists(directory + "\\KQ2"))
            {
                directory = directory + "\\KQ2";
            }
            if (File.Exists(directory + "\\KQ3"))
            {
                directory = directory + "\\KQ3";
            }
            if (File.Exists(directory + "\\LSL"))
            {
                directory = directory + "\\LSL";
            }
            if (File.Exists(directory + "\\MH"))
            {
                directory = directory + "\\MH";
            }
            if (File.Exists(directory + "\\MH2"))
            {
                directory = directory + "\\MH2";
            }
            if (File.Exists(directory + "\\PQ"))
            {
                directory = directory + "\\PQ";
            }
            if (File.Exists(directory + "\\SQ"))
            {
                directory = directory + "\\SQ";
            }
            if (File.Exists(directory + "\\SQ2"))
            {
                directory = directory + "\\SQ2";
            }
            if (File.Exists(directory + "\\Sierra"))
            {
                directory = directory + "\\Sierra";
            }

            // True only when a marker step above has turned directory into an existing file.
            if (File.Exists(directory))
            {
                string currentLineApple;
                using (StreamReader appleFile = new StreamReader(directory))

                while ((currentLineApple = appleFile.ReadLine()) != null)
                {
                    if (currentLineApple.Contains("Version"))
                    {
                        // For example, "Version 2.0 Sorry, your computer does" becomes "2.0".
                        otherInterpVersion = currentLineApple.Trim();
                        otherInterpVersion = otherInterpVersion.Replace("Version ", String.Empty);
                        otherInterpVersion = otherInterpVersion.Replace("Restart the game?", String.Empty);
                        otherInterpVersion = otherInterpVersion.Replace("Sorry, your computer does", String.Empty);
                        otherInterpVersion = otherInterpVersion.Trim();
                        return;
                    }
                }
            }


            // DOS fallback for a folder with none of the marker files. OtherDATA.OVL must exist in
            // the folder, because StreamReader throws when the file is missing.
            if (System.IO.Directory.Exists(directory))
            {
                // Folders holding SIERRASTANDARD, startup-sequence or DDPG.IMG skip this reading.
                if(!(File.Exists(directory + "\\SIERRASTANDARD")) && !(File.Exists(directory + "\\startup-sequence")) && !(File.Exists(directory + "\\DDPG.IMG")))
                {
                    using (StreamReader sr = new StreamReader(directory + "\\OtherDATA.OVL"))
                    {
                        String line = null;
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (line.Contains("Version"))
                            {
                                // For example, "Version 2.9  Press ENTER to restart" becomes "
                                // 2.9  " and then "2.9" after trimming spaces.
                                otherInterpVersion = line.Replace("Version", String.Empty);
                                otherInterpVersion = otherInterpVersion.Replace("Press ENTER to restart", String.Empty);
                                otherInterpVersion = otherInterpVersion.Trim(new Char[] { ' ' });
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The order decides the answer. The Atari ST, Apple IIgs and Amiga files are looked for
        /// first, and any other existing folder without SIERRASTANDARD is reported as MS-DOS. With
        /// no match, the stored platform value from an earlier call is returned unchanged, and
        /// that value may be null.
        /// </summary>
        public static string Platform(string directory)
        {
            if (File.Exists(directory + "\\SIERRA.PRG"))
            {
                platform = "Atari ST";
                return platform;
            }

            // The search uses gamePath, not directory. An empty result is an empty array, so the
            // count test decides.
            var sys16files = System.IO.Directory.GetFiles(gamePath, "*.sys16");
            if (sys16files != null && sys16files.Count() > 0)
            {
                platform = "Apple IIgs";
                return platform;
            }

            if (File.Exists(directory + "\\Black Cauldron") || File.Exists(directory + "\\GR") || File.Exists(directory + "\\KQ") || File.Exists(directory + "\\KQ2") || File.Exists(directory + "\\KQ3") || File.Exists(directory + "\\LSL") || File.Exists(directory + "\\MH") || File.Exists(directory + "\\MH2") || File.Exists(directory + "\\PQ") || File.Exists(directory + "\\SQ") || File.Exists(directory + "\\SQ2") || File.Exists(directory + "\\Sierra"))
            {
                platform = "Amiga";
                return platform;
            }
            // An existing folder with SIERRASTANDARD falls through without setting a value.
            if (System.IO.Directory.Exists(directory))
            {
                if (!(File.Exists(directory + "\\SIERRASTANDARD")))
                {
                    platform = "MS-DOS";
                    return platform;
                }
            }
            return platform;
        }

        public static void GetMatchedGames()
        {
            matchedOfficialGamesList.Clear();
            matchedFanGamesList.Clear();
            matchedTechDemoGamesList.Clear();
            matchedTemplateGamesList.Clear();

            // Keeps only digits and dots, so "v2.936a" becomes "2.936". Rows are normalised the
            // same way before comparing.
            otherInterpVersion = Regex.Replace(otherInterpVersion, @"[^0-9.]", "");
            var otherLocalization = game.Localization;
            if(!string.IsNullOrEmpty(otherLocalization))
            {
                otherLocalization = Regex.Replace(otherLocalization, @"[^0-9.]", "");
            }
            if(game.Localization == "English")
            {
                otherLocalization = String.Empty;
            }

            for (int i = 0; i < GameDefs.GameDefinitions.GetLength(0); i++)
            {

                // Only definitions with these engine names take part.
                if (GameDefs.GameDefinitions[i, 8] == "PreAGI" || GameDefs.GameDefinitions[i, 8] == "Other")
                {
                    // An empty column 10 is skipped, so an empty version string never matches a
                    // blank row.
                    if (!string.IsNullOrEmpty(GameDefs.GameDefinitions[i, 10]) && Regex.Replace(GameDefs.GameDefinitions[i, 10], @"[^0-9.]", "") == otherInterpVersion)
                    {
                        // currTitle ends as the title of the last row that matched the version,
                        // including the detected game's own row.
                        currTitle = GameDefs.GameDefinitions[i, 2];
                        var localization = GameDefs.GameDefinitions[i, 4];

                        if (localization == "English") 
                        {
                            localization = string.Empty;
                        }

                        // Leaves out the detected game itself, identified by the hash column.
                        if (GameDefs.GameDefinitions[i, 13] != game.Hash)
                        {
                            // Builds the label from columns 2 and 3 plus a localization in
                            // parentheses. "Foo", "v1" and "French" give "Foo v1 (French)".
                            // English is dropped, and TrimEnd removes the trailing space, giving
                            // "Foo v1".
                            if(!string.IsNullOrEmpty(localization))
                            {
                                localization = " (" + localization + ")";
                            }
                            if(localization == "()")
                            {
                                localization = string.Empty;
                            }
                            var concatenatedString = GameDefs.GameDefinitions[i, 2] + " " + GameDefs.GameDefinitions[i, 3] + " " + localization;

                            if(!string.IsNullOrEmpty(concatenatedString))
                            { 
                                concatenatedString = concatenatedString.TrimEnd();
                            }

                            // Column 0 picks the list. Any value other than the three named ones,
                            // including an empty one, counts as official.
                            if (GameDefs.GameDefinitions[i, 0] == "fanGame")
                            {
                                matchedFanGamesList.Add(concatenatedString);
                            }
                            else if (GameDefs.GameDefinitions[i, 0] == "techDemo")
                            {
                                matchedTechDemoGamesList.Add(concatenatedString);
                            }
                            else if (GameDefs.GameDefinitions[i, 0] == "template")
                            {
                                matchedTemplateGamesList.Add(concatenatedString);
                            }
                            else
                            {
                                matchedOfficialGamesList.Add(concatenatedString);
                            }
                        }
                    }
                }
            }
        }
    }
}
