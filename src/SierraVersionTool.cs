/*
 * Finds a game folder's SCI interpreter executables, reads the version string and config option
 * names embedded in them, and lists the known games that share that interpreter version. Main
 * takes the folder from the command line, hands it to MainFrm and starts the form. GetInterpEXE
 * skips folders holding AGI-style data files and matches *.EXE files against fixed DOS and Windows
 * name lists. Each match goes through DecompressInterp, which reads the version with
 * GetSCIVersion. When no version is found, it runs unlzexe.exe to write an unpacked copy to the
 * temp folder and reads that copy. GetSCIVersion leaves the file's text in the shared field str,
 * which GetConfigTokens then parses into sorted option lines, so it must run first. Results travel
 * through static fields of GetSCIGame, MainFrm and SubmissionFrm rather than return values, and
 * GetMatchedGames compares the version against the GameDefinitions rows.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Reflection;

using static SierraVersionTool.GameDefs;
using static SierraVersionTool.MainFrm;

namespace SierraVersionTool
{
    /// <summary>
    /// Wraps the two kernel32 conversions between long Windows paths and their 8.3 short forms.
    /// </summary>
    public static class ShortPaths
    {
        /// <summary>
        /// CharSet.Auto lets the marshaller pick the ANSI or wide entry point of the API and pass
        /// strings to match.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetShortPathName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] string path, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] StringBuilder shortPath, int shortPathLength);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        static extern int GetLongPathName(string shortPath, StringBuilder longPath, int longPathLength);
        /// <summary>
        /// Used both as the StringBuilder capacity and as the buffer length handed to
        /// GetShortPathName, so the two always agree.
        /// </summary>
        private const int MAX_PATH = 255; // constant to let us know when the path name is maxed out

        // now we need a function to return the string value of the resulting short path (short for UI, long later for if we need to write)
        public static string GetShortPath(string path) // to UI, to edit boxes
        {
            // The API writes the short form into this buffer; its return value, the length written
            // or zero on failure, is not checked, so whatever the buffer holds afterwards is what
            // the caller gets.
            StringBuilder shortPath = new StringBuilder(MAX_PATH); // declare and initialize holding variable
            GetShortPathName(path, shortPath, MAX_PATH); // try to get the short path name from the path
            return shortPath.ToString(); // return the values requested
        }

        /// <summary>
        /// Uses a 1024-character buffer, four times the short-path buffer, so long names from edit
        /// boxes fit when converted back.
        /// </summary>
        public static string GetLongPath(string shortPath) // kept independent, to return long from the boxes without concatenating
        {
            StringBuilder longPath = new StringBuilder(1024);
            // GetLongPathName returns zero when it fails, for example when the path does not
            // exist, and the input is then handed back unchanged rather than an empty string.
            if (GetLongPathName(shortPath, longPath, longPath.Capacity) == 0)
                return shortPath;
            return longPath.ToString();
        }
    }

    static class Program
    {
        // Declare a global variables.
        private static string gamePath;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // GetCommandLineArgs puts the program's own path first, so with the counter starting
            // at 1 the check below picks the first user argument. For "tool.exe GAME", i reaches 2
            // on "GAME", and GetFullPath makes it absolute against the current directory. With no
            // argument, gamePath stays null.
            string[] cmdParameters = Environment.GetCommandLineArgs();
            int i = 0;

            foreach (string param in cmdParameters)
            {
                i++;
                if (i == 2) // This is the first actual parameter (the game folder)
                    gamePath = Path.GetFullPath(param);
                // Runs on every pass but only carries a value after the second argument is read;
                // it is set before the form is constructed below.
                MainFrm.gamePath = gamePath; // assign to Form var
            }


            // Both calls must come before the first window is created;
            // SetCompatibleTextRenderingDefault throws if a window already exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainFrm());
        }
    }

    class GetSCIGame
    {
        private static List<Game> sciGames;
        private static List<string> databaseFiles;

        /// <summary>
        /// CodeBase is a file URI, and AbsolutePath escapes spaces as %20 and other characters
        /// alike, which the next line turns back.
        /// </summary>
        private static string appEXE = new Uri(Assembly.GetExecutingAssembly().CodeBase).AbsolutePath;
        /// <summary>
        /// Folder of the running executable, with %20-style escapes turned back into characters;
        /// DecompressInterp looks there for unlzexe.exe when the temp copy is missing.
        /// </summary>
        private static string appPath = Uri.UnescapeDataString(Path.GetDirectoryName(appEXE));

        /// <summary>
        /// Output path of the most recent decompression, kept between calls. The cleanup step in
        /// DecompressInterp tests it with File.Exists, which is false for the initial empty string.
        /// </summary>
        public static string decompPath = String.Empty;
        /// <summary>
        /// Also serves as a sentinel: DecompressInterp replaces it with an exception message and
        /// then compares the read result against it to decide whether the interpreter must be
        /// unpacked.
        /// </summary>
        private static string decompMssg = "SCI Version Detection failed, It is packed and must be unpacked before it can be read.";
        private static string cantOpenEXE = "Could not open ";
        private static string exeInvalid = " is not a valid executable";
        static List<string> currentFiles = new List<string>();
        public static string gamesList = string.Empty;
        private static int numFiles = 0;
        public static bool missingData = false;
        static bool noMatch = false;
        public static Game game = new Game();
        public static string title = string.Empty;
        public static string platform = string.Empty;
        public static string interpVer = string.Empty;
        public static string hashTarget = string.Empty;
        /// <summary>
        /// Copied from MainFrm when this class's static fields are initialized, so a later change
        /// to MainFrm.gamePath is not seen here unless this field is assigned again.
        /// </summary>
        public static string gamePath = MainFrm.gamePath;
        public static string hashTargetPath = string.Empty;
        public static string targetHash = String.Empty;
        public static string fileHash = String.Empty;
        public static string checkedFile = String.Empty;

        public static string currTitle = String.Empty;
        /// <summary>
        /// Like gamePath, these are one-time copies taken at static initialization.
        /// </summary>
        public static string inSCIDOSInterp = MainFrm.inSCIDOSInterp;
        public static string inSCIWinInterp = MainFrm.inSCIWinInterp;
        public static string versionsSCI = string.Empty;
        public static string sciDOSInterpVersion = String.Empty;
        public static string sciWinInterpVersion = String.Empty;
        public static string sciInterpVersion = String.Empty;
        public static string sciDOSInterp = String.Empty;
        public static string sciWinInterp = String.Empty;
        /// <summary>
        /// GetInterpEXE sets these to show whether the file currently being processed came from the
        /// DOS or the Windows name list.
        /// </summary>
        public static bool getDOSInterp = false;
        public static bool getWinInterp = false;
        public static bool hasDOSInt = false;
        public static bool hasWinInt = false;
        public static string dosIntVer = String.Empty;
        public static string winIntVer = String.Empty;
        public static string currInt = String.Empty;
        /// <summary>
        /// DecompressInterp stores the version read from an unpacked file in dosIntVer, winIntVer
        /// or both, according to these flags.
        /// </summary>
        public static bool isDOS = false;
        public static bool isWin = false;
        private static string dos = string.Empty;
        private static string win = string.Empty;

        public static string gameVERSION = String.Empty;
        /// <summary>
        /// Both lists are cleared and rebuilt on each SCI call to GetConfigTokens; flagList is the
        /// object that call returns.
        /// </summary>
        public static List<Configs> configs = new List<Configs>();
        public static List<string> flagList = new List<string>();
        /// <summary>
        /// Holds the whole text of the last file GetSCIVersion read, and is the input GetInterpEXE
        /// passes to GetConfigTokens.
        /// </summary>
        public static string str = String.Empty;
        public static string flagStr = String.Empty;


        /// <summary>
        /// Gate which GameDefinitions version column GetMatchedGames compares: column 10 for DOS,
        /// column 11 for Windows.
        /// </summary>
        public static bool isDOSMatch = false;
        public static bool isWinMatch = false;

        public static List<string> officialDOSGamesList = new List<string>();
        public static List<string> matchedOfficialGamesList = new List<string>();
        public static List<string> matchedFanGamesList = new List<string>();
        public static List<string> matchedTechDemoGamesList = new List<string>();
        public static List<string> matchedTemplateGamesList = new List<string>();
        public static List<string> matchedOfficialWinGamesList = new List<string>();
        public static List<string> matchedFanWinGamesList = new List<string>();
        public static List<string> matchedTechDemoWinGamesList = new List<string>();
        public static List<string> matchedTemplateWinGamesList = new List<string>();

        #region GetSCIGame list method
        /// <summary>
        /// "x.yyy.zzz" is treated as a placeholder: the list is returned without matching. Any
        /// other value becomes sciInterpVersion before GetMatchedGames runs. Both paths return the
        /// GameDefs.matchedGamesList reference itself, not a copy.
        /// </summary>
        public static List<string> GetKnownGames(string interpVer, List<Game> GameList)
        {
            List<string> knownGamesList = GameDefs.matchedGamesList;
            if (interpVer == "x.yyy.zzz")
            {
                return knownGamesList;
            }
            sciInterpVersion = interpVer;
            GetMatchedGames();
            return knownGamesList;
        }
        #endregion

        #region EXE handling methods
        public static void GetInterpEXE()
        {
            // Any one of these data files marks the folder as AGI or another non-SCI game, and the
            // method returns without touching any version field.
            if (File.Exists(gamePath + "\\AGIDATA.OVL") || File.Exists(gamePath + "\\LOGDIR") || File.Exists(gamePath + "\\WORDS.TOK")
                || File.Exists(gamePath + "\\OBJECT") || File.Exists(gamePath + "\\VOL.0") || File.Exists(gamePath + "\\TITLE") || File.Exists(gamePath + "\\TITLE.PIC")
                    || File.Exists(gamePath + "\\1.PIC") || File.Exists(gamePath + "\\BC-D1.IMG") || File.Exists(gamePath + "\\BC-D2.IMG")
                        || File.Exists(gamePath + "\\DDP.IMG") || File.Exists(gamePath + "\\TROLL.IMG"))
            {
                return;
            }
            else
            {
                // Names are compared against upper-cased file names below, so every entry here
                // must be written in upper case to match.
                ArrayList DOSExecutables = new ArrayList();
                DOSExecutables.Add("SCI.EXE");
                DOSExecutables.Add("SCIV.EXE");
                DOSExecutables.Add("SCIV256.EXE");
                DOSExecutables.Add("SCIDUV.EXE");
                DOSExecutables.Add("SCIDHUV.EXE");
                DOSExecutables.Add("SIERRA.EXE");
                DOSExecutables.Add("SIERRADZ.EXE");
                DOSExecutables.Add("SIERRAH.EXE");
                DOSExecutables.Add("SIER.EXE");
                DOSExecutables.Add("GAME.EXE");
                DOSExecutables.Add("ROBIN.EXE");
                
                ArrayList WinExecutables = new ArrayList();
                WinExecutables.Add("SCIW.EXE");
                WinExecutables.Add("SCIWH.EXE");
                WinExecutables.Add("SCIWV.EXE");
                WinExecutables.Add("SCIW_V.EXE");
                WinExecutables.Add("SIERRAW.EXE");
                WinExecutables.Add("SIERRAWH.EXE");
                WinExecutables.Add("SIERW.EXE");
                WinExecutables.Add("SIERW5.EXE");
                WinExecutables.Add("SCIJONES.EXE");
                WinExecutables.Add("GOOSE.EXE");
                WinExecutables.Add("SCIGOOSE.EXE");
                WinExecutables.Add("SCIKQ5.EXE");
                WinExecutables.Add("SQ6W.EXE");
                WinExecutables.Add("RSHIVERS.EXE");

                // Find the DOS and Window interpreters, if present.
                if (Directory.Exists(gamePath))
                {
                    // The *.EXE pattern is matched case-insensitively by Windows, so lower-case
                    // names such as sci.exe are found too.
                    string[] exeFiles = Directory.GetFiles(gamePath, "*.EXE");
                    // Check to see which kind, 16-bit DOS or 32-bit Windows
                    if (exeFiles != null)
                    {
                        
                        // The outer loop runs over the name list, so when several known
                        // interpreters exist they are processed in list order, and each later
                        // match overwrites sciDOSInterp and MainFrm.sciDOSInterp.
                        foreach (string dosExecutable in DOSExecutables)
                        {
                             
                            foreach (string exeFile in exeFiles)
                            {
                                dos = string.Empty;
                                // GetFileName keeps the on-disk case, so it is compared in upper
                                // case and "sci.exe" in lower case matches "SCI.EXE".
                                if (Path.GetFileName(exeFile).ToUpper() == dosExecutable)
                                {
                                    getDOSInterp = true;
                                    getWinInterp = false;
                                    hasDOSInt = true;
                                    dos = "DOS - ";
                                    sciDOSInterp = exeFile;
                                    MainFrm.sciDOSInterp = exeFile;
                                    // Order matters: DecompressInterp reads the file through
                                    // GetSCIVersion, which fills str, and only then can
                                    // GetConfigTokens parse that text. If the interpreter was
                                    // unpacked, str holds the unpacked copy's text.
                                    DecompressInterp(sciDOSInterp);
                                    GetConfigTokens(str);
                                    // An empty or null result leaves the version from an earlier
                                    // matching executable in place instead of erasing it.
                                    if (!string.IsNullOrEmpty(sciInterpVersion))
                                    {
                                        sciDOSInterpVersion = sciInterpVersion;
                                    }
                                    // Cleared so the next file, including the first Windows one,
                                    // starts without a leftover value.
                                    sciInterpVersion = String.Empty;
                                }
                            }
                        }
                        // GetConfigTokens is not called for Windows interpreters, so the config
                        // lists keep the last DOS interpreter's options.
                        foreach (string winExecutable in WinExecutables)
                        {

                            foreach (string exeFile in exeFiles)
                            {
                               
                                    if (Path.GetFileName(exeFile).ToUpper() == winExecutable)
                                    {
                                        getDOSInterp = false;
                                        getWinInterp = true;
                                        hasWinInt = true;
                                        sciWinInterp = exeFile;
                                        MainFrm.sciWinInterp = exeFile;
                                        DecompressInterp(sciWinInterp);
                                        if (!string.IsNullOrEmpty(sciInterpVersion))
                                        {
                                            sciWinInterpVersion = sciInterpVersion;
                                        }
                                        sciInterpVersion = String.Empty;
                                    }
                                
                            }
                        }
                    }
                }
                // Published to the forms only after both scans, so they see the final DOS and
                // Windows versions together.
                MainFrm.sciDOSInterpVersion = sciDOSInterpVersion;
                MainFrm.sciWinInterpVersion = sciWinInterpVersion;
                SubmissionFrm.interpVer = sciDOSInterpVersion;
                SubmissionFrm.winInterpVer = sciWinInterpVersion;
            }
        }

        /// <summary>
        /// Lets the user pick an interpreter by hand and reads its version into the submission
        /// form.
        /// </summary>
        public static void BrowseInterpEXE()
        {
            OpenFileDialog openEXE = new OpenFileDialog();
            openEXE.InitialDirectory = gamePath;
            openEXE.CheckFileExists = true;
            openEXE.CheckPathExists = true;
            openEXE.DefaultExt = "EXE";
            openEXE.DereferenceLinks = true;
            openEXE.Filter = "EXE files (*.EXE)|*.EXE|All files|*.*";
            openEXE.Multiselect = true;
            openEXE.RestoreDirectory = true;
            openEXE.ShowHelp = true;
            openEXE.ShowReadOnly = false;
            openEXE.Title = "Select a file";
            openEXE.ValidateNames = true;

            // The dialog result is not checked. On cancel, FileName is an empty string,
            // File.Exists fails inside DecompressInterp, and no file is read.
            openEXE.ShowDialog();

            // This may be a compressed file
            DecompressInterp(openEXE.FileName);

            // Requires an open form named SubmissionFrm, because its text box is written two lines
            // below.
            SubmissionFrm subFrm = (SubmissionFrm)Application.OpenForms["SubmissionFrm"];
            MainFrm.sciDOSInterpVersion = sciDOSInterpVersion;
            MainFrm.sciWinInterpVersion = sciWinInterpVersion;
            // The submission form receives the version read from the chosen file. MainFrm instead
            // gets the DOS and Windows versions held from the last GetInterpEXE scan.
            SubmissionFrm.interpVer = sciInterpVersion;
            subFrm.interpVerTxtBox.Text = sciInterpVersion;
        }
        #endregion

        #region decompressor
        /// <summary>
        /// Reads the interpreter's version and, when that yields nothing, unpacks it with
        /// unlzexe.exe and reads again. The result is left in sciInterpVersion, not returned.
        /// </summary>
        public static void DecompressInterp(string interp)
        {
            string interpType = Path.GetFileName(interp);

            if (File.Exists(interp))
            {
                try
                {
                    // An exception from GetSCIVersion becomes the version text here. Copying the
                    // same message into decompMssg makes the packed check below succeed, so
                    // unreadable files also get a decompression attempt.
                    sciInterpVersion = GetSCIVersion(interp);
                }
                catch (Exception exc)
                {
                    sciInterpVersion = exc.Message;
                    decompMssg = exc.Message;
                }
                cantOpenEXE += interp;
                exeInvalid = interp + exeInvalid;

                // Path.GetTempPath ends with a separator, so the file name can be appended
                // directly.
                string dir = Path.GetTempPath();
                // The decompressor is extracted to the temp folder at start; a copy in the tool's
                // own folder, as the message below asks for, serves when that one is gone.
                string decompressor = dir + "unlzexe.exe";
                if (!File.Exists(decompressor))
                {
                    decompressor = appPath + @"\unlzexe.exe";
                }
                // Check to see if it's packed
                if (sciInterpVersion == decompMssg || string.IsNullOrEmpty(sciInterpVersion))
                {
                    if (!File.Exists(decompressor))
                    {
                        MessageBox.Show("Unable to decompress " + interpType + ". The decompressor \"unlzexe.exe\" \nnot found. Be sure that this file is in this tool's folder.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Returning here also skips the temp-file cleanup at the end of the
                        // method.
                        return;
                    }
                    else // decompress the file, put it in the temp folder
                    {          
                        Process cmd = new Process();
                        // For C:\GAME\SCIV.EXE the unpacked copy goes to the temp folder as
                        // SCIVNEW.EXE.
                        decompPath = Path.GetTempPath() + Path.GetFileNameWithoutExtension(interp) + "NEW.EXE";
                        try
                        {
                            cmd.StartInfo.FileName = decompressor;
                            // Both paths are quoted so folders containing spaces reach the
                            // decompressor as single arguments: input first, output second.
                            cmd.StartInfo.Arguments = "\"" + interp + "\" \"" + decompPath + "\"";
                            cmd.StartInfo.UseShellExecute = false;
                            cmd.StartInfo.RedirectStandardError = true;
                            cmd.StartInfo.CreateNoWindow = true;
                            cmd.Start();
                            // Waiting is required because the output file must be complete before
                            // GetSCIVersion reads it.
                            cmd.WaitForExit();                            
                            try
                            {
                                sciInterpVersion = GetSCIVersion(decompPath);

                                // Both flags are tested independently, so the unpacked version is
                                // copied to both fields when both are set.
                                if (isDOS == true)
                                {
                                    dosIntVer = sciInterpVersion;
                                }
                                if (isWin == true)
                                {
                                    winIntVer = sciInterpVersion;
                                }

                            }
                            catch (Exception exc)
                            {
                                sciInterpVersion = exc.Message;
                            }
                        }
                        catch (System.ComponentModel.Win32Exception)
                        {
                        }
                    }
                }

                // Clears a stored version that holds this failure text so it is not shown as a
                // version.
                if (sciDOSInterpVersion == "SCI Version detection failed, It is packed and must be unpacked before it can be read.")
                {
                    sciDOSInterpVersion = string.Empty;
                }
                if (sciWinInterpVersion == "SCI Version detection failed, It is packed and must be unpacked before it can be read.")
                {
                    sciWinInterpVersion = string.Empty;
                }

                // Removes the unpacked copy after reading; a failed delete is ignored and the file
                // stays in the temp folder.
                if (File.Exists(decompPath))
                {
                    if (File.Exists(decompPath))
                    {
                        try
                        {
                            File.Delete(decompPath);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Thrown by GetSCIVersion; its message ends up as the version text shown to the user
        /// through DecompressInterp.
        /// </summary>
        [Serializable]
        public class ResourceException : Exception
        {
            public ResourceException() { }
            public ResourceException(string message) : base(message) { }
            /// <summary>
            /// Formats the message first, e.g. ("Could not open {0}", @"C:\GAME\SCI.EXE") gives
            /// "Could not open C:\GAME\SCI.EXE".
            /// </summary>
            public ResourceException(string format, params object[] args) : base(String.Format(format, args)) { }
            public ResourceException(string message, Exception innerException) : base(message, innerException) { }
            public ResourceException(string format, Exception innerException, params object[] args) : base(String.Format(format, args), innerException) { }
            /// <summary>
            /// The serialization constructor lets a [Serializable] exception be rebuilt from
            /// serialized data.
            /// </summary>
            protected ResourceException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        }

        /// <summary>
        /// Reads the SCI version string from an interpreter
        /// </summary>
        /// <param name="inputEXE">Interpreter file path</param>
        /// <returns>SCI version string</returns>
        public static string GetSCIVersion(string inputEXE)
        {
            // The whole file is loaded, since the version string and config text can sit anywhere
            // in it.
            byte[] fileBytes = null;
            try
            {
                fileBytes = File.ReadAllBytes(inputEXE);
            }
            catch
            {
                // Any read failure, such as a missing or locked file, is replaced by a
                // ResourceException carrying only the path.
                throw new ResourceException("Could not open {0}", inputEXE);
            }

            // Every DOS or Windows executable starts with the two-byte "MZ" signature. A file
            // shorter than two bytes throws IndexOutOfRangeException here instead, which
            // DecompressInterp also catches.
            if (fileBytes[0x00] != 0x4D || fileBytes[0x01] != 0x5A)
            {
                throw new ResourceException("{0} is not a valid executable", inputEXE);
            }

            // Matches one character, a dot, three characters, a dot and three characters, for
            // example "1.000.060"; the placeholder "x.yyy.zzz" has the same shape.
            Regex reVer = new Regex(@"([a-z|A-Z|0-9]\.[a-z|A-Z|0-9]{3}\.[a-z|A-Z|0-9]{3})");

            // The decoded text is kept in three fields as a side effect; GetConfigTokens later
            // parses str.
            str = System.Text.Encoding.Default.GetString(fileBytes);
            flagStr = System.Text.Encoding.Default.GetString(fileBytes);
            MainFrm.flagStr = System.Text.Encoding.Default.GetString(fileBytes);

            // Only the first match in the file is used, so an earlier string of the same shape
            // wins over the real version.
            Match mVer = reVer.Match(str);
            if (mVer.Success)
            {
                return mVer.Groups[1].Value;
            }

            // Null tells DecompressInterp to try unpacking the file.
            return null;
        }

        public static string Platform(string directory)
        {
            return platform;
        }

        /// <summary>
        /// Reads the config.sci flags from an interpreter
        /// </summary>
        /// <param name="inputStr">Interpreter in string format</param>
        /// <returns>List of config.sci flags as strings</returns>

        public static List<string> GetConfigTokens(string inputStr)
        {
            // Returns null for AGI games and when neither engine flag is set. For SCI, it rebuilds
            // configs and flagList from the interpreter text and returns flagList.
            if (MainFrm.isAGI == true)
            {
                return null;
            }
            else if (MainFrm.isSCI == true)
            {
                configs.Clear();
                flagList.Clear();
                Match m = null;
                string flags = null;
                bool parseBackwards = false;

                // Five patterns are tried in turn, each capturing the text between a start anchor
                // and an end anchor. The first one that matches supplies the flags, and the others
                // are skipped. Singleline lets "." cross line breaks found in the binary text.
                if (flags == null)
                {
                    Regex re = new Regex(@"(?<=\x20\x09\x3D\x3B\x2C\x00)(.*)(?=Out of configuration storage)", RegexOptions.Singleline);
                    m = re.Match(inputStr);
                    if (m.Success)
                    {
                        string s = m.Groups[1].Value;
                        if (s.Contains("Install program"))
                        {
                            // "Install program" is 15 characters long, so this keeps only the text
                            // after it.
                            flags = s.Substring(s.IndexOf("Install program") + 15);
                        }
                        else
                        {
                            flags = s;
                        }
                    }
                }

                if (flags == null)
                {
                    Regex re = new Regex(@"(?<=view\x00vocab\x00)(.*)(?=Config file name can not exceed)", RegexOptions.Singleline);
                    m = re.Match(inputStr);
                    if (m.Success)
                    {
                        flags = m.Groups[1].Value;
                    }
                }

                if (flags == null)
                {
                    // The end anchor is a fixed byte run preceded by exactly 13 characters of any
                    // value; those 13 are left out of the capture.
                    Regex re = new Regex(@"(?<=\x20\x09\x3D\x3B\x2C\x00)(.*)(?=.{13}\x25\x63\x25\x34\x75\x4B)", RegexOptions.Singleline);
                    m = re.Match(inputStr);
                    if (m.Success)
                    {
                        flags = m.Groups[1].Value;
                    }
                }

                if (flags == null)
                {
                    Regex re = new Regex(@"(?<=sierra\.ini not found)(.*)(?=Display\x00Small Window)", RegexOptions.Singleline);
                    m = re.Match(inputStr);
                    if (m.Success)
                    {
                        flags = m.Groups[1].Value;
                    }
                }

                if (flags == null)
                {
                    // In this layout each note comes after its option, so parseBackwards switches
                    // the pairing step below to look at the token before a note.
                    Regex re = new Regex(@"(?<=\(Game specific\))(.*)(?=Can't find config)", RegexOptions.Singleline);
                    m = re.Match(inputStr);
                    if (m.Success)
                    {
                        flags = m.Groups[1].Value;
                        parseBackwards = true;
                    }
                }

                if (flags != null)
                {
                    // Strings in the executable are NUL-terminated, so splitting on NUL gives one
                    // fragment per string.
                    string[] bytes = Regex.Split(flags, "\x00");
                    List<string> tokens = new List<string>();
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        bytes[i] = Regex.Replace(bytes[i], @"^[\x00]+", ""); // leading nulls
                        bytes[i] = Regex.Replace(bytes[i], @"[\x00]+$", ""); // trailing nulls

                        // Fragments without spaces or parentheses are taken as option names. When
                        // the second character is not a letter or digit, the first two characters
                        // are dropped, e.g. "?!video" becomes "video", while "video" is left
                        // alone.
                        if (!bytes[i].Contains(" ") && !bytes[i].Contains("(") && !bytes[i].Contains(")"))
                        {
                            // left trim invalid characters
                            bytes[i] = Regex.Replace(bytes[i], @"^.[^a-zA-Z0-9]", ""); // invalid leading characters (\x01-\x7F, \xCC, \xD9)
                        }

                        // When this fragment and the next both look like notes, i jumps to the
                        // first option-like fragment after the run, and that fragment is tested
                        // below in place of the note. If none follows, i is unchanged.
                        if (i + 1 < bytes.Length)
                        {
                            if (bytes[i].Contains(" ") || bytes[i].Contains("(") || bytes[i].Contains(")"))
                            {
                                if (bytes[i + 1].Contains(" ") || bytes[i + 1].Contains("(") || bytes[i + 1].Contains(")"))
                                {
                                    for (int j = i; j < bytes.Length; j++)
                                    {
                                        if (!bytes[j].Contains(" ") && !bytes[j].Contains("(") && !bytes[j].Contains(")"))
                                        {
                                            i = j; // reset incicator to first configuration
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // Drops file names, error texts, runs of spaces and fragments of one
                        // character or less, so only options and notes reach the token list.
                        if (bytes[i] != "resource.cfg" && !bytes[i].Contains("Error:") && !bytes[i].Contains("sierra.ini") && !bytes[i].Equals("  ") && !bytes[i].Contains("   ") && bytes[i].Length > 1)
                        {
                            tokens.Add(bytes[i]);
                        }
                    }

                    for (int i = 0; i < tokens.Count; i++)
                    {
                        if (tokens[i].Length != 0)
                        {
                            #region String formatting
                            // Each check tests the value left by the ones before it, and Replace
                            // changes every occurrence, not just the suffix. For example,
                            // "videodrv" becomes "videoDrv", and "cpu" becomes "CPU" at the
                            // StartsWith check, after which the EndsWith check no longer matches.
                            if (tokens[i].EndsWith("drv"))
                            {
                                tokens[i] = tokens[i].Replace("drv", "Drv");
                            }
                            if (tokens[i].EndsWith("dir"))
                            {
                                tokens[i] = tokens[i].Replace("dir", "Dir");
                            }
                            if (tokens[i].EndsWith("audio"))
                            {
                                tokens[i] = tokens[i].Replace("audio", "Audio");
                            }
                            if (tokens[i].EndsWith("dma"))
                            {
                                tokens[i] = tokens[i].Replace("dma", "DMA");
                            }
                            if (tokens[i].EndsWith("irq"))
                            {
                                tokens[i] = tokens[i].Replace("irq", "IRQ");
                            }
                            if (tokens[i].EndsWith("hunk"))
                            {
                                tokens[i] = tokens[i].Replace("hunk", "Hunk");
                            }
                            if (tokens[i].EndsWith("port"))
                            {
                                tokens[i] = tokens[i].Replace("port", "Port");
                            }
                            if (tokens[i].EndsWith("disk"))
                            {
                                tokens[i] = tokens[i].Replace("disk", "Disk");
                            }
                            if (tokens[i].EndsWith("size"))
                            {
                                tokens[i] = tokens[i].Replace("size", "Size");
                            }
                            if (tokens[i].EndsWith("map"))
                            {
                                tokens[i] = tokens[i].Replace("map", "MAP");
                            }
                            if (tokens[i].EndsWith("aud"))
                            {
                                tokens[i] = tokens[i].Replace("aud", "AUD");
                            }
                            if (tokens[i].EndsWith("sfx"))
                            {
                                tokens[i] = tokens[i].Replace("sfx", "SFX");
                            }
                            if (tokens[i].StartsWith("cpu"))
                            {
                                tokens[i] = tokens[i].Replace("cpu", "CPU");
                            }
                            if (tokens[i].EndsWith("cpu"))
                            {
                                tokens[i] = tokens[i].Replace("cpu", "CPU");
                            }
                            if (tokens[i].EndsWith("memory"))
                            {
                                tokens[i] = tokens[i].Replace("memory", "Memory");
                            }
                            if (tokens[i].StartsWith("dac"))
                            {
                                tokens[i] = tokens[i].Replace("dac", "DAC");
                            }
                            if (tokens[i] == "cd")
                            {
                                tokens[i] = tokens[i].Replace("cd", "CD");
                            }
                            if (tokens[i] == "cdrom")
                            {
                                tokens[i] = tokens[i].Replace("cdrom", "CDROM");
                            }
                            if (tokens[i].EndsWith("rgb"))
                            {
                                tokens[i] = tokens[i].Replace("rgb", "Rgb");
                            }
                            if (tokens[i].Contains("buffsize"))
                            {
                                tokens[i] = tokens[i].Replace("buffsize", "BuffSize");
                            }
                            if (tokens[i].EndsWith("speed"))
                            {
                                tokens[i] = tokens[i].Replace("speed", "Speed");
                            }
                            if (tokens[i].EndsWith("dos"))
                            {
                                tokens[i] = tokens[i].Replace("dos", "DOS");
                            }
                            #endregion

                            // Notes are paired with a neighbouring option, and i++ then skips that
                            // neighbour. With tokens A, "x (y)", B, forward mode adds A without
                            // notes and B with the note "x (y)", while backward mode adds A with
                            // that note.
                            if (tokens[i].Contains(" ") || tokens[i].Contains("(") || tokens[i].Contains(")")) // This is a note
                            {
                                if (parseBackwards == true) // CONFIG ORDER: notes then configs - To use with NOTES_FOLLOW_CONFIG
                                {
                                    // A note that is the first token has no option before it and
                                    // is not added.
                                    if (i >= 1)
                                    {
                                        configs.Add(new Configs { option = tokens[i - 1], notes = tokens[i] }); // configs added in reverse order
                                    }
                                }
                                else // CONFIG ORDER: configs then notes - To use with SCI_HEADER
                                {
                                    // A note that is the last token has no option after it and is
                                    // not added.
                                    if (i + 1 < tokens.Count)
                                    {
                                        configs.Add(new Configs { option = tokens[i + 1], notes = tokens[i] });
                                    }
                                }
                                i++;
                            }
                            else
                            {
                                // In forward mode an option-like token that is not consumed by a
                                // note is added on its own with empty notes.
                                if (parseBackwards == false)  //normal comparison
                                {
                                    configs.Add(new Configs { option = tokens[i], notes = "" });  // config with no notes
                                }
                                else
                                {
                                    if (i < 1)
                                    {
                                        //index is below zero
                                    }
                                    else
                                    {
                                        configs.Add(new Configs { option = tokens[i - 1], notes = "" }); // config with no notes (in reverse order)
                                    }
                                }
                            }
                        }
                    }

                    // String.Compare is culture-sensitive, so the order follows the current
                    // culture, and a null option sorts before any text.
                    configs.Sort(delegate (Configs a, Configs b)
                    {
                        return String.Compare(a.option, b.option);
                    });

                    foreach (Configs c in configs)
                    {
                        if (!string.IsNullOrEmpty(c.option))
                        {
                            if (c.option.Length < 10)
                            {
                                c.option = c.option + "\t\t";
                            }
                            else
                            {
                                c.option = c.option + "\t";
                            }
                            c.option = c.option.Trim();
                        }
                        if (string.IsNullOrEmpty(c.notes))
                        {
                            c.notes = c.notes.Trim();
                        }

                        // Each line is the option, two tabs and the notes, so notes line up in a
                        // column when shown.
                        string configValue = c.option + "\t\t" + c.notes;

                        if (!string.IsNullOrEmpty(configValue))
                        {
                            // Spacing clean-up, e.g. "a,b(c)" becomes "a, b (c)". Text that
                            // already had ", " first gains a second space, which the last Replace
                            // removes again.
                            configValue = configValue.Replace("...", string.Empty);
                            configValue = configValue.Replace("\u0004", string.Empty);
                            configValue = configValue.Replace("(", " (");
                            configValue = configValue.Replace(",", ", ");
                            configValue = configValue.Replace(",  ", ", ");

                            flagList.Add(configValue);
                        }

                    }

                    // Returns the shared static list itself, so the next SCI call clears what an
                    // earlier caller still holds.
                    return flagList;
                }
            }
            return null;
        }
        #endregion

        #region get games methods
        public static void GetMatchedGames()
        {
            // All eight result lists are emptied before each lookup, so results never pile up
            // across calls.
            matchedOfficialGamesList.Clear();
            matchedFanGamesList.Clear();
            matchedTechDemoGamesList.Clear();
            matchedTemplateGamesList.Clear();
            matchedOfficialWinGamesList.Clear();
            matchedFanWinGamesList.Clear();
            matchedTechDemoWinGamesList.Clear();
            matchedTemplateWinGamesList.Clear();

            string localization = game.Localization;

            // Formatting
            if (!string.IsNullOrEmpty(sciInterpVersion))
            {
                // Keeps only digits and dots so the value can be compared with the stripped table
                // entries, e.g. "1.000.06x" becomes "1.000.06".
                sciInterpVersion = Regex.Replace(sciInterpVersion, @"[^0-9.]", "");
            }
            if (!string.IsNullOrEmpty(localization))
            {
                localization = Regex.Replace(localization, @"[^0-9.]", "");
            }
            if (game.Localization == "English")
            {
                localization = String.Empty;
            }

            // Walks every GameDefinitions row. Column 8 is the engine, 10 and 11 the DOS and
            // Windows versions, 2 and 3 the title parts, 4 the localization, 13 the hash and 0 the
            // category.
            for (int i = 0; i < GameDefinitions.GetLength(0); i++) // lookup in the GameDefinitions
            {
                if (GameDefinitions[i, 8] == "SCI") // engine
                {
                    #region get versions
                    // DOS versions
                    if (isDOSMatch == true)
                    {
                        if (!string.IsNullOrEmpty(GameDefinitions[i, 10]))
                        {
                            // Removes the first two characters when the first is a letter and the
                            // second a letter or digit; an entry starting with a digit is compared
                            // whole.
                            if (Regex.Replace(GameDefinitions[i, 10], @"^[a-zA-Z][a-zA-Z0-9]", "") == sciInterpVersion)
                            {
                                // if interp versions match.
                                currTitle = GameDefinitions[i, 2];
                                string gameLocalization = GameDefinitions[i, 4];
                                if (gameLocalization == "English")
                                    gameLocalization = String.Empty;
                                // A row with the same hash as the current game is left out, so the
                                // result lists only other games using this interpreter.
                                if (GameDefinitions[i, 13] != game.Hash) // not the same game by language, AGIMO/GAME_ID/VGA hash
                                {
                                    if (!string.IsNullOrEmpty(gameLocalization))
                                    {
                                        gameLocalization = " (" + gameLocalization + ")";
                                    }
                                    if (gameLocalization == "()")
                                    gameLocalization = string.Empty;

                                    // With an empty column 3 and localization "German", this gives
                                    // "Title  (German)"; the double space is then collapsed and
                                    // trailing spaces trimmed to "Title (German)".
                                    string localizedTitle = GameDefinitions[i, 2] + " " + GameDefinitions[i, 3] + " " + gameLocalization;
                                    if (!string.IsNullOrEmpty(localizedTitle))
                                    {
                                        localizedTitle = localizedTitle.Replace("  ", " ");
                                        localizedTitle = localizedTitle.TrimEnd();

                                        // Rows marked "fanGame", "techDemo" or "template" go to
                                        // their own lists; any other category counts as official.
                                        if (GameDefinitions[i, 0] == "fanGame")
                                        {
                                            matchedFanGamesList.Add(localizedTitle);
                                        }
                                        else if (GameDefinitions[i, 0] == "techDemo")
                                        {
                                            matchedTechDemoGamesList.Add(localizedTitle);
                                        }
                                        else if (GameDefinitions[i, 0] == "template")
                                        {
                                            matchedTemplateGamesList.Add(localizedTitle);
                                        }
                                        else
                                        {
                                            matchedOfficialGamesList.Add(localizedTitle);
                                        }
                                    }
                                }
                                // Copies the reference, not the items. After the first DOS match
                                // both fields name one list, so the Clear at the start of the next
                                // call empties both.
                                officialDOSGamesList = matchedOfficialGamesList;
                            }
                        }
                    }
                    // Runs for every SCI row whether or not DOS matching is on.
                    matchedOfficialGamesList = officialDOSGamesList;

                    // Windows versions
                    if (isWinMatch == true)
                    {
                        // Mirrors the DOS branch for the Windows version column and fills the four
                        // Windows lists.
                        if (!string.IsNullOrEmpty(GameDefinitions[i, 11]))
                        {
                            if (Regex.Replace(GameDefinitions[i, 11], @"^[a-zA-Z][a-zA-Z0-9]", "") == sciInterpVersion)
                            {
                                // if interp versions match.
                                currTitle = GameDefinitions[i, 2];
                                string gameLocalization = GameDefinitions[i, 4];
                                if (gameLocalization == "English")
                                    gameLocalization = String.Empty;
                                if (GameDefinitions[i, 13] != game.Hash) // not the same game by language, AGIMO/GAME_ID/VGA hash
                                {
                                    if (!string.IsNullOrEmpty(gameLocalization))
                                    {
                                        gameLocalization = " (" + gameLocalization + ")";
                                    }
                                    if (gameLocalization == "()")
                                        gameLocalization = string.Empty;

                                    string localizedTitle = GameDefinitions[i, 2] + " " + GameDefinitions[i, 3] + " " + gameLocalization;
                                    if (!string.IsNullOrEmpty(localizedTitle))
                                    {
                                        // Trims the trailing space left when the localization is
                                        // empty.
                                        localizedTitle = localizedTitle.TrimEnd();
                                    }

                                    if (GameDefinitions[i, 0] == "fanGame")
                                    {
                                        matchedFanWinGamesList.Add(localizedTitle);
                                    }
                                    else if (GameDefinitions[i, 0] == "techDemo")
                                    {
                                        matchedTechDemoWinGamesList.Add(localizedTitle);
                                    }
                                    else if (GameDefinitions[i, 0] == "template")
                                    {
                                        matchedTemplateWinGamesList.Add(localizedTitle);
                                    }
                                    else
                                    {
                                        matchedOfficialWinGamesList.Add(localizedTitle);
                                    }
                                }
                            }
                        }

                    }
                    #endregion get versions
                }
            }

            // Leaves matchedOfficialGamesList naming the same list object as officialDOSGamesList
            // when the method ends.
            matchedOfficialGamesList = officialDOSGamesList;
        }
        #endregion get games methods
    }
}
