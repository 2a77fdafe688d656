/*
 * Finds the interpreter executables in a game folder, reads a dotted version string out of each
 * one, and scrapes the configuration options it accepts. GetInterpEXE looks for known DOS and
 * Windows file names and hands each to DecompressInterp, which calls GetLSCIVersion and, when that
 * fails, runs an unpacker and reads the unpacked copy. GetLSCIVersion leaves the executable's text
 * in the static str field, which GetInterpEXE passes to GetConfigTokens to build flagList. The
 * shared lsciInterpVersion field carries each result back to the caller, and GetMatchedGames
 * compares it with the GameDefs table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;

namespace SierraVersionTool
{
    /// <summary>
    /// All state is static, so every method reads and writes the same fields and each call sees the
    /// results left by earlier ones.
    /// </summary>
    class GetLSCIGame
    {
        #region LSCI Globals -----------------------------------------------

        /// <summary>
        /// Thrown by GetLSCIVersion for an unreadable file, a file without the MZ header, or no
        /// version match; DecompressInterp catches it and uses its Message as the version text.
        /// </summary>
        [Serializable]
        public class ResourceException : Exception
        {
            #region Constructors

            public ResourceException() { }

            public ResourceException(string message) : base(message) { }

            /// <summary>
            /// Used when format arguments are given, e.g. ("Could not open {0}", path) gives "Could
            /// not open " followed by the path.
            /// </summary>
            public ResourceException(string format, params object[] args)
                : base(string.Format(format, args)) { }

            public ResourceException(string message, Exception innerException)
                : base(message, innerException) { }

            public ResourceException(string format, Exception innerException, params object[] args)
                : base(string.Format(format, args), innerException) { }

            /// <summary>
            /// Serialization constructor that goes with the Serializable attribute; the base
            /// Exception restores the saved state.
            /// </summary>
            protected ResourceException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }

            #endregion
        }

        /// <summary>
        /// CodeBase is a file URI, so AbsolutePath gives a path in which characters such as spaces
        /// are escaped, e.g. as %20.
        /// </summary>
        private static string appEXE = new Uri(Assembly.GetExecutingAssembly().CodeBase).AbsolutePath;
        /// <summary>
        /// Unescaped so that a folder name with spaces gives a usable path for the unpacker
        /// fallback in DecompressInterp.
        /// </summary>
        private static string appPath = Uri.UnescapeDataString(Path.GetDirectoryName(appEXE));
        /// <summary>
        /// Path of the last unpacked copy written by DecompressInterp; it is kept after the call
        /// and used by the cleanup delete.
        /// </summary>
        public static string decompPath = string.Empty;
        /// <summary>
        /// Compared with the version text in DecompressInterp to decide whether to unpack; each
        /// exception caught there overwrites it with that exception's message.
        /// </summary>
        private static string decompMssg = "LSCI Version Detection failed, It is packed and must be unpacked before it can be read.";
        private static string cantOpenEXE = "Could not open ";
        private static string exeInvalid = " is not a valid executable";
        private static List<Game> lsciGames;
        private static List<string> currentFiles = new List<string>();
        public static string gamesList = string.Empty;
        private static int numFileLoops = 0;
        private static List<string> databaseTargetFiles;
        public static string title;
        public static string platform;
        public static string engine;
        public static string interpVer;
        public static string hashTarget;
        public static string targetHash;
        public static string fileHash;
        public static string checkedFile;
        public static bool missingData = false;
        private static bool noMatch = false;
        public static Game game = new Game();
        /// <summary>
        /// Copied from MainFrm once, when the class is first used; later changes to
        /// MainFrm.gamePath are not seen here unless this field is reassigned.
        /// </summary>
        public static string gamePath = MainFrm.gamePath;
        public static string hashTargetPath = null;
        public static string currTitle = String.Empty;
        public static string inLSCIDOSInterp = MainFrm.inLSCIDOSInterp;
        public static string inLSCIWinInterp = MainFrm.inLSCIWinInterp;
        public static string versionsLSCI = string.Empty;
        public static string lsciDOSInterpVersion = string.Empty;
        public static string lsciWinInterpVersion = string.Empty;
        /// <summary>
        /// Scratch result of the latest DecompressInterp call; callers copy it into the DOS or
        /// Windows field and then clear it, and GetMatchedGames strips it to digits and dots.
        /// </summary>
        public static string lsciInterpVersion = string.Empty;
        public static string lsciDOSInterp = String.Empty;
        public static string lsciWinInterp = string.Empty;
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
        /// <summary>
        /// Filled by GetConfigTokens and never cleared in this class, so lines from each
        /// interpreter scanned add up.
        /// </summary>
        public static List<string> flagList = new List<string>();
        /// <summary>
        /// Text of the last executable read by GetLSCIVersion, decoded byte by byte with the
        /// default encoding; GetInterpEXE passes it to GetConfigTokens.
        /// </summary>
        public static string str = string.Empty;
        public static string flagStr = string.Empty;

        /// <summary>
        /// Filled by GetMatchedGames, one list per category in column 0 of
        /// GameDefs.GameDefinitions; each call clears all four first.
        /// </summary>
        public static List<string> matchedOfficialGamesList = new List<string>();
        public static List<string> matchedFanGamesList = new List<string>();
        public static List<string> matchedTechDemoGamesList = new List<string>();
        public static List<string> matchedTemplateGamesList = new List<string>();
        #endregion

        // KNOWN GAMES

        #region Main KG --------------------------------

        public static List<string> GetKnownGames(string interpVer, List<Game> GameList)
        {

            // Returns the list object held by GameDefs.matchedGamesList; GetMatchedGames fills
            // this class's four matched lists as a side effect.
            List<string> gameMatches = GameDefs.matchedGamesList;

            // The literal "x.yyy.zzz" skips the search and returns the list as it is.
            if (interpVer == "x.yyy.zzz")
                return gameMatches;

            // GetMatchedGames reads the version from this static field rather than from a
            // parameter, so it is set first.
            lsciInterpVersion = interpVer;
            GetMatchedGames();

            return gameMatches;
        }

        #endregion

        #region LSCI Sciver ------------------------------

        /// <summary>
        /// Needs gamePath to be set; it runs each matching executable through DecompressInterp and
        /// publishes the DOS and Windows versions to MainFrm and SubmissionFrm at the end.
        /// </summary>
        public static void GetInterpEXE()
        {
            inLSCIDOSInterp = MainFrm.inLSCIDOSInterp;

            versionsLSCI = string.Empty;

            // Only the DOS results are reset here; lsciWinInterpVersion keeps its value from an
            // earlier call unless a Windows interpreter is found below.
            lsciDOSInterpVersion = String.Empty;

            lsciDOSInterp = String.Empty;

            // If any of these twelve files is in the game folder the method returns at once,
            // before the version fields are published, so MainFrm and SubmissionFrm keep their
            // earlier values.
            if (File.Exists(gamePath + @"\AGIDATA.OVL") || File.Exists(gamePath + @"\LOGDIR") || File.Exists(gamePath + @"\WORDS.TOK") || File.Exists(gamePath + @"\OBJECT") || File.Exists(gamePath + @"\VOL.0") || File.Exists(gamePath + @"\TITLE") || File.Exists(gamePath + @"\TITLE.PIC") || File.Exists(gamePath + @"\1.PIC") || File.Exists(gamePath + @"\BC-D1.IMG") || File.Exists(gamePath + @"\BC-D2.IMG") || File.Exists(gamePath + @"\DDP.IMG") || File.Exists(gamePath + @"\TROLL.IMG"))
            {
                return;
            }
            // The names are upper case because each found file name is upper-cased before the
            // compare.
            ArrayList intPathsDOS = new ArrayList();
            intPathsDOS.Add("TSNEXEC.EXE");
            intPathsDOS.Add("LSCITV.EXE");

            ArrayList intPathsWin = new ArrayList();
            intPathsWin.Add("SIERW.EXE");
            intPathsWin.Add("SCIW.EXE");

            if (Directory.Exists(gamePath))
            {
                // look in games directory
                string[] gameExes = Directory.GetFiles(gamePath, "*.EXE");

                string foundInt = String.Empty;

                if (gameExes != null)
                {
                    // Each DOS name is compared to every exe in the folder, in upper case, so a
                    // lower-case file name is matched too.
                    foreach (string dosExecutable in intPathsDOS)
                    {
                        foreach (var exeFile in gameExes)
                        {
                            dos = string.Empty;

                            if (Path.GetFileName(exeFile).ToUpper() == dosExecutable)
                            {
                                // When both DOS names are present they are read in list order, so
                                // the second one's path, and its version if non-empty, replace the
                                // first's.
                                getDOSInterp = true;

                                getWinInterp = false;

                                hasDOSInt = true;

                                dos = "DOS - ";

                                lsciDOSInterp = exeFile;

                                MainFrm.lsciDOSInterp = exeFile;

                                DecompressInterp(lsciDOSInterp);
                                // Only DOS interpreters feed GetConfigTokens; str holds the text
                                // of the file GetLSCIVersion last read, which is the unpacked copy
                                // when the unpacker produced one.
                                GetConfigTokens(str);


                                // An empty result, such as a cleared failure message, leaves the
                                // version from an earlier match in place.
                                if (!string.IsNullOrEmpty(lsciInterpVersion))
                                {
                                    lsciDOSInterpVersion = lsciInterpVersion;
                                }

                                // Cleared so the next DecompressInterp call starts from an empty
                                // value.
                                lsciInterpVersion = String.Empty;
                            }
                        }
                    }

                    foreach (string winExecutable in intPathsWin)
                    {
                        foreach (var exeFile in gameExes)
                        {
                            if (Path.GetFileName(exeFile).ToUpper() == winExecutable)
                            {
                                getDOSInterp = false;

                                getWinInterp = true;

                                hasWinInt = true;

                                lsciWinInterp = exeFile;

                                MainFrm.lsciWinInterp = exeFile;

                                // Windows interpreters are versioned the same way, but their text
                                // is not scanned for configuration options.
                                DecompressInterp(lsciWinInterp);

                                if (!string.IsNullOrEmpty(lsciInterpVersion))
                                {
                                    lsciWinInterpVersion = lsciInterpVersion;
                                }

                                lsciInterpVersion = String.Empty;
                            }
                        }
                    }
                }
            }

            // These run whether or not an interpreter was found, so a folder with none publishes
            // an empty DOS version and whatever Windows version was left from earlier.
            MainFrm.lsciDOSInterpVersion = lsciDOSInterpVersion;
            MainFrm.lsciWinInterpVersion = lsciWinInterpVersion;

            SubmissionFrm.interpVer = lsciDOSInterpVersion;
            SubmissionFrm.winInterpVer = lsciWinInterpVersion;
        }

        /// <summary>
        /// Lets the user pick an interpreter by hand and sends its version to the submission form.
        /// A form named SubmissionFrm must be open, because its text box is written directly.
        /// </summary>
        public static void BrowseInterpEXE()
        {
            OpenFileDialog openEXE = new OpenFileDialog
            {
                InitialDirectory = gamePath,
                CheckFileExists = true,
                CheckPathExists = true,
                DefaultExt = "EXE",
                DereferenceLinks = true,
                Filter = "EXE files (*.EXE)|*.EXE|All files|*.*",
                Multiselect = true,
                RestoreDirectory = true,
                ShowHelp = true,
                ShowReadOnly = false,
                Title = "Select a file",
                ValidateNames = true,
            };

            // On cancel FileName is empty, so DecompressInterp returns at its File.Exists check
            // and lsciInterpVersion keeps its current value; with Multiselect on, FileName holds
            // only the first selected file.
            openEXE.ShowDialog();

            DecompressInterp(openEXE.FileName);

            // The version just read goes to the submission form and is then cleared; the main form
            // keeps the values already in lsciDOSInterpVersion and lsciWinInterpVersion.
            SubmissionFrm submit = (SubmissionFrm)Application.OpenForms["SubmissionFrm"];
            submit.interpVerTxtBox.Text = lsciInterpVersion;
            SubmissionFrm.interpVer = lsciInterpVersion;
            lsciInterpVersion = string.Empty;

            MainFrm.lsciDOSInterpVersion = lsciDOSInterpVersion;
            MainFrm.lsciWinInterpVersion = lsciWinInterpVersion;
        }

        /// <summary>
        /// Puts the version of interp into lsciInterpVersion, unpacking the file into the temp
        /// folder first when a direct read fails. A missing file returns at once and leaves
        /// lsciInterpVersion unchanged.
        /// </summary>
        public static void DecompressInterp(string interp)
        {
            string interpName = Path.GetFileName(interp);

            if (!System.IO.File.Exists(interp))
                return;

            try
            {
                lsciInterpVersion = GetLSCIVersion(interp);
            }
            catch (Exception e)
            {
                lsciInterpVersion = e.Message;
                decompMssg = e.Message;
            }

            cantOpenEXE = cantOpenEXE + interp;

            exeInvalid = interp + exeInvalid;

            string tempPath = Path.GetTempPath();

            // The unpacker is extracted to the temp folder at start; a copy beside the tool, as the
            // message below asks for, serves when that one is gone.
            string execUnlzPath = tempPath + @"unlzexe.exe";
            if (!File.Exists(execUnlzPath))
            {
                execUnlzPath = appPath + @"\unlzexe.exe";
            }

            // True after any exception above, because the catch copied its message into
            // decompMssg, so an unreadable or non-MZ file also leads to an unpack attempt; a
            // successful read gives a version string that never equals it.
            if (lsciInterpVersion == decompMssg)
            {
                if (!File.Exists(execUnlzPath))
                {
                    MessageBox.Show("Unable to decompress " + interpName + ". The decompressor \"unlzexe.exe\" \nnot found. Be sure that this file is in this tool's folder.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Process proc = new Process();
                // Path.GetTempPath ends with a separator, so e.g. TSNEXEC.EXE gives TSNEXECNEW.EXE
                // directly inside the temp folder.
                decompPath = tempPath + Path.GetFileNameWithoutExtension(interp) + "NEW.EXE";
                try
                {
                    proc.StartInfo.FileName = execUnlzPath;
                    // Both paths are quoted so that folders with spaces reach the unpacker as
                    // single arguments: the packed file first, then the output path.
                    proc.StartInfo.Arguments = "\"" + interp + "\" \"" + decompPath + "\"";
                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.RedirectStandardError = true;

                    proc.StartInfo.CreateNoWindow = true;
                    proc.Start();
                    // Blocks until the unpacker exits, so the output file is complete before it is
                    // read.
                    proc.WaitForExit();
                    try
                    {
                        // If the unpacker wrote nothing, ReadAllBytes fails and the "Could not
                        // open" message becomes the version text.
                        lsciInterpVersion = GetLSCIVersion(decompPath);
                    }
                    catch (Exception e)
                    {
                        lsciInterpVersion = e.Message;
                    }
                }
                catch (Win32Exception)
                {
                }
            }

            // A failure message read as the version is cleared before the caller stores it, so it
            // is not shown or submitted; the case here differs from decompMssg's "Detection".
            if (lsciInterpVersion == "LSCI Version detection failed, It is packed and must be unpacked before it can be read.")
                lsciInterpVersion = String.Empty;

            if (lsciWinInterpVersion == "LSCI Version detection failed, It is packed and must be unpacked before it can be read.")
                lsciWinInterpVersion = String.Empty;

            // remove temp exes
            if (File.Exists(decompPath) && File.Exists(decompPath))
            {
                try
                {
                    // decompPath is static and is not reset, so a later call that does not unpack
                    // deletes the file from the last unpack if it still exists; delete errors are
                    // ignored.
                    File.Delete(decompPath);
                }
                catch
                {
                    // ignore
                }
            }
        }

        //This method opens an EXE and looks for the LSCI version string in it.
        public static string GetLSCIVersion(string inputEXE)
        {
            byte[] exeBytes = null;
            try
            {
                // Any read error, such as a missing or locked file, becomes a ResourceException
                // that names the file.
                exeBytes = System.IO.File.ReadAllBytes(inputEXE);
            }
            catch
            {
                throw new ResourceException("Could not open {0}", inputEXE);
            }

            //Check to see if it's actually an EXE file (A better check might be the PE header, but this works most of the time)
            if (exeBytes[0] != 0x4D || exeBytes[1] != 0x5A)
                throw new ResourceException("{0} is not a valid executable", inputEXE);

            // Matches one character, a dot, three characters, a dot and three more from a class
            // that also holds '|'; the first match in the file wins, e.g. bytes containing
            // "1.000.510" return "1.000.510".
            Regex versionRegex = new Regex(@"([a-z|A-Z|0-9]\.[a-z|A-Z|0-9]{3}\.[a-z|A-Z|0-9]{3})");

            // str and flagStr are set before the match is tried, so they hold this file's text
            // even when the method then throws.
            str = Encoding.Default.GetString(exeBytes);
            flagStr = Encoding.Default.GetString(exeBytes);
            Match versionMatch = versionRegex.Match(str);
            if (versionMatch.Success)
                return versionMatch.Groups[1].Value;
            else
                throw new ResourceException("LSCI Version detection failed, It is packed and must be unpacked before it can be read.");
        }

        //This method gets the platform from the original inputted file.
        public static string Platform(string directory)
        {
            // Returns whatever the static platform field holds at the time.
            return platform;
        }

        #endregion

        #region Configs Tokens ------------------------------

        /// <summary>
        /// Cuts the block of NUL-separated strings that lists configuration options out of the
        /// executable text, pairs each option name with its description, and appends one formatted
        /// line per option to flagList. Returns null unless MainFrm.isLSCI is set and MainFrm.isAGI
        /// is not, and also when none of the five patterns match.
        /// </summary>
        public static List<string> GetConfigTokens(string inputStr)
        {
            if (MainFrm.isAGI)
            {
                return null;
            }
            if (MainFrm.isLSCI)
            {
                List<Configs> configsList = new List<Configs>();
                Match mSize = null;
                string tmpBuf = null;
                bool invertconfig = false;
                // tmpBuf starts null, so the first pattern is always tried; each later pattern
                // runs only while no earlier one has matched.
                if (tmpBuf == null)
                {
                    // Singleline lets the dot cross line breaks in the binary text, and the greedy
                    // (.*) runs to the last end marker after the start marker.
                    Regex regexConfig = new Regex(@"(?<=\x20\x09\x3D\x3B\x2C\x00)(.*)(?=Out of configuration storage)", RegexOptions.Singleline);
                    mSize = regexConfig.Match(inputStr);
                    if (mSize.Success)
                    {
                        string tmp = mSize.Groups[1].Value;
                        if (tmp.Contains("Install program"))
                        {
                            // 15 is the length of "Install program", so only the text after it is
                            // kept.
                            tmpBuf = tmp.Substring(tmp.IndexOf("Install program") + 15);
                        }
                        else
                        {
                            tmpBuf = tmp;
                        }
                    }
                }

                if (tmpBuf == null)
                {
                    Regex regexConfig = new Regex(@"(?<=view\x00vocab\x00)(.*)(?=Config file name can not exceed)", RegexOptions.Singleline);
                    mSize = regexConfig.Match(inputStr);
                    if (mSize.Success)
                    {
                        tmpBuf = mSize.Groups[1].Value;
                    }
                }

                if (tmpBuf == null)
                {
                    Regex regexConfig = new Regex(@"(?<=\x20\x09\x3D\x3B\x2C\x00)(.*)(?=.{13}\x25\x63\x25\x34\x75\x4B)", RegexOptions.Singleline);
                    mSize = regexConfig.Match(inputStr);
                    if (mSize.Success)
                    {
                        tmpBuf = mSize.Groups[1].Value;
                    }
                }

                if (tmpBuf == null)
                {
                    Regex regexConfig = new Regex(@"(?<=sierra\.ini not found)(.*)(?=Display\x00Small Window)", RegexOptions.Singleline);
                    mSize = regexConfig.Match(inputStr);
                    if (mSize.Success)
                    {
                        tmpBuf = mSize.Groups[1].Value;
                    }
                }

                if (tmpBuf == null)
                {
                    // INVERT HERE
                    Regex regexConfig = new Regex(@"(?<=\(Game specific\))(.*)(?=Can't find config)", RegexOptions.Singleline);
                    mSize = regexConfig.Match(inputStr);
                    if (mSize.Success)
                    {
                        tmpBuf = mSize.Groups[1].Value;
                        // In this layout an option name comes before its description, the reverse
                        // of the other four; the pairing loop below reads the neighbouring entry
                        // in the other direction.
                        invertconfig = true;
                    }
                }

                if (tmpBuf != null)
                {
                    // Splitting on NUL gives one entry per string; the empty entries left by runs
                    // of NULs are dropped later by the length filter.
                    string[] tokens = System.Text.RegularExpressions.Regex.Split(tmpBuf, @"\x00");
                    List<string> tempConfigFlags = new List<string>();
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        tokens[i] = System.Text.RegularExpressions.Regex.Replace(tokens[i], "^[\x00]+", "");
                        tokens[i] = System.Text.RegularExpressions.Regex.Replace(tokens[i], "[\x00]+$", "");
                        if (!tokens[i].Contains(" ") && !tokens[i].Contains("(") && !tokens[i].Contains(")"))
                        {
                            // A plain name loses its first character plus a following
                            // non-alphanumeric one, e.g. "7:videoDrv" becomes "videoDrv";
                            // descriptions are left alone.
                            tokens[i] = System.Text.RegularExpressions.Regex.Replace(tokens[i], "^.[^a-zA-Z0-9]", "");
                        }
                        // ---- DETERMINE PATTERNS

                        if ((i + 1) < tokens.Length)
                        {
                            // When this entry and the next are both descriptions, i jumps to the
                            // next plain name, so the run of descriptions before it is not kept;
                            // with no plain name left, i stays put.
                            if (tokens[i].Contains(" ") || tokens[i].Contains("(") || tokens[i].Contains(")"))
                            {
                                if (tokens[i + 1].Contains(" ") || tokens[i + 1].Contains("(") || tokens[i + 1].Contains(")"))
                                {
                                    for (int k = i; k < tokens.Length; k++)
                                    {
                                        if (!tokens[k].Contains(" ") && !tokens[k].Contains("(") && !tokens[k].Contains(")"))
                                        {
                                            i = k;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // Kept are entries longer than one character that are not resource.cfg, do
                        // not mention Error: or sierra.ini, are not exactly two spaces and contain
                        // no run of three spaces.
                        if (tokens[i] != "resource.cfg" &&
                            !tokens[i].Contains("Error:") &&
                            !tokens[i].Contains("sierra.ini") &&
                            !tokens[i].Equals("  ") &&
                            !tokens[i].Contains("   ") &&
                            tokens[i].Length > 1
                            )
                        {
                            tempConfigFlags.Add(tokens[i]);
                        }
                    }

                    for (int i = 0; i < tempConfigFlags.Count; i++)
                    {
                        if (tempConfigFlags[i].Length == 0)
                            continue;
                        // Replace changes every occurrence, not just the ending tested, and the
                        // checks run in order, so one entry can be changed more than once; e.g.
                        // "audiodma" ends with "dma" and becomes "audioDMA".
                        if (tempConfigFlags[i].EndsWith("drv"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("drv", "Drv");
                        if (tempConfigFlags[i].EndsWith("dir"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("dir", "Dir");
                        if (tempConfigFlags[i].EndsWith("audio"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("audio", "Audio");
                        if (tempConfigFlags[i].EndsWith("dma"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("dma", "DMA");
                        if (tempConfigFlags[i].EndsWith("irq"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("irq", "IRQ");
                        if (tempConfigFlags[i].EndsWith("hunk"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("hunk", "Hunk");
                        if (tempConfigFlags[i].EndsWith("port"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("port", "Port");
                        if (tempConfigFlags[i].EndsWith("disk"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("disk", "Disk");
                        if (tempConfigFlags[i].EndsWith("size"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("size", "Size");
                        if (tempConfigFlags[i].EndsWith("map"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("map", "MAP");
                        if (tempConfigFlags[i].EndsWith("aud"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("aud", "AUD");
                        if (tempConfigFlags[i].EndsWith("sfx"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("sfx", "SFX");
                        if (tempConfigFlags[i].StartsWith("cpu"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("cpu", "CPU");
                        if (tempConfigFlags[i].EndsWith("cpu"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("cpu", "CPU");
                        if (tempConfigFlags[i].EndsWith("memory"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("memory", "Memory");
                        if (tempConfigFlags[i].StartsWith("dac"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("dac", "DAC");
                        // cd and cdrom are changed only on an exact match, so longer names that
                        // merely contain them keep their case.
                        if (tempConfigFlags[i] == "cd")
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("cd", "CD");
                        if (tempConfigFlags[i] == "cdrom")
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("cdrom", "CDROM");
                        if (tempConfigFlags[i].EndsWith("rgb"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("rgb", "Rgb");
                        if (tempConfigFlags[i].Contains("buffsize"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("buffsize", "BuffSize");
                        if (tempConfigFlags[i].EndsWith("speed"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("speed", "Speed");
                        if (tempConfigFlags[i].EndsWith("dos"))
                            tempConfigFlags[i] = tempConfigFlags[i].Replace("dos", "DOS");
                        // An entry with a space or parenthesis is a description: it is joined to
                        // the name after it, or to the name before it in the inverted layout.
                        if (tempConfigFlags[i].Contains(" ") || tempConfigFlags[i].Contains("(") || tempConfigFlags[i].Contains(")"))
                        {
                            if (invertconfig)
                            {
                                // A description at index 0 has no name before it and is not added.
                                if (i >= 1)
                                    configsList.Add(new Configs { option = tempConfigFlags[i - 1], notes = tempConfigFlags[i] });
                            }
                            else
                            {
                                // A description that is the last entry has no name after it and is
                                // not added.
                                if (i + 1 < tempConfigFlags.Count)
                                    configsList.Add(new Configs { option = tempConfigFlags[i + 1], notes = tempConfigFlags[i] });
                            }
                            // In the normal layout this skips the name just paired, so it is not
                            // added a second time without notes.
                            i++;
                        }
                        else if (invertconfig == false)
                        {
                            // A plain name with no description next to it is listed with empty
                            // notes.
                            configsList.Add(new Configs { option = tempConfigFlags[i], notes = "" });
                        }
                        else if (i >= 1)
                        {
                            // In the inverted layout a plain entry records the entry before it,
                            // with empty notes.
                            configsList.Add(new Configs { option = tempConfigFlags[i - 1], notes = "" });
                        }
                    }

                    // String.Compare is culture-sensitive and orders null before any string.
                    configsList.Sort(delegate (Configs a, Configs b) {
                        return String.Compare(a.option, b.option);

                    });

                    foreach (Configs val in configsList)
                    {
                        if (!string.IsNullOrEmpty(val.option))
                        {
                            // The tabs appended here are removed again by the Trim below, so
                            // option ends up trimmed of surrounding whitespace whatever its
                            // length.
                            if (val.option.Length < 10)
                            {
                                val.option = val.option + "\t\t";
                            }
                            else
                            {
                                val.option = val.option + "\t";
                            }

                            val.option = val.option.Trim();
                        }

                        if (!string.IsNullOrEmpty(val.notes))
                            val.notes = val.notes.Trim();

                        // The result always holds the two tabs, so the empty check below always
                        // passes; each line is option, two tabs, then notes.
                        string flagResult = val.option + "\t\t" + val.notes;
                        if (!string.IsNullOrEmpty(flagResult))
                        {
                            // Commas end up followed by one space: "a,b" becomes "a, b", and "a,
                            // b" becomes "a,  b" and then "a, b"; "x(y)" becomes "x (y)".
                            flagResult = flagResult.Replace("...", string.Empty);
                            flagResult = flagResult.Replace("\u0004", string.Empty);
                            flagResult = flagResult.Replace("(", " (");
                            flagResult = flagResult.Replace(",", ", ");
                            flagResult = flagResult.Replace(",  ", ", ");

                            flagList.Add(flagResult);
                        }
                    }

                    // Returns the shared flagList itself, which also holds the lines from every
                    // earlier call.
                    return flagList;
                }
            }
            return null;
        }
        #endregion
        // MACTHING GAMES START HERE 

        #region GET KNOWN GAMES ---------------------------

        public static void GetMatchedGames()
        {
            // Each search starts from empty lists.
            matchedOfficialGamesList.Clear();
            matchedFanGamesList.Clear();
            matchedTechDemoGamesList.Clear();
            matchedTemplateGamesList.Clear();

            // Only digits and dots are kept on both sides of the compare, so other characters in
            // either version do not block a match; e.g. a table version "1.000.510a" matches an
            // interpreter read as "1.000.510".
            lsciInterpVersion = Regex.Replace(lsciInterpVersion, "[^0-9.]", "");
            string lang = game.Localization;

            if (!string.IsNullOrEmpty(lang))
            {
                lang = Regex.Replace(lang, "[^0-9.]", "");
            }


            if (game.Localization == "English")
                lang = string.Empty;

            // 13 HASH, 10 VERSION, 4 LANG
            for (int i = 0; i < GameDefs.GameDefinitions.GetLength(0); i++)
            {
                // Only rows whose column 8 is LSCI or SCI and whose column 10 is non-empty are
                // compared.
                if ((GameDefs.GameDefinitions[i, 8] == "LSCI" || GameDefs.GameDefinitions[i, 8] == "SCI") && !string.IsNullOrEmpty(GameDefs.GameDefinitions[i, 10]))
                {
                    string version = Regex.Replace(GameDefs.GameDefinitions[i, 10], "[^0-9.]", "");

                    if (version == lsciInterpVersion)
                    {
                        // currTitle ends up holding the title of the last row with this version,
                        // including a row whose hash equals game.Hash.
                        currTitle = GameDefs.GameDefinitions[i, 2];

                        string langTemp = GameDefs.GameDefinitions[i, 4];

                        if (langTemp == "English")
                            langTemp = string.Empty;

                        // Rows whose hash equals game.Hash are left out, so the lists name other
                        // entries that share the interpreter version.
                        if (!(GameDefs.GameDefinitions[i, 13] == game.Hash))
                        {

                            if (!string.IsNullOrEmpty(langTemp))
                            {
                                langTemp = " (" + langTemp + ")";
                            }

                            if (langTemp == "()")
                                langTemp = string.Empty;

                            // Example: column 2 "X", column 3 "1.0" and language "German" give "X
                            // 1.0  (German)" with two spaces before the parenthesis; English or no
                            // language gives "X 1.0 " and TrimEnd drops the trailing space. This
                            // local str hides the static field str, which stays unchanged.
                            string str = GameDefs.GameDefinitions[i, 2] + " " + GameDefs.GameDefinitions[i, 3] + " " + langTemp;

                            if (!string.IsNullOrEmpty(str))
                            {
                                str = str.TrimEnd();
                            }

                            // Column 0 picks the list; any value other than these three, including
                            // an empty one, goes to the official list.
                            if (GameDefs.GameDefinitions[i, 0] == "fanGame")
                            {
                                matchedFanGamesList.Add(str);
                            }

                            else if (GameDefs.GameDefinitions[i, 0] == "techDemo")
                            {
                                matchedTechDemoGamesList.Add(str);
                            }

                            else if (GameDefs.GameDefinitions[i, 0] == "template")
                            {
                                matchedTemplateGamesList.Add(str);
                            }

                            else
                            {
                                matchedOfficialGamesList.Add(str);
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
