/*
 * Identifies a game folder by file fingerprint. GetGameStructs builds the game list and the set of
 * target file names from GameDefs.GameDefinitions. DetectAndReturn hashes each folder file whose
 * name is a target and passes the digest to MatchHash. For digests that several definitions share,
 * MatchHash chooses one using a language read from VERSION, a readme or RESOURCE.CFG, or using
 * marker files and a version string. When nothing matches, the user picks a file, GetEngine sets
 * the engine flags, and both are handed to SubmissionFrm. All state is static, so one run's
 * results stay visible to the next run and to other classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using File = System.IO.File;

namespace SierraVersionTool
{
    internal class GetGame
    {
        /// <summary>
        /// One Game per definitions row, rebuilt by GetGameStructs. It stays null until
        /// GetGameStructs has run, and MatchHash iterates it.
        /// </summary>
        private static List<Game> games;
        /// <summary>
        /// Distinct values of column 12 of the definitions, in first-seen order. These are the file
        /// names DetectAndReturn looks for, tried in this order.
        /// </summary>
        private static List<string> databaseTargetFiles;

        public static Game game;

        /// <summary>
        /// Uri.AbsolutePath leaves spaces escaped as %20, which the next line turns back into
        /// spaces.
        /// </summary>
        private static string appEXE = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).AbsolutePath;
        private static string appPath = Path.GetDirectoryName(appEXE).Replace("%20", " ");

        /// <summary>
        /// Shared results: title is set by DetectAndReturn on a match, engine by the
        /// IsAGI/IsSCI/IsLSCI checks, and notes and gameVer by MatchHash.
        /// </summary>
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
        /// <summary>
        /// targetHash is the last digest GetTargetMD5Hash computed. fileHash is the digest of a
        /// user-picked file or of a file no definition knows.
        /// </summary>
        public static string targetHash;
        public static string fileHash;
        public static string hash = string.Empty;
        /// <summary>
        /// File name, without folder, of the last file GetTargetMD5Hash found on disk. MatchHash
        /// reports it when no definition has the digest.
        /// </summary>
        public static string checkedFile;
        public static string designer = string.Empty;
        public static string notes = string.Empty;

        private static List<string> currentFiles = new List<string>();

        public static string gamesList = string.Empty;
        /// <summary>
        /// Counts every name comparison DetectAndReturn makes, across all target names and all
        /// files.
        /// </summary>
        private static int numFileLoops = 0;
        /// <summary>
        /// Set to true by MatchHash when a digest is unknown. Nothing in this class sets it back to
        /// false.
        /// </summary>
        public static bool missingData = false;
        private static bool noMatch = false;

        /// <summary>
        /// Engine and platform flags filled by GetEngine and copied into SubmissionFrm before that
        /// form is shown.
        /// </summary>
        public static bool isPreAGI;
        public static bool isAGI;
        public static bool isSCI;
        public static bool hasDOSInt;
        public static bool hasWinInt;
        public static bool isDOS;
        public static bool isWin;
        public static bool isLSCI;
        public static bool isPostSCI;
        public static bool isGOB;
        public static bool isOther;
        public static bool isImage;

        /// <summary>
        /// A static initializer, so it takes MainFrm.gamePath once, when the class is first used.
        /// Later changes to MainFrm.gamePath reach it only if it is assigned again. MatchHash and
        /// the engine checks read this field, not a directory argument.
        /// </summary>
        public static string gamePath = MainFrm.gamePath;
        public static string dosTerp;
        /// <summary>
        /// Full path of the last Windows interpreter file that IsSCI matched.
        /// </summary>
        public static string winTerp;
        public static string hashTargetPath = null;
        public static string currTitle = string.Empty;
        /// <summary>
        /// Builds fresh lists on every call, so calling it again adds no duplicates. Each row must
        /// have at least 16 columns, and columns 0 to 15 go to the Game constructor in that order.
        /// </summary>
        public static void GetGameStructs()
        {
            games = new List<Game>();
            databaseTargetFiles = new List<string>();

            for (int i = 0; i < GameDefs.GameDefinitions.GetLength(0); i++)
            {
                games.Add(
                    new Game(
                        GameDefs.GameDefinitions[i, 0],
                        GameDefs.GameDefinitions[i, 1],
                        GameDefs.GameDefinitions[i, 2],
                        GameDefs.GameDefinitions[i, 3],
                        GameDefs.GameDefinitions[i, 4],
                        GameDefs.GameDefinitions[i, 5],
                        GameDefs.GameDefinitions[i, 6],
                        GameDefs.GameDefinitions[i, 7],
                        GameDefs.GameDefinitions[i, 8],
                        GameDefs.GameDefinitions[i, 9],
                        GameDefs.GameDefinitions[i, 10],
                        GameDefs.GameDefinitions[i, 11],
                        GameDefs.GameDefinitions[i, 12],
                        GameDefs.GameDefinitions[i, 13],
                        GameDefs.GameDefinitions[i, 14],
                        GameDefs.GameDefinitions[i, 15]));
                // Adds a name only on its first appearance, so each target name is tried once per
                // file in a pass. The comparison here is case-sensitive; the file check later
                // ignores case.
                if(databaseTargetFiles.Count == 0 || !databaseTargetFiles.Contains(GameDefs.GameDefinitions[i, 12]))
                {
                    databaseTargetFiles.Add(GameDefs.GameDefinitions[i, 12]);
                }
            }
        }

        /// <summary>
        /// Returns the first definition whose digest matches a folder file, trying target names in
        /// list order and files in folder order. Side files such as VERSION are read from gamePath,
        /// not from directory. It returns an empty Game (Title null) when the folder is missing or
        /// empty, when the user cancels the picker, or when nothing matched.
        /// </summary>
        public static Game DetectAndReturn(string directory)
        {
            GetGameStructs();

            if (Directory.Exists(directory))
            {
                // Only top-level files are listed; subfolders are not searched.
                string[] files = Directory.GetFiles(directory);
                int fileCount = files.Length;
                if (fileCount > 0)
                {
                    var gameData = new Game();
                    numFileLoops = 0;
                    // Each pass adds (target names × files) to the counter, and the loop ends once
                    // the counter exceeds the file count. For example, 4 target names and 10 files
                    // give 40 after one pass, so one pass is made.
                    while (numFileLoops <= fileCount)
                    {
                        foreach (var targetFile in databaseTargetFiles)
                        {
                            foreach (var file in files)
                            {
                                
                                numFileLoops++;

                                // Names are compared after lowering both, so "resource.map"
                                // matches a target of "RESOURCE.MAP".
                                if (Path.GetFileName(file).ToLower().Equals(targetFile.ToLower()))
                                {
                                    gameData = MatchHash(GetTargetMD5Hash(file));
                                    // A null Title means MatchHash found no fitting definition for
                                    // this file, so the search moves on to the next file.
                                    if(gameData.Title != null)
                                    {
                                        // Stored in the static field so other classes can read the
                                        // detected title.
                                        title = gameData.Title;
                                        return gameData;
                                    }
                                }
                            }
                        }
                    }
                    // Reached when no file produced a match; by this point the counter has passed
                    // fileCount.
                    if(numFileLoops > fileCount)
                    {
                        
                        noMatch = true;
                        BrowseHashTarget(directory);
                        // Cancel picks no file, so there is nothing to hash or submit.
                        if (hashTargetPath == null)
                        {
                            return new Game();
                        }
                        // The picked file's name and digest become the submission data.
                        hashTarget = Path.GetFileName(hashTargetPath);

                        fileHash = GetTargetMD5Hash(hashTargetPath).ToLower();

                        // The form's game name is the picked file's parent folder name. For
                        // example, a file in C:\Games\Foo gives "Foo".
                        SubmissionFrm.gameName = Path.GetFileName(Path.GetDirectoryName(hashTargetPath));
                        SubmissionFrm.gamePath = Path.GetDirectoryName(hashTargetPath);
                        if (!string.IsNullOrEmpty(hashTarget))
                        {
                            SubmissionFrm.hashTarget = hashTarget.ToLower();
                        }
                        SubmissionFrm.hash = fileHash;
                        SubmissionFrm.gamePath = directory;
                        // GetEngine inspects gamePath, so the flags copied below describe that
                        // folder.
                        GetEngine();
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
                        // Lets SubmissionFrm tell which class opened it.
                        SubmissionFrm.caller = "GetGame";
                        SubmissionFrm submissionFrm = new SubmissionFrm();
                        // Show is modeless, so DetectAndReturn goes on and returns while the form
                        // is still open.
                        submissionFrm.Show();
                    }

                    if (gameData.Title != null)
                    {
                        eng = gameData.Engine;
                        return gameData;
                    }
                }
            }
            else
            {
                // A missing directory shows this message, and the method then returns an empty
                // Game.
                MessageBox.Show("Directory entered was not found");
            }

            // Callers distinguish a failed detection by the null Title of this empty Game.
            return new Game();
        }

        /// <summary>
        /// Asks the user which file to fingerprint. On Cancel hashTargetPath is null and nothing
        /// else is stored.
        /// </summary>
        public static void BrowseHashTarget(string directory)
        {
            OpenFileDialog getFilePath = new OpenFileDialog();
            getFilePath.InitialDirectory = directory;
            getFilePath.CheckFileExists = true;
            getFilePath.CheckPathExists = true;
            // If the user types a name without an extension, the dialog adds "MAP".
            getFilePath.DefaultExt = "MAP";
            getFilePath.DereferenceLinks = true;
            getFilePath.Multiselect = false;
            // Puts the process's current directory back after the dialog closes, so relative paths
            // elsewhere are not moved to the browsed folder.
            getFilePath.RestoreDirectory = true;
            getFilePath.ShowHelp = true;
            getFilePath.ShowReadOnly = false;
            getFilePath.Title = "Select a file";
            getFilePath.ValidateNames = true;
            if(getFilePath.ShowDialog() == DialogResult.Cancel)
            { 
                hashTargetPath = null;
                return;
            }
            hashTargetPath = getFilePath.FileName;
            hashTarget = Path.GetFileName(hashTargetPath);
            fileHash = GetTargetMD5Hash(hashTargetPath).ToLower();
        }

        /// <summary>
        /// The fingerprint is the MD5 of the first 5000 bytes only, or of the whole file when it is
        /// shorter. A 12,000-byte file hashes bytes 0 to 4999; a 3,000-byte file hashes all 3,000.
        /// The result is 32 lowercase hex digits without dashes, the form the database stores. A
        /// missing or unreadable file shows a warning and returns a message string that matches no
        /// entry.
        /// </summary>
        public static string GetTargetMD5Hash(string filePath)
        {
            if (File.Exists(filePath))
            {
                // Set before reading, so checkedFile names the file even when the read fails.
                checkedFile = filePath;
                checkedFile = Path.GetFileName(checkedFile);
                var fileInfo = new FileInfo(filePath);
                long fileSize = fileInfo.Length;
                int blockSize = 5 * 1000;
                // The cast is exact because the size is below 5000 here. An empty file gives
                // blockSize 0 and the digest of zero bytes.
                if (fileSize < blockSize) blockSize = (int)fileSize;
                
                Byte[] data = new Byte[blockSize];

                try
                {
                    // FileShare.ReadWrite lets the file be read while another process has it open
                    // for writing.
                    using (BinaryReader reader = new BinaryReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    {
                        reader.Read(data, 0, blockSize);
                    }
                }
                catch
                {
                    MessageBox.Show("File could not be read", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return "No hash generated, file could not be read";
                }

                using (MD5 md5 = MD5.Create())
                {
                    using (var stream = new MemoryStream(data))
                    {
                        // BitConverter gives uppercase pairs joined by dashes, such as
                        // "4E-51-...". Removing the dashes and lowering the case gives the
                        // 32-digit form the table uses.
                        targetHash = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", String.Empty).ToLower();
                        return targetHash;
                    }
                }
            }
            else
            {
                MessageBox.Show("File not found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return "No hash generated, file not found";
            }
        }

        /// <summary>
        /// Finds the Game whose Hash equals the digest, ignoring case. For most digests the first
        /// such row in table order wins. For eight listed digests several rows share the hash, and
        /// the row is chosen by locale, notes or gameVer, which are worked out first. If some rows
        /// carry the digest but none fits, it returns an empty Game silently. If no row has the
        /// digest at all, it records the file for submission. It needs games to have been built by
        /// GetGameStructs.
        /// </summary>
        public static Game MatchHash(string hash)
        {
            string locale = String.Empty;

            var versionFile = gamePath + "\\VERSION";
            if(File.Exists(versionFile))
            {
                var versionFileContents = File.ReadAllText(versionFile);
                if(!string.IsNullOrEmpty(versionFileContents))
                { 
                    // The checks run in order and each can overwrite the last. A VERSION file
                    // mentioning both "english" and "german" therefore ends as German, and Spanish
                    // wins over all the others.
                    if (versionFileContents.ToLower().Contains("english"))
                    {
                        locale = "English";
                    }
                    if (versionFileContents.ToLower().Contains("french"))
                    {
                        locale = "French";
                    }
                    if (versionFileContents.ToLower().Contains("german"))
                    {
                        locale = "German";
                    }
                    if (versionFileContents.ToLower().Contains("spanish"))
                    {
                        locale = "Spanish";
                    }
                }
            }

            var readMe = GetFiles.GetREADME(gamePath);
            // The readme is consulted only when VERSION gave no language.
            if (string.IsNullOrEmpty(locale) && File.Exists(readMe))
            { 
                // A readme that cannot be read counts as an empty one.
                byte[] bytes = new byte[0];
                try
                {
                    bytes = File.ReadAllBytes(readMe);
                }
                catch { }

                // Encoding.Default decodes the bytes with the system's default code page.
                var str = System.Text.Encoding.Default.GetString(bytes);

                // Removes every character except ASCII letters, digits, spaces and hyphens,
                // including line breaks. For example, "Herzlich willkommen!" becomes "Herzlich
                // willkommen".
                Regex r = new Regex("[^a-zA-Z0-9 -]");
                str = r.Replace(str, "");

                if (!string.IsNullOrEmpty(str))
                {
                    // Later matches overwrite earlier ones: a readme with both "welcome" and
                    // "merci" ends French. "bienvenid" matches both "bienvenido" and "bienvenida".
                    if (str.ToLower().Contains("welcome"))
                    {
                        locale = "English";
                    }
                    if (str.ToLower().Contains("bienvenue") || str.ToLower().Contains("merci"))
                    {
                        locale = "French";
                    }
                    if (str.ToLower().Contains("herzlich") || str.ToLower().Contains("danke"))
                    {
                        locale = "German";
                    }
                    if (str.ToLower().Contains("bienvenid"))
                    {
                        locale = "Spanish";
                    }
                }
            }
            // Runs after the readme check, so for this digest the marker file overrides any
            // language found earlier.
            if(hash.ToLower() == "4e511f47d9893fa529d6621a93fa0030" && File.Exists(gamePath + "\\LB1_heb_uninstaller.exe"))
            {
                locale = "Hebrew";
            }
            // For this digest, the "language" line of RESOURCE.CFG decides. The part after "= " is
            // compared: for example, "language = 49" gives "49", which means German, and "1" or an
            // empty value means English. Any other value keeps the locale found earlier.
            if (hash.ToLower() == "3b6dfbcda210bbc3f23fd1927113bf98")
            {
                var filePath = gamePath + "\\RESOURCE.CFG";
                var lanString = string.Empty;
                if (File.Exists(filePath))
                {
                    using (FileStream fs = File.OpenRead(filePath))
                    {
                        // use StreamReader constructor that automatically detects encoding
                        using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.UTF8, true, 128))
                        {
                            String line;
                            while ((line = sr.ReadLine()) != null)
                            {
                                if (line.Contains("language"))
                                {
                                    lanString = line.Split(new[] { "= " }, StringSplitOptions.None)[1];
                                    if (lanString == "1" || lanString == String.Empty)
                                    {
                                        locale = "English";
                                    }
                                    lanString = line.Split(new[] { "= " }, StringSplitOptions.None)[1];
                                    if (lanString == "49")
                                    {
                                        locale = "German";
                                    }
                                    lanString = line.Split(new[] { "= " }, StringSplitOptions.None)[1];
                                    if (lanString == "33")
                                    {
                                        locale = "French";
                                    }
                                    lanString = line.Split(new[] { "= " }, StringSplitOptions.None)[1];
                                    if (lanString == "34")
                                    {
                                        locale = "Spanish";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The marker file selects which of two notes values to use for this digest. For other
            // digests notes is not written here, so the value from an earlier call stays.
            if(hash.ToLower() == "eae93e1b1d1ccc58b4691c371281c95d" && File.Exists(gamePath + "\\gog.ico"))
            {
                notes = "GOG release";
            }
            else if(hash.ToLower() == "eae93e1b1d1ccc58b4691c371281c95d")
            {
                notes = "Version used in GOG release";
            }
            // Only this digest needs the game's own version string. GetGameVer supplies it, and it
            // is trimmed before the comparison further down.
            if (hash.ToLower() == "47abc502c0b541b582db28f38dbc6a56")
            {
                GetGameVer.GetGameVersion();
                gameVer = GetGameVer.gameVERSION;
                if(!string.IsNullOrEmpty(gameVer))
                { 
                    gameVer = gameVer.Trim();
                }
            }
            // Counts rows whose hash matched but were not returned. Zero after the loop means no
            // row has this digest.
            var hashCount = 0;

            // An empty digest skips the search and is then reported as unknown.
            if (!string.IsNullOrEmpty(hash))
            {
                foreach (var game in games)
                {
                    if (game.Hash.ToLower().Equals(hash.ToLower()))
                    {
                        // English is used when the locale is English or none of the four known
                        // languages, including empty. Otherwise the row whose Localization equals
                        // the locale is used. With locale French and rows English then French, the
                        // English row is passed over (hashCount becomes 1) and the French row is
                        // returned.
                        if(hash.ToLower() == "a32674e7fbf7b213b4a066c8037f16b6")
                        { 
                            if(locale == "English" || (locale != "English" && locale != "French" && locale != "German" && locale != "Spanish"))
                            {
                                if(game.Localization == "English")
                                { 
                                    return game;
                                }
                            }
                            if(locale == "French" && game.Localization == "French")
                            {
                                return game;
                            }
                            if(locale == "German" && game.Localization == "German")
                            {
                                return game;
                            }
                            if(locale == "Spanish" && game.Localization == "Spanish")
                            {
                                return game;
                            }
                        }
                        // Same language rule as the digest above.
                        if (hash.ToLower() == "a362063318eebe7d6423b1d9dc6213e1")
                        {
                            if (locale == "English" || (locale != "English" && locale != "French" && locale != "German" && locale != "Spanish"))
                            {
                                if (game.Localization == "English")
                                {
                                    return game;
                                }
                            }
                            if (locale == "French" && game.Localization == "French")
                            {
                                return game;
                            }
                            if (locale == "German" && game.Localization == "German")
                            {
                                return game;
                            }
                            if (locale == "Spanish" && game.Localization == "Spanish")
                            {
                                return game;
                            }
                        }
                        // Same language rule as the digest above.
                        if (hash.ToLower() == "838b9ff132bd6962026fee832e8a7ddb")
                        {
                            if (locale == "English" || (locale != "English" && locale != "French" && locale != "German" && locale != "Spanish"))
                            {
                                if (game.Localization == "English")
                                {
                                    return game;
                                }
                            }
                            if (locale == "French" && game.Localization == "French")
                            {
                                return game;
                            }
                            if (locale == "German" && game.Localization == "German")
                            {
                                return game;
                            }
                            if (locale == "Spanish" && game.Localization == "Spanish")
                            {
                                return game;
                            }
                        }
                        // Here Hebrew also blocks the English fallback, and only English or Hebrew
                        // rows can be returned. A French locale, for example, returns no row for
                        // this digest.
                        if (hash.ToLower() == "4e511f47d9893fa529d6621a93fa0030")
                        {
                            if (locale == "English" || (locale != "English" && locale != "French" && locale != "German" && locale != "Spanish" && locale != "Hebrew"))
                            {
                                if (game.Localization == "English")
                                {
                                    return game;
                                }
                            }
                            if (locale == "Hebrew" && game.Localization == "Hebrew")
                            {
                                return game;
                            }
                        }
                        // No fallback here: the locale must equal the row's Localization exactly.
                        // An empty locale returns no row for this digest.
                        if (hash.ToLower() == "3b6dfbcda210bbc3f23fd1927113bf98")
                        {
                            if (locale == "English" && game.Localization == "English")
                            {
                                return game;
                            }
                            if (locale == "German" && game.Localization == "German")
                            {
                                return game;
                            }
                            if (locale == "French" && game.Localization == "French")
                            {
                                return game;
                            }
                            if (locale == "Spanish" && game.Localization == "Spanish")
                            {
                                return game;
                            }
                        }
                        // The row whose Notes equals the notes value set earlier is returned.
                        if (hash.ToLower() == "eae93e1b1d1ccc58b4691c371281c95d")
                        {
                            if(notes == "GOG release" && game.Notes == "GOG release")
                            {
                                return game;
                            }
                            if (notes == "Version used in GOG release" && game.Notes == "Version used in GOG release")
                            {
                                return game;
                            }
                        }
                        if (hash.ToLower() == "47abc502c0b541b582db28f38dbc6a56")
                        {
                            // Plain string equality, so an empty gameVer matches only a row whose
                            // GameVer is also empty.
                            if (gameVer == game.GameVer)
                            {
                                return game;
                            }
                        }
                        if (hash.ToLower() == "66317c12ac6e818d1f7c17e83c1d9819")
                        { 
                            if (locale == "English" || (locale != "English" && locale != "French" && locale != "German" && locale != "Spanish"))
                            {
                                if (game.Localization == "English")
                                {
                                    return game;
                                }
                            }
                            if (locale == "French" && game.Localization == "French")
                            {
                                return game;
                            }
                            if (locale == "German" && game.Localization == "German")
                            {
                                return game;
                            }
                            if (locale == "Spanish" && game.Localization == "Spanish")
                            {
                                return game;
                            }
                        }
                        // Any digest outside the eight special cases returns the first row that
                        // carries it.
                        if(hash.ToLower() != "a32674e7fbf7b213b4a066c8037f16b6" && hash.ToLower() != "a362063318eebe7d6423b1d9dc6213e1" && hash.ToLower() != "838b9ff132bd6962026fee832e8a7ddb" && hash.ToLower() != "66317c12ac6e818d1f7c17e83c1d9819" && hash.ToLower() != "4e511f47d9893fa529d6621a93fa0030" && hash.ToLower() != "3b6dfbcda210bbc3f23fd1927113bf98" && hash.ToLower() != "eae93e1b1d1ccc58b4691c371281c95d" && hash.ToLower() != "47abc502c0b541b582db28f38dbc6a56")
                        {
                            return game;
                        }
                        // Reached only for rows of the eight special digests that did not fit the
                        // chosen locale, notes or version.
                        hashCount++;
                    }
                }
            }

            // No row carries this digest, so it is stored as missing data and the submit button is
            // enabled.
            if (hashCount == 0)
            {
                checkedFile = Path.GetFileName(checkedFile);
                fileHash = hash;
                try
                { 
                    // Puts the file name and digest on two lines, for example "resource.map" then
                    // the 32 hex digits. A clipboard failure is ignored so the report still goes
                    // ahead.
                    Clipboard.SetText(checkedFile.ToLower() + "\x0D\x0A" + fileHash.ToLower());
                }
                catch { }
                MainFrm.currTarget = checkedFile.ToLower();
                MainFrm.currHash = fileHash.ToLower();
                MainFrm.missingData = missingData = true;
                // The open main form is found by its Name in Application.OpenForms.
                var mainFrm = (MainFrm)Application.OpenForms["MainFrm"];
                mainFrm.EnableSubmissionBtn();
            }

            return new Game();
        }

        /// <summary>
        /// Checks AGI, then SCI, then LSCI, and stops at the first hit. isOther is set only when
        /// none of them matched. The flags of an earlier folder are cleared first. Every exception
        /// from these checks is caught here, so engine detection does not throw to the caller.
        /// </summary>
        public static void GetEngine()
        {
            isAGI = isSCI = isLSCI = isOther = false;
            hasDOSInt = hasWinInt = isDOS = isWin = false;
            try
            {
                IsAGI();
                if(isAGI)
                {
                    return;
                }
                IsSCI();
                if (isSCI)
                {
                    return;
                }
                IsLSCI();
                if(isLSCI)
                {
                    return;
                }
                if(!isAGI && !isSCI && !isLSCI)
                {
                    isOther = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets isAGI when any file has one of the listed names or the extension .OVL or .ADF, and
        /// stops at the first hit. Names are compared whole, so "LOGDIR" matches only a file with
        /// no extension, while "WORDS.TOK" matches with its extension.
        /// </summary>
        private static void IsAGI()
        {
            if (System.IO.Directory.Exists(gamePath))
            { 
                var files = System.IO.Directory.GetFiles(gamePath, "*.*");
                foreach (var item in files)
                {
                    var fileName = Path.GetFileName(item).ToUpper();
                    var extension = Path.GetExtension(item).ToUpper();
                    if (fileName.ToUpper() == "AGIFONT" || fileName.ToUpper() == "LOGDIR" || fileName.ToUpper() == "OBJECT" || fileName.ToUpper() == "PICDIR" || fileName.ToUpper() == "SNDDIR" || fileName.ToUpper() == "SNDDIR" || fileName.ToUpper() == "VIEWDIR" || fileName.ToUpper() == "WORDS.TOK" || extension.ToUpper() == ".OVL" || extension.ToUpper() == ".ADF")
                    {
                        isAGI = true;
                        engine = "AGI";
                        return;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// If any of the four files checked next exists, this returns at once and leaves isSCI
        /// false, so GetEngine goes on to IsLSCI.
        /// </summary>
        private static void IsSCI()
        {
            if (System.IO.Directory.Exists(gamePath))
            {
                if (File.Exists(gamePath + "\\LSCIV.EXE") || File.Exists(gamePath + "\\LSCITV.EXE") || File.Exists(gamePath + "\\login.lst") || File.Exists(gamePath + "\\SierraNW.dll"))
                {
                    return;
                }
                // Every .EXE is checked and the loop does not stop on a hit. A folder holding both
                // a DOS and a Windows interpreter therefore gets both sets of flags.
                var files = System.IO.Directory.GetFiles(gamePath, "*.EXE");
                foreach (var item in files)
                {
                    var fileName = Path.GetFileName(item).ToUpper();
                    if (fileName == "SCI.EXE" || fileName == "SCIV.EXE" || fileName == "SCIV256.EXE" || fileName == "SCIDUV.EXE" || fileName == "SCIDHUV.EXE" || fileName == "SIERRA.EXE" || fileName == "SIERRADZ.EXE" || fileName == "SIERRAH.EXE" || fileName == "SIER.EXE" || fileName == "GAME.EXE" || fileName == "ROBIN.EXE")
                    {
                        isSCI = true;
                        engine = "SCI";
                        isDOS = true;
                        hasDOSInt = true;
                    }
                    if (fileName == "SCIW.EXE" || fileName == "SCIWH.EXE" || fileName == "SCIWV.EXE" || fileName == "SCIW_V.EXE" || fileName == "SIERRAW.EXE" || fileName == "SIERRAWH.EXE" || fileName == "SIERW.EXE" || fileName == "SIERW5.EXE" || fileName == "SCIJONES.EXE" || fileName == "GOOSE.EXE" || fileName == "SCIGOOSE.EXE" || fileName == "SCIKQ5.EXE" || fileName == "SQ6W.EXE")
                    {
                        winTerp = item;
                        isSCI = true;
                        engine = "SCI";
                        isWin = true;
                        hasWinInt = true;
                    }
                }
            }

            // The data-file fallbacks below set isSCI and engine but no DOS or Windows flag. They
            // run even when the folder does not exist, in which case File.Exists finds nothing.
            if (!isSCI)
            {
                if (File.Exists(gamePath + "\\DATA1"))
                {
                    isSCI = true;
                    engine = "SCI";
                }
            }

            if (!isSCI)
            {
                if (File.Exists(gamePath + "\\RESOURCE.MAP") || File.Exists(gamePath + "\\RESMAP.000"))
                {
                    isSCI = true;
                    engine = "SCI";
                }
            }
        }

        /// <summary>
        /// Sets isLSCI and engine when one of the four marker files exists. GetEngine calls it only
        /// after the AGI and SCI checks have failed.
        /// </summary>
        private static void IsLSCI()
        {
            if (System.IO.Directory.Exists(gamePath))
            {
                var files = System.IO.Directory.GetFiles(gamePath, "*.*");
                foreach (var item in files)
                {
                    if (!(isLSCI) && File.Exists(gamePath + "\\LSCIV.EXE") || File.Exists(gamePath + "\\LSCITV.EXE") || File.Exists(gamePath + "\\login.lst") || File.Exists(gamePath + "\\SierraNW.dll"))
                    {
                        isLSCI = true;
                        engine = "LSCI";
                    }
                } 
            }
        }
                
        private static void IsOtherGame()
        {

        }
    }
}
