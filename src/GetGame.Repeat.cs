using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;

namespace SierraVersionTool
{
    /// <summary>
    /// Detects a game by hashing target files against GameDefs. It also sets the engine flags and
    /// opens the submission form when nothing matches. The flags and results are static and are
    /// never reset between runs.
    /// </summary>
    internal class GetGame
    {
        //  used to debug current known games count and hashes list.
        private static List<Game> games;

        //  used to hold the target files to look for from the Database
        private static List<string> databaseTargetFiles;

        public static bool isPreAGI;
        public static bool isAGI;
        public static bool isSCI;
        public static bool hasDOSInt;
        public static bool hasWinInt;
        public static bool isDOS;
        public static bool isWin;
        public static bool isLSCI;
        public static bool isPostSCI;
        public static bool isOther;
        public static bool isImage;
        public static string dosTerp;
        public static string winTerp;

        public static string targetHash;
        public static string fileHash;
        public static string checkedFile;

        private static string appEXE = new Uri(Assembly.GetExecutingAssembly().CodeBase).AbsolutePath;
        private static string appPath = Path.GetDirectoryName(appEXE).Replace("%20", " ");

        private static List<string> currentFiles = new List<string>();
        public static string gamesList = string.Empty;

        private static int numFileLoops = 0;

        //  used to debug the title of games with missing data.
        public static Boolean missingData = false;
        private static Boolean noMatch = false;

        //  game data
        public static Game game = new Game();
        public static string eng = null;
        public static string id = string.Empty;
        public static string variant = string.Empty;
        public static string title = string.Empty;
        public static string localization = string.Empty;
        public static string platform = string.Empty;
        public static string media = string.Empty;
        public static string date = string.Empty;
        public static string gameVer = string.Empty;
        public static string engine = string.Empty;
        public static string majorInterpVer = string.Empty;
        public static string interpVer = string.Empty;
        public static string hashTarget = string.Empty;
        public static string hash = string.Empty;
        public static string designer = string.Empty;
        public static string notes = string.Empty;

        //  used to get the path of the game currently running in state 0
        public static string gamePath = MainFrm.gamePath;

        //  used to open a file browser to detect games from a known .exe
        public static string hashTargetPath = null;
        public static string currTitle = string.Empty;

        /// <summary>
        /// Populate an array of Game structs with data from the defined games in the properties GameDefinitions Array
        /// </summary>
        public static void GetGameStructs()
        {
            // Rebuilt on every detection. databaseTargetFiles keeps each target filename once, in
            // database order.
            games = new List<Game>();
            databaseTargetFiles = new List<string>();

            for (int i = 0; i < GameDefs.GameDefinitions.GetLength(0); i++)
            {
                // Passes columns 0 to 15 in order, so the Game constructor's parameter order must
                // follow the GameDefinitions column order.
                games.Add(new Game(GameDefs.GameDefinitions[i, 0], GameDefs.GameDefinitions[i, 1], GameDefs.GameDefinitions[i, 2], GameDefs.GameDefinitions[i, 3], GameDefs.GameDefinitions[i, 4], GameDefs.GameDefinitions[i, 5], GameDefs.GameDefinitions[i, 6], GameDefs.GameDefinitions[i, 7], GameDefs.GameDefinitions[i, 8], GameDefs.GameDefinitions[i, 9], GameDefs.GameDefinitions[i, 10], GameDefs.GameDefinitions[i, 11], GameDefs.GameDefinitions[i, 12], GameDefs.GameDefinitions[i, 13], GameDefs.GameDefinitions[i, 14], GameDefs.GameDefinitions[i, 15]));
                
                // if the new target was not already added add it.
                if ((databaseTargetFiles.Count == 0) || (!databaseTargetFiles.Contains(GameDefs.GameDefinitions[i, 12])))
                {
                    databaseTargetFiles.Add(GameDefs.GameDefinitions[i, 12]);
                }
            }
        }

