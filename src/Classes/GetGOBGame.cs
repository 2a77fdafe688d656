/*
 * Decides whether the folder in gamePath holds a GOB game and matches it against the GameDefs
 * table, sharing every result through static fields that the forms also read. GetInterpEXE returns
 * early when the folder has files it treats as belonging to other games. Otherwise it looks for
 * WLOADER.EXE among the folder's .exe files and publishes the interpreter versions to MainFrm and
 * SubmissionFrm. GetMatchedGames walks GameDefs.GameDefinitions and keeps GOB rows whose DOS or
 * Windows interpreter column equals the version on game. It sorts their titles into official, fan,
 * tech-demo and template lists for each platform, so callers must set game, isDOSMatch and
 * isWinMatch before calling it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;

namespace SierraVersionTool.Classes
{
    class GetGOBGame
    {
        /// <summary>
        /// CodeBase is a file URI, so AbsolutePath keeps URI escaping such as %20 for a space; the
        /// next line undoes only that one escape.
        /// </summary>
        private static string appEXE = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).AbsolutePath;
        private static string appPath = Path.GetDirectoryName(appEXE).Replace("%20", " ");
        private static List<string> currentFiles = new List<string>();
        public static string gamesList = string.Empty;
        private static int numFiles = 0;
        public static bool missingData = false;
        private static bool noMatch = false;

        public static Game game = new Game();
        private static List<Game> gobGames;
        private static List<string> databaseFiles;

        public static string title = string.Empty;
        public static string platform = string.Empty;
        public static string interpVer = string.Empty;
        public static string hashTarget = string.Empty;
        /// <summary>
        /// Copied once when the class is first used; later changes to MainFrm.gamePath are not seen
        /// here unless this field is assigned again, and the same holds for interp below.
        /// </summary>
        public static string gamePath = MainFrm.gamePath ;        
        public static string hashTargetPath = string.Empty;
        public static string targetHash = string.Empty;
        public static string fileHash = string.Empty;
        public static string checkedFile = string.Empty;
        public static string currTitle = string.Empty;
        public static string interp = MainFrm.interp;


        public static string versionsGOB = string.Empty;
        public static string gobDOSInterpVersion = string.Empty;
        public static string gobWinInterpVersion = string.Empty;
        /// <summary>
        /// Shared scratch value: GetInterpEXE copies it into gobDOSInterpVersion and then clears
        /// it, and GetMatchedGames overwrites it with the version it is comparing.
        /// </summary>
        public static string gobInterpVersion = string.Empty;
        public static string gobDOSInterp = string.Empty;
        public static string gobWinInterp = string.Empty;
        public static bool getDOSInterp = false;
        public static bool getWinInterp = false;

        public static bool hasDOSInt = false;
        public static bool hasWinInt = false;
        public static string dosIntVer = string.Empty;
        public static string winIntVer = string.Empty;
        public static string currInt = string.Empty;
        public static bool isDOS = false;
        public static bool isWin = false;
        private static string dos = string.Empty;
        private static string win = string.Empty;
        public static string gameVERSION = string.Empty;


        public static List<Configs> configs = new List<Configs>();

       
        public static List<string> flagList = new List<string>();

       
        public static string str = string.Empty;
        public static string flagStr = string.Empty;


        public static bool isDOSMatch = false; // did the built interpreter and details obtained match a DOS GOB game?
        public static bool isWinMatch = false;  // did the built interpreter and details obtained match a Windows GOB game?


        public static List<string> officialDOSGamesList = new List<string>();   // list of official DOS GOB games from database

        public static List<string> matchedOfficialGamesList = new List<string>();   //List of matched official DOS games
        public static List<string> matchedFanGamesList =  new List<string>();
        public static List<string> matchedTechDemoGamesList = new List<string>();
        public static List<string> matchedTemplateGamesList = new List<string>();

        public static List<string> matchedOfficialWinGamesList = new List<string>();   // List of matched official Windows games
        public static List<string> matchedFanWinGamesList = new List<string>();
        public static List<string> matchedTechDemoWinGamesList = new List<string>();
        public static List<string> matchedTemplateWinGamesList = new List<string>();
        /// <summary>
        /// Rebuilds this class's categorised match lists, then returns GameDefs.matchedGamesList,
        /// which GetMatchedGames does not fill.
        /// </summary>
        public static List<string> GetKnownGames(string interpVer, List<Game> GameList)
        {
            List<string> matchedGamesList = GameDefs.matchedGamesList;
            GetMatchedGames();
                        
            return matchedGamesList;
        }

        //Now, determine if there is an game exe and get its interpreter
        public static void GetInterpEXE()
        {
            // Any one of these files ends the method before hasDOSInt is cleared or any version is
            // published, so values from an earlier call stay in place.
            if (File.Exists(GetGOBGame.gamePath + "\\" + "AGIDATA.OVL") || File.Exists(GetGOBGame.gamePath + "\\" + "LOGDIR") || File.Exists(GetGOBGame.gamePath + "\\" + "WORDS.TOK") || 
                File.Exists(GetGOBGame.gamePath + "\\" + "OBJECT") || File.Exists(GetGOBGame.gamePath + "\\" + "VOL.0") || File.Exists(GetGOBGame.gamePath + "\\" + "TITLE") || 
                File.Exists(GetGOBGame.gamePath + "\\" + "TITLE.PIC") || File.Exists(GetGOBGame.gamePath + "\\" + "1.PIC") || File.Exists(GetGOBGame.gamePath + "\\" + "BC-D1.IMG") || File.Exists(GetGOBGame.gamePath + "\\" + "BC-D2.IMG") ||
                File.Exists(GetGOBGame.gamePath + "\\" + "DDP.IMG") || File.Exists(GetGOBGame.gamePath + "\\" + "TROLL.IMG"))
                return; // this is not a GOB game;

            // Executable names that are likewise treated as another game's; any one present ends
            // the search the same way.
            if (File.Exists(GetGOBGame.gamePath + "\\" + "SCI.EXE") || File.Exists(GetGOBGame.gamePath + "\\" + "SCIV.EXE") || File.Exists(GetGOBGame.gamePath + "\\" + "SCIV256.EXE") || 
                File.Exists(GetGOBGame.gamePath + "\\" + "SCIDUV.EXE") || File.Exists(GetGOBGame.gamePath + "\\" + "SCIDHUV.EXE") || File.Exists(GetGOBGame.gamePath + "\\" + "SIERRA.EXE") || 
                File.Exists(GetGOBGame.gamePath + "\\" + "SIERRADZ.EXE") || File.Exists(GetGOBGame.gamePath + "\\" + "SIERRAH.EXE") || File.Exists(GetGOBGame.gamePath + "\\" + "SIER.EXE") || 
                File.Exists(GetGOBGame.gamePath + "\\" + "GAME.EXE") || File.Exists(GetGOBGame.gamePath + "\\" + "ROBIN.EXE") || File.Exists(GetGOBGame.gamePath + "\\" + "GOBW.EXE") || 
                File.Exists(GetGOBGame.gamePath + "\\" + "GOBWH.EXE") || File.Exists(GetGOBGame.gamePath + "\\" + "GOBWV.EXE") ||  File.Exists(GetGOBGame.gamePath + "\\" + "GOBW_V.EXE") || File.Exists(GetGOBGame.gamePath + "\\" + "SIERRAW.EXE") || 
                File.Exists(GetGOBGame.gamePath + "\\" + "SIERRAWH.EXE") || File.Exists(GetGOBGame.gamePath + "\\" + "SIERW.EXE") || File.Exists(GetGOBGame.gamePath + "\\" + "SIERW5.EXE") ||
                File.Exists(GetGOBGame.gamePath + "\\" + "GOBJONES.EXE") || File.Exists(GetGOBGame.gamePath + "\\" + "GOOSE.EXE") ||
                File.Exists(GetGOBGame.gamePath + "\\" + "GOBGOOSE.EXE") || File.Exists(GetGOBGame.gamePath + "\\" + "GOBKQ5.EXE") || File.Exists(GetGOBGame.gamePath + "\\" + "SQ6W.EXE") || 
                File.Exists(GetGOBGame.gamePath + "\\" + "RSHIVERS.EXE"))
                return; // This is not a GOB game

            // Two more marker files, checked singly, with the same early return.
            if (File.Exists(GetGOBGame.gamePath + "\\" + "prog"))
                return; // This is not a GOB game;

            if (File.Exists(GetGOBGame.gamePath + "\\" + "sierra.prg"))
                return; // This is not a GOB game;


            // Cleared before the search, and set only when the loader is found below.
            hasDOSInt = false;

            // Loader names to look for; the loops below handle any number of entries, though only
            // one is listed.
            ArrayList matches = new ArrayList();
            matches.Add("WLOADER.EXE");            

            if (Directory.Exists(GetGOBGame.gamePath))
            { 
                // Only the top folder is searched; the name test below uses ==, which is
                // case-sensitive, so a file named wloader.exe is listed here but does not match.
                string[] allfiles = Directory.GetFiles(GetGOBGame.gamePath, "*.exe");
                string versionInfo = string.Empty;
                if (allfiles != null)
                {
                    foreach (string match in matches)
                    {
                        foreach (string CurFile in allfiles)
                        {
                            dos = string.Empty;
                            if (Path.GetFileName(CurFile) == match)
                            {
                                // Marks the DOS interpreter as found and records its full path
                                // both here and on MainFrm.
                                getDOSInterp = true;
                                getWinInterp = false;
                                hasDOSInt = true;

                                dos = "DOS - ";

                                gobDOSInterp = CurFile;
                                MainFrm.gobDOSInterp = CurFile;

                                // The version is not read from the file; it comes from
                                // gobInterpVersion as set before this call, and an empty value
                                // leaves the previous gobDOSInterpVersion unchanged.
                                if (!string.IsNullOrEmpty(gobInterpVersion))
                                    gobDOSInterpVersion = gobInterpVersion;

                                // Cleared so the same version is not carried into a later match.
                                gobInterpVersion = string.Empty;                               
                            }
                        }
                    }
                }
            }
            // Runs even when no loader was found or the folder is missing, so the forms receive
            // whatever versions are left from earlier calls.
            MainFrm.gobDOSInterpVersion = gobDOSInterpVersion;
            MainFrm.gobWinInterpVersion = gobWinInterpVersion;
            SubmissionFrm.interpVer = gobDOSInterpVersion;
            SubmissionFrm.winInterpVer = gobWinInterpVersion;
        }


        /* =============== Determine if it's a game that we have and fill the lists of matches  ======== based on interpreter version and Hash ======== */
        public static void GetMatchedGames()
        {

            // Each call starts from empty lists; once officialDOSGamesList refers to the same
            // object as matchedOfficialGamesList, clearing one empties both.
            matchedOfficialGamesList.Clear();
            matchedFanGamesList.Clear();
            matchedTechDemoGamesList.Clear();
            matchedTemplateGamesList.Clear();
            matchedOfficialWinGamesList.Clear();
            matchedFanWinGamesList.Clear();
            matchedTechDemoWinGamesList.Clear();
            matchedTemplateWinGamesList.Clear();
           



            // Strips everything but digits and dots, so "v1.02a" becomes "1.02"; when a GOB row is
            // reached with either match flag set, the loop overwrites this value.
            if (!string.IsNullOrEmpty(gobInterpVersion))
                gobInterpVersion = Regex.Replace(gobInterpVersion, @"[^0-9.]", "");

            string gameLoc = game.Localization;
            if (!string.IsNullOrEmpty(gameLoc))
                gameLoc = Regex.Replace(gameLoc, @"[^0-9.]", "");

            if (game.Localization == "English")
                gameLoc = string.Empty;



            // Each row of the two-dimensional table is one game: column 8 is compared with "GOB",
            // 2 gives the title, 3 text appended to it, 4 the localization, 10 and 11 the DOS and
            // Windows versions, 13 the hash and 0 the category.
            for (int i = 0; i < GameDefs.GameDefinitions.GetLength(0); i++)
            {
                if ((GameDefs.GameDefinitions[i, 8]) == "GOB")
                {
                    /* ================  Find DOS interpreter matches ================ */
                    if (isDOSMatch == true)
                    {

                        // Set again for every row because the Windows branch below overwrites the
                        // same field.
                        gobInterpVersion = game.InterpVer;

                        if (!string.IsNullOrEmpty(GameDefs.GameDefinitions[i, 10]))
                        {
                            // The pattern removes a leading letter plus the character after it, so
                            // "ab1.2" becomes "1.2" and then matches a version of "1.2", while
                            // "1.2" is left as it is.
                            if (Regex.Replace(GameDefs.GameDefinitions[i, 10], @"^[a-zA-Z][a-zA-Z0-9]", "") == gobInterpVersion)
                            {
                                currTitle = GameDefs.GameDefinitions[i, 2];


                                string gameLocalization = GameDefs.GameDefinitions[i, 4];
                                if (gameLocalization == "English")
                                    gameLocalization = string.Empty;


                                // Rows whose hash equals game.Hash are left out; every other row
                                // with a matching version is listed.
                                if (GameDefs.GameDefinitions[i, 13] != game.Hash)
                                {
                                    if (!string.IsNullOrEmpty(gameLocalization))
                                      gameLocalization = " (" + gameLocalization + ")";

                                    if (gameLocalization == "()")
                                        gameLocalization = string.Empty;

                                    // With title "Game", column 3 "1.0" and localization "French"
                                    // this gives "Game 1.0  (French)"; the next lines collapse the
                                    // double space to "Game 1.0 (French)", and trailing spaces
                                    // from empty parts are trimmed.
                                    string localizedTitle = GameDefs.GameDefinitions[i, 2] + " " + GameDefs.GameDefinitions[i, 3] + " " + gameLocalization;

                                    if (!string.IsNullOrEmpty(localizedTitle))
                                    {
                                        localizedTitle = localizedTitle.Replace("  ", " ");
                                        localizedTitle = localizedTitle.TrimEnd();
                                       
                                        // Rows with no known category value go to the official
                                        // list.
                                        if (GameDefs.GameDefinitions[i, 0] == "fanGame")
                                            matchedFanGamesList.Add(localizedTitle);
                                        else if ((GameDefs.GameDefinitions[i, 0]) == "techDemo")
                                            matchedTechDemoGamesList.Add(localizedTitle);
                                        else if ((GameDefs.GameDefinitions[i, 0]) == "template")
                                            matchedTemplateGamesList.Add(localizedTitle);
                                        else
                                            matchedOfficialGamesList.Add(localizedTitle);
                                    }
                                }

                                // Assigns a reference, not a copy, so from here on both fields
                                // name one list.
                                officialDOSGamesList = matchedOfficialGamesList;
                            }
                        }
                    }

                    // Runs for every GOB row, even when isDOSMatch is false, pointing
                    // matchedOfficialGamesList at whichever list officialDOSGamesList holds.
                    matchedOfficialGamesList = officialDOSGamesList;


                    /* ================  Find Windows interpreter matches ================ */

                    if (isWinMatch == true)
                    {

                        // Matching now uses the Windows version, and the next row's DOS branch
                        // sets the field back.
                        gobInterpVersion = game.WinInterpVer;

                        if (!string.IsNullOrEmpty(GameDefs.GameDefinitions[i, 11]))
                        {
                            // Uses the same prefix strip as the DOS branch, applied to column 11.
                            if (Regex.Replace(GameDefs.GameDefinitions[i, 11], @"^[a-zA-Z][a-zA-Z0-9]", "") == gobInterpVersion)
                            {
                                currTitle = GameDefs.GameDefinitions[i, 2];


                                    string gameLocalization = GameDefs.GameDefinitions[i, 4];

                                    if (gameLocalization == "English")
                                        gameLocalization = string.Empty;


                                    if (GameDefs.GameDefinitions[i, 13] != game.Hash)
                                    {
                                        if (!string.IsNullOrEmpty(gameLocalization))
                                            gameLocalization = " (" + gameLocalization + ")";

                                        if (gameLocalization == "()")
                                            gameLocalization = string.Empty;

                                        // Double spaces are not collapsed here, so the DOS example
                                        // above yields "Game 1.0  (French)" with two spaces.
                                        string localizedTitle = GameDefs.GameDefinitions[i, 2] + " " + GameDefs.GameDefinitions[i, 3] + " " + gameLocalization;
                                    if (!string.IsNullOrEmpty(localizedTitle))
                                        localizedTitle = localizedTitle.TrimEnd();

                                    // Sorts the title into the Windows lists by the same category
                                    // values as the DOS branch.
                                    if (GameDefs.GameDefinitions[i, 0] == "fanGame")
                                            matchedFanWinGamesList.Add(localizedTitle);
                                        else if ((GameDefs.GameDefinitions[i, 0]) == "techDemo")
                                            matchedTechDemoWinGamesList.Add(localizedTitle);
                                        else if ((GameDefs.GameDefinitions[i, 0]) == "template")
                                            matchedTemplateWinGamesList.Add(localizedTitle);
                                        else
                                            matchedOfficialWinGamesList.Add(localizedTitle);
                                    }                                
                            }
                        }
                    }
                }                
            }

            // Leaves matchedOfficialGamesList pointing at the same list as officialDOSGamesList
            // when the method returns.
            matchedOfficialGamesList = officialDOSGamesList;
        }
        
    }
}