        public static Game DetectAndReturn(string directory)
        {
            GetGameStructs();

            /////////////////////////////////////
            // Foreach file in the gamePath do:
            /////////////////////////////////////
            
            if (Directory.Exists(directory))
            {
                // Only the top level of the folder is searched, not subfolders.
                string[] files = Directory.GetFiles(directory);
                int numFiles = files.Count();

                if (numFiles > 0)
                {
                    Game detectedGame = new Game();
                    {
                        numFileLoops = 0;

                        // Each full pass over target×file adds targets×files to numFileLoops. So
                        // with any target and file present, the first pass already exceeds
                        // numFiles and the loop ends. If there are no targets, this loop never
                        // ends.
                        while (numFileLoops <= numFiles)
                        {
                            foreach (string t in databaseTargetFiles)
                            {
                                foreach (string f in files)
                                {
                                    numFileLoops++;

                                    // if the target file is among the files collected from the game path
                                    if (Path.GetFileName(f).ToLower().Equals(t.ToLower()))
                                    {
                                        detectedGame = MatchHash(GetTargetMD5Hash(f));

                                        if (detectedGame.Title != null)
                                        {
                                            title = detectedGame.Title;
                                            return detectedGame;
                                        }
                                    }
                                }
                            }
                        }

                        // if there's no match, offer to submit the data.
                        if ((numFileLoops > numFiles))
                        {
                            noMatch = true;
                            BrowseHashTarget(directory);
                            // If the dialog was cancelled, there is nothing to hash or submit.
                            if (hashTargetPath == null)
                                return new Game();
                            hashTarget = Path.GetFileName(hashTargetPath);
                            fileHash = GetTargetMD5Hash(hashTargetPath).ToLower();

                            SubmissionFrm.gameName = Path.GetFileName(Path.GetDirectoryName(hashTargetPath));
                            SubmissionFrm.gamePath = Path.GetDirectoryName(hashTargetPath);

                            if (!string.IsNullOrEmpty(hashTarget))
                            {
                                SubmissionFrm.hashTarget = hashTarget.ToLower();
                            }

                            SubmissionFrm.hash = fileHash;
                            // This overwrites the gamePath set from the picked file's folder two
                            // lines above with the scanned directory.
                            SubmissionFrm.gamePath = directory;

                            // Engine detection reads GetGame.gamePath, not the directory argument.
                            GetEngine();

                            //  copy these locally for submission
                            SubmissionFrm.isPreAGI = isPreAGI;
                            SubmissionFrm.isAGI = isAGI;
                            SubmissionFrm.isSCI = isSCI;
                            SubmissionFrm.hasDOSInt = hasDOSInt;
                            SubmissionFrm.hasWinInt = hasWinInt;
                            SubmissionFrm.isDOS = isDOS;
                            SubmissionFrm.isWin = isWin;
                            SubmissionFrm.isLSCI = isLSCI;
                            SubmissionFrm.isPostSCI = isPostSCI;
                            SubmissionFrm.isOther = isOther;
                            SubmissionFrm.isImage = isImage;
                            SubmissionFrm.caller = "GetGame";

                            SubmissionFrm submissionFrm = new SubmissionFrm();
                            submissionFrm.Show();
                        }

                        if (detectedGame.Title != null)
                        {
                            eng = detectedGame.Engine;
                            return detectedGame;
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("Directory entered was not found");
            }

            // An empty Game with a null Title means nothing was detected.
            return new Game();
        }

        /// <summary>
        /// Browse for the game executable(s) and calculates PreAGI, AGI, and SCI interpreters hashes.
        /// </summary>
        public static void BrowseHashTarget(string directory)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog
            {
                InitialDirectory = directory,
                CheckFileExists = true,
                CheckPathExists = true,
                DefaultExt = "MAP",
                DereferenceLinks = true,
                Multiselect = false,
                RestoreDirectory = true,
                ShowHelp = true,
                ShowReadOnly = false,
                Title = "Select a file",
                ValidateNames = true
            };

            // On cancel, hashTargetPath is null; hashTarget and fileHash keep their previous values.
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                hashTargetPath = null;
                return;
            }

            hashTargetPath = openFileDialog1.FileName;
            hashTarget = Path.GetFileName(hashTargetPath);
            fileHash = GetTargetMD5Hash(hashTargetPath).ToLower();
        }

        /// <summary>
        /// Method to get an MD5 hash from the first 5,000 bytes of a target file
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string GetTargetMD5Hash(string filePath)
        {
            if (File.Exists(filePath))
            {
                // set these for the debug display 
                checkedFile = filePath;
                checkedFile = Path.GetFileName(checkedFile);

                byte[] bytesToCheck;

                //  only get the first 5,000 bytes of the file.
                long FileLong = new FileInfo(filePath).Length;

                int filesizecheck = 5000;
                if (FileLong < 5000)
                {
                    filesizecheck = (int)FileLong;
                }

                bytesToCheck = new byte[filesizecheck];

                //  instantiate a new BinaryReader class to read the 1st 5K bytes of the file
                //  to calculate its hash.  We don't need to fully read in target files that
                //  could be over 10s of megabytes in size.  A quick instantianeous file
                //  type check of headers and first 5K of data should suffice to compare
                //  hashes for a game file hash.
                try
                {
                    // A short read leaves zeros at the end.
                    using (BinaryReader br = new BinaryReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        br.Read(bytesToCheck, 0, filesizecheck);
                }
                catch
                {
                    MessageBox.Show("File could not be read", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return @"No hash generated, file could not be read";
                }

                // create an instance of the md5CryptoServiceProvider and create
                // an MD5 hash out of the bytes we read from the file.
                using (var md5 = MD5.Create()) // create the MD5 Hasher instance to calculate our hash - it will be a byte array
                {
                    using (Stream mdStr = new MemoryStream(bytesToCheck))
                    {
                        // calculate the hash and return it as a string to the caller
                        targetHash = BitConverter.ToString(md5.ComputeHash(mdStr)).Replace("-", string.Empty).ToLower();
                        return targetHash;
                    }
                }
            }

            MessageBox.Show("File not found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // return the file path so that the server doesn't think the hash is blank when no target file is found.
            return @"No hash generated, file not found";
        }

        /// <summary>
        /// Returns the first database game with an equal hash, ignoring case. For the three hashes
        /// listed below, the language from VERSION or README must also match the entry's
        /// Localization. An empty Game means no match.
        /// </summary>
        public static Game MatchHash(string hash)
        {

            string vlang = string.Empty;
            string vqpath = gamePath + @"\VERSION";

            // does localization file exist?
            if (File.Exists(vqpath))
            {
                // read the contents of the file
                string line = File.ReadAllText(vqpath);

                // The checks run in sequence, so the last language found wins. A file mentioning
                // both English and German gives German.
                if (!string.IsNullOrEmpty(line))
                {
                    if (line.ToLower().Contains("english"))
                    {
                        vlang = "English";
                    }
                    if (line.ToLower().Contains("french"))
                    {
                        vlang = "French";
                    }
                    if (line.ToLower().Contains("german"))
                    {
                        vlang = "German";
                    }
                    if (line.ToLower().Contains("spanish"))
                    {
                        vlang = "Spanish";
                    }
                }
            }

            // Try those:
            if (string.IsNullOrEmpty(vlang))
            {
                string readmeqpath = gamePath + @"\README";

                // does localization file exist?
                if (File.Exists(readmeqpath))
                {
                    // read the contents of the file
                    string line = File.ReadAllText(readmeqpath);

                    if (!string.IsNullOrEmpty(line))
                    {
                        if (line.ToLower().Contains("welcome"))
                        {
                            vlang = "English";
                        }
                        if (line.ToLower().Contains("bienvenue"))
                        {
                            vlang = "French";
                        }
                        if (line.ToLower().Contains("herzlich"))
                        {
                            vlang = "German";
                        }
                        if (line.ToLower().Contains("bienvenid"))
                        {
                            vlang = "Spanish";
                        }
                    }
                }
            }

            // iterate through the games hashes
            int hashCnt = 0;

            if (!string.IsNullOrEmpty(hash))
            {
                // defined in Game.cs
                foreach (Game foundGame in games)
                {
                    // if there is a match
                    if (foundGame.Hash.ToLower().Equals(hash.ToLower()))
                    {
                        // get the variants
                        if (hash.ToLower() == "a32674e7fbf7b213b4a066c8037f16b6")
                        {
                            if ((vlang == "English") && (foundGame.Localization == "English"))
                            {
                                return foundGame;
                            }
                            else if ((vlang == "French") && (foundGame.Localization == "French"))
                            {
                                return foundGame;
                            }
                            else if ((vlang == "German") && (foundGame.Localization == "German"))
                            {
                                return foundGame;
                            }
                            else if ((vlang == "Spanish") && (foundGame.Localization == "Spanish"))
                            {
                                return foundGame;
                            }
                        }

                        if (hash.ToLower() == "a362063318eebe7d6423b1d9dc6213e1")
                        {
                            if ((vlang == "English") && (foundGame.Localization == "English"))
                            {
                                return foundGame;
                            }
                            else if ((vlang == "French") && (foundGame.Localization == "French"))
                            {
                                return foundGame;
                            }
                            else if ((vlang == "German") && (foundGame.Localization == "German"))
                            {
                                return foundGame;
                            }
                            else if ((vlang == "Spanish") && (foundGame.Localization == "Spanish"))
                            {
                                return foundGame;
                            }
                        }

                        if (hash.ToLower() == "66317c12ac6e818d1f7c17e83c1d9819")
                        {
                            if ((vlang == "English") && (foundGame.Localization == "English"))
                            {
                                return foundGame;
                            }
                            else if ((vlang == "French") && (foundGame.Localization == "French"))
                            {
                                return foundGame;
                            }
                            else if ((vlang == "German") && (foundGame.Localization == "German"))
                            {
                                return foundGame;
                            }
                            else if ((vlang == "Spanish") && (foundGame.Localization == "Spanish"))
                            {
                                return foundGame;
                            }
                        }

                        if ((hash.ToLower() != "a32674e7fbf7b213b4a066c8037f16b6") &&
                            (hash.ToLower() != "a362063318eebe7d6423b1d9dc6213e1") &&
                            (hash.ToLower() != "66317c12ac6e818d1f7c17e83c1d9819"))
                        {
                            return foundGame;
                        }

                        // Only counts shared-hash entries whose language did not match. If all of
                        // them fail, hashCnt is non-zero and the method returns an empty Game
                        // without offering a submission.
                        hashCnt++;
                    }
                }
            }

            // if there was no match and a hash was calculated, request that the user help us help them:
            if (hashCnt == 0)
            {
                checkedFile = Path.GetFileName(checkedFile);
                fileHash = hash;

                try
                {
                    // Clipboard errors are ignored so that the missing-data report still goes
                    // ahead.
                    Clipboard.SetText(checkedFile.ToLower() + "" + Environment.NewLine + fileHash.ToLower());
                }
                catch { }

                MainFrm.currTarget = checkedFile.ToLower();
                MainFrm.currHash = fileHash.ToLower();

                //  display that we are missing data for this game in the result display box
                MainFrm.missingData = missingData = true;

                // Activate the Submit Button
                MainFrm mainFrm = (MainFrm)Application.OpenForms["MainFrm"];
                // Assumes the MainFrm form is open. If it is not, OpenForms returns null and this
                // call throws.
                mainFrm.EnableSubmissionBtn();
            }

            return new Game();
        }

        /// <summary>
        /// Sets the GetGame.engine
        /// </summary>
        public static void GetEngine()
        {
            // the flags of an earlier folder are cleared first
            isAGI = isSCI = isLSCI = isOther = false;
            hasDOSInt = hasWinInt = isDOS = isWin = false;
            try
            {

                /* AGI */

                IsAGI();
                if (isAGI) { return; }

                // SCI */

                IsSCI();
                if (isSCI) { return; }


                // v2
                IsLSCI();
                if (isLSCI) { return; }

                if (!isAGI && !isSCI && !isLSCI)
                {
                    isOther = true;
                }
            }
            catch { }

        }

        /// <summary>
        /// A method to determine if a directory contains AGI files
        /// </summary>
        private static void IsAGI()
        {
            if (Directory.Exists(gamePath))
            {
                string[] files = Directory.GetFiles(gamePath, "*.*");

                foreach (string f in files)
                {
                    string fileName = Path.GetFileName(f).ToUpper();
                    string fileExt = Path.GetExtension(f).ToUpper();

                    // A single matching name or extension is enough to mark the folder as AGI.
                    if (fileName.ToUpper() == "AGIFONT"
                        || fileName.ToUpper() == "LOGDIR"
                        || fileName.ToUpper() == "OBJECT"
                        || fileName.ToUpper() == "PICDIR"
                        || fileName.ToUpper() == "SNDDIR"
                        || fileName.ToUpper() == "SNDDIR"
                        || fileName.ToUpper() == "VIEWDIR"
                        || fileName.ToUpper() == "WORDS.TOK"
                        || fileExt.ToUpper() == ".OVL"
                        || fileExt.ToUpper() == ".ADF"
                        )
                    {
                        isAGI = true;
                        engine = @"AGI";
                        return;
                    }
                }
            }

            return;
        }

        private static void IsSCI()
        {
            if (Directory.Exists(gamePath))
            {
                // These files mark LSCI, so SCI detection stops here and leaves the decision to
                // IsLSCI.
                if (File.Exists(gamePath + @"\LSCIV.EXE") ||
                        File.Exists(gamePath + @"\LSCITV.EXE") ||
                        File.Exists(gamePath + @"\login.lst") ||
                        File.Exists(gamePath + @"\SierraNW.dll"))
                {
                    return; //Likely LSCI
                }

                // check for files that are common across all SCI games
                string[] files = Directory.GetFiles(gamePath, "*.exe");

                foreach (string f in files)
                {
                    string fileName = Path.GetFileName(f).ToUpper();

                    // The whole list is scanned, so a folder with both DOS and Windows
                    // interpreters gets both sets of flags. winTerp keeps the last Windows
                    // executable found.
                    if (fileName == "SCI.EXE" ||
                        fileName == "SCIV.EXE" ||
                        fileName == "SCIV256.EXE" ||
                        fileName == "SCIDUV.EXE" ||
                        fileName == "SCIDHUV.EXE" ||
                        fileName == "SIERRA.EXE" ||
                        fileName == "SIERRADZ.EXE" ||
                        fileName == "SIERRAH.EXE" ||
                        fileName == "SIER.EXE" ||
                        fileName == "GAME.EXE" ||
                        fileName == "ROBIN.EXE")
                    {
                        isSCI = true;
                        engine = @"SCI";

                        isDOS = true;
                        hasDOSInt = true;
                    }
                    if (fileName == "SCIW.EXE" ||
                        fileName == "SCIWH.EXE" ||
                        fileName == "SCIWV.EXE" ||
                        fileName == "SCIW_V.EXE" ||
                        fileName == "SIERRAW.EXE" ||
                        fileName == "SIERRAWH.EXE" ||
                        fileName == "SIERW.EXE" ||
                        fileName == "SIERW5.EXE" ||
                        fileName == "SCIJONES.EXE" ||
                        fileName == "GOOSE.EXE" ||
                        fileName == "SCIGOOSE.EXE" ||
                        fileName == "SCIKQ5.EXE" ||
                        fileName == "SQ6W.EXE"
                        )
                    {
                        winTerp = f;

                        isSCI = true;
                        engine = @"SCI";

                        isWin = true;
                        hasWinInt = true;
                    }
                }

                // if not found yet, does it have data1
                if (!isSCI)
                {
                    if (File.Exists(gamePath + @"\DATA1"))
                    {
                        isSCI = true;
                        engine = @"SCI";
                    }
                }

                // if not found yet, does it have a resource.map
                if (!isSCI)
                {
                    if ((File.Exists(gamePath + @"\RESOURCE.MAP")) || (File.Exists(gamePath + @"\RESMAP.000")))
                    {
                        isSCI = true;
                        engine = @"SCI";
                    }
                }
            }
        }

        private static void IsLSCI()
        {
            if (Directory.Exists(gamePath))
            {
                string[] files = Directory.GetFiles(gamePath, "*.*");

                foreach (string f in files)
                {
                    // These file checks do not depend on f, so the loop only repeats the same
                    // test. The result is the same as checking once.
                    if (!isLSCI)
                    {
                        if (File.Exists(gamePath + @"\LSCIV.EXE") ||
                            File.Exists(gamePath + @"\LSCITV.EXE") ||
                            File.Exists(gamePath + @"\login.lst") ||
                            File.Exists(gamePath + @"\SierraNW.dll"))
                        {
                            isLSCI = true;
                            engine = @"LSCI";
                        }
                    }
                }
            }

        }

        private static void IsOtherGame()
        {

        }
    }
}
