/*
 * Finds the file that carries a Sierra game's version in the game folder and reads a version
 * string from it into shared static fields. GetVersionFile and GetGameVersion each pick a VERSION,
 * Sierra.inf or *.qa file by a fixed precedence and set gameVERSION and verFilePath, and some
 * branches also set SubmissionFrm.verFilePath. ParseVerFile calls GetVersionFile first, then
 * rescans verFilePath line by line to fill gameVERSION, date and addNotes. PlatformWin sets win
 * from which Windows interpreter executable is in the folder. All state is static and shared, so
 * results depend on call order, and a value from an earlier call or folder stays set unless a
 * branch overwrites it.
 */
using System;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;

namespace SierraVersionTool
{
    class GetGameVer
    {
        public static Game game = new Game();
        /// <summary>
        /// Copied from MainFrm once, when the type is initialized; PlatformWin re-reads it, and the
        /// other methods use whatever value it holds when they run.
        /// </summary>
        public static string gamePath = MainFrm.gamePath;
        public static string date;
        private static string dos = MainFrm.dos;
        public static string platform = null, win = MainFrm.win;
        public static string qaFile = null;
        public static string versionFileContents = null, gameVERSION = null;
        private static string gameVERSIONFile = null;
        public static string verFilePath = null;
        public static string infFile = null;
        public static string releaseVersion = String.Empty;
        public static string addNotes = String.Empty;

        /// <summary>
        /// The existence check uses gamePath, but the VERSION path is built from the directory
        /// argument; ParseVerFile passes gamePath, so the two agree there.
        /// </summary>
        public static void GetVersionFile(string directory)
        {
            if (Directory.Exists(gamePath))
            {
                string version = null, aType;

                // Directory.GetFiles gives no promised order, so when several *.qa files exist the
                // last one returned is kept.
                foreach (var file in Directory.GetFiles(gamePath, "*.qa"))
                {
                    qaFile = file;
                    verFilePath = qaFile;
                }

                // When directory has no VERSION file, nothing is read: verFilePath keeps the last
                // *.qa match, or its earlier value if there is none.
                if (File.Exists(directory + @"\VERSION"))
                {
                    gameVERSIONFile = directory + @"\VERSION";
                    verFilePath = gameVERSIONFile;

                    if (File.Exists(gameVERSIONFile))
                    {
                        if (File.Exists(gameVERSIONFile))
                        {
                            StreamReader streamReader = new StreamReader(gameVERSIONFile);

                            // Each line is trimmed and joined with " | ". For example, lines
                            // "1.000.000" and "" give "1.000.000 |  | ", which the Trim below
                            // turns into "1.000.000 |  |".
                            while ((aType = streamReader.ReadLine()) != null)
                            {
                                if (!String.IsNullOrEmpty(aType))
                                    aType = aType.Trim();
                                version += aType + " | ";
                            }
                            streamReader.Close();

                            if (!String.IsNullOrEmpty(version))
                                version = version.Trim();

                            // Replaces any earlier gameVERSION.
                            gameVERSION = version;
                        }

                        // Tells the submission form which file the version came from.
                        SubmissionFrm.verFilePath = gameVERSIONFile;

                        return;
                    }
                    else if (File.Exists(qaFile))
                    {
                        StreamReader streamReader = new StreamReader(qaFile);

                        while ((aType = streamReader.ReadLine()) != null)
                        {
                            if (!String.IsNullOrEmpty(aType))
                                aType = aType.Trim();
                            version += aType + " | ";
                        }
                        streamReader.Close();

                        if (!String.IsNullOrEmpty(version))
                            version = version.Trim();

                        gameVERSION = version;
                        SubmissionFrm.verFilePath = qaFile;

                        return;
                    }
                    else
                    {
                        gameVERSION = null;

                        return;
                    }
                }
            }
            else
            {
                // Only a warning is shown here, and every field keeps its previous value.
                System.Windows.Forms.MessageBox.Show("Game path not found", "Warning!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Precedence is VERSION, then Sierra.inf, then *.qa, and only the first existing file is
        /// read. Each branch returns straight after it sets gameVERSION.
        /// </summary>
        public static void GetGameVersion()
        {
            // Reset so that the VERSION and *.qa branches rebuild the text from scratch on every
            // call.
            versionFileContents = null;
            string version = null, aType = null;
            string[] qasFile = null;

            if (Directory.Exists(gamePath))
            {
                gameVERSIONFile = gamePath + @"\VERSION";

                // Cleared first, so a value found on an earlier path does not stay set when this
                // folder has no Sierra.inf.
                infFile = null;
                // When several files match, the last one returned is kept.
                foreach (var file in Directory.GetFiles(gamePath, "Sierra.inf"))
                    infFile = file;

                if (Directory.Exists(gamePath))
                {
                    // qaFile changes only when a match exists, so with none it keeps a path found
                    // on an earlier call.
                    qasFile = Directory.GetFiles(gamePath, "*.qa");

                    if (qasFile.Length > 0)
                    {
                        foreach (var file in qasFile)
                            qaFile = file;
                    }

                    if (File.Exists(qaFile))
                        verFilePath = qaFile;
                }

                if (Directory.Exists(gamePath))
                {
                    if (File.Exists(gameVERSIONFile))
                    {
                        versionFileContents = null;
                        StreamReader versionFile = new StreamReader(gameVERSIONFile);
                        while ((aType = versionFile.ReadLine()) != null)
                        {
                            string contents = aType;
                            aType.ToUpper();
                            // A line is dropped only when it contains a slash, "INT" and the 0x1A
                            // character all together. Every other line is kept verbatim in
                            // versionFileContents.
                            if (!aType.Contains("/") || !aType.Contains("INT") || !aType.Contains(((char)0x001A).ToString()))
                            {
                                aType = (aType.Replace("VERSION", ""));
                                // With IgnoreCase any Latin letter rejects the line. The remaining
                                // text must end in a digit once its dots are removed, e.g. "1.05"
                                // becomes "105" and matches, but "1.05a" is rejected earlier.
                                if (!Regex.IsMatch(aType, "[A-Z]", RegexOptions.IgnoreCase))
                                {
                                    if (Regex.IsMatch(aType.Replace(".", ""), "[0-9]+$"))
                                    {
                                        if (!String.IsNullOrEmpty(aType))
                                            aType = aType.Trim();
                                        version = aType;
                                    }
                                }

                                versionFileContents += contents + Environment.NewLine;
                            }
                        }

                        versionFile.Close();
                        // Replaces rather than appends. gameVERSION becomes the whole kept text
                        // with the 0x1A characters removed, or null when no line was kept.
                        gameVERSION = versionFileContents?.Replace(((char)0x001A).ToString(), "");
                        verFilePath = gameVERSIONFile;

                        return;
                    }
                    else if (File.Exists(infFile))
                    {
                        StreamReader infcontents = new StreamReader(infFile);

                        // The last line that starts with "Version =" wins; "Version = 1.000" gives
                        // "1.000". The match is case-sensitive.
                        while ((aType = infcontents.ReadLine()) != null)
                        {
                            if (!String.IsNullOrEmpty(aType) && aType.StartsWith("Version ="))
                            {
                                aType = aType.Replace("Version =", String.Empty);
                                aType = aType.Trim();

                                version = aType;
                            }
                        }
                        infcontents.Close();

                        if (!String.IsNullOrEmpty(version))
                            version = version.Trim();

                        gameVERSION = version;

                        // Both this class and the submission form are pointed at the inf file.
                        verFilePath = infFile;
                        SubmissionFrm.verFilePath = infFile;

                        return;
                    }
                    else if (File.Exists(qaFile))
                    {
                        StreamReader versionFile = new StreamReader(qaFile);

                        while ((aType = versionFile.ReadLine()) != null)
                        {
                            if (!String.IsNullOrEmpty(aType))
                            {
                                // Every non-empty line is kept as it was read, before the
                                // uppercase filtering below.
                                versionFileContents += aType + Environment.NewLine;
                                aType = aType.ToUpper();
                                // Unlike the VERSION branch, a line here is dropped only when it
                                // has both a slash and "INT".
                                if (!aType.Contains("/") || !aType.Contains("INT"))
                                {
                                    aType = (aType.Replace("VERSION", ""));
                                    if (!Regex.IsMatch(aType, "[A-Z]", RegexOptions.IgnoreCase))
                                    {
                                        if (Regex.IsMatch(aType.Replace(".", ""), "[0-9]+$"))
                                        {
                                            if (!String.IsNullOrEmpty(aType))
                                                aType = aType.Trim();
                                            version = aType;
                                        }
                                    }
                                }
                            }
                        }

                        versionFile.Close();
                        if (!String.IsNullOrEmpty(version))
                            version = version.Trim();
                        // This appends to the value gameVERSION already holds instead of replacing
                        // it.
                        gameVERSION += version;

                        verFilePath = qaFile;

                        return;
                    }
                    else
                    {
                        // No candidate file exists, so no version is known.
                        gameVERSION = null;
                        return;
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Game path not found", "Warning!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Counts every non-empty line ParseVerFile reads and is never reset here, so it
        /// accumulates across calls.
        /// </summary>
        public static int LastLineNumber;
        /// <summary>
        /// Reads verFilePath in order. Lines before the first "marker" line are treated as a table,
        /// and each one overwrites gameVERSION. A marker is a "disk" or "version" line, a lone
        /// 0x1A, a date, or a line that shares a word with the title. Plain text lines also collect
        /// into addNotes.
        /// </summary>
        public static void ParseVerFile()
        {
            GetVersionFile(gamePath);

            addNotes = String.Empty;
            // notFile is the title in lowercase with "the ", "of ", "with ", colons and hyphens
            // removed and double spaces collapsed once; "The Colonel's Bequest" becomes "colonel's
            // bequest".
            string notFile = game.Title ?? String.Empty;

            if (!String.IsNullOrEmpty(notFile))
            {
                notFile = game.Title.ToLower();
                notFile = notFile.Replace("the ", String.Empty);
                notFile = notFile.Replace("of ", String.Empty);
                notFile = notFile.Replace("with ", String.Empty);
                notFile = notFile.Replace(":", String.Empty);
                notFile = notFile.Replace("-", String.Empty);
                notFile = notFile.Replace("  ", " ");
            }

            string line = String.Empty;
            // Starts true and is only ever cleared. Once any line marks the end of the table, the
            // fallback at the loop's end never assigns gameVERSION again.
            bool IsTable = true;

            if (File.Exists(verFilePath))
            {
                using (var fs = File.OpenRead(verFilePath))
                using (var reader = new StreamReader(fs))
                {
                    string text = String.Empty;
                    while ((text = reader.ReadLine()) != null)
                    {
                        if (!String.IsNullOrEmpty(text))
                        {
                            line = text;
                            // Both the ┼ character and U+FFFD, which the reader produces for bytes
                            // it cannot decode, become dots.
                            line = line.Replace("┼", ".");
                            line = line.Replace("�", ".");

                            if (line.ToLower().StartsWith("disk"))
                                IsTable = false;
                            if (line == ((char)0x001A).ToString() || line == (char)0x001A + "")
                                IsTable = false;

                            // Accepts lines made only of letters, digits and simple punctuation
                            // such as dots and commas, plus whitespace.
                            Regex r = new Regex("^[a-zA-Z0-9-.\\s,]*$");
                            bool regex = r.IsMatch(line);

                            if (regex == true)
                            {
                                // A plain line that starts with "version" is not added here; its
                                // version text is added further down instead.
                                if (!line.ToLower().StartsWith("version"))
                                    addNotes += Environment.NewLine + line;
                                else
                                    IsTable = false;
                            }

                            // A space-split word counts as a match if the title text contains it.
                            // Because an empty word is contained in any string, a line with
                            // doubled, leading or trailing spaces always clears IsTable.
                            if (line.ToLower().Split(' ').Any(notFile.Contains))
                                IsTable = false;

                            string nameFile = String.Empty;

                            // Only 6- or 8-character strings that parse as dates are used. Under a
                            // month-first culture such as en-US, "01/15/92" is stored as
                            // "1992-01-15".
                            if (CheckDate(line) && line.Length == 6 || CheckDate(line) && line.Length == 8)
                            {
                                nameFile = line;
                                date = DateTime.Parse(line).ToString("yyyy-MM-dd");
                                IsTable = false;
                            }

                            if (line.ToLower().StartsWith("version"))
                            {
                                // The whole line is lowercased first, so "Version 1.05A" gives
                                // gameVERSION "1.05a", which is also added to addNotes.
                                gameVERSION = line.ToLower().Replace("version", string.Empty);
                                gameVERSION = gameVERSION.Trim();
                                addNotes += Environment.NewLine + gameVERSION;
                                IsTable = false;
                            }

                            // While IsTable holds, each line replaces gameVERSION, so the last
                            // line before the first marker wins.
                            if (IsTable && (line != nameFile))
                                gameVERSION = line;
                            LastLineNumber++;
                        }
                    }

                    if (!String.IsNullOrEmpty(addNotes))
                        addNotes = addNotes.TrimStart() + Environment.NewLine;                    
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order and later matches overwrite earlier ones; with SCIW.EXE and
        /// SIERW.EXE both present, win ends as "Win32". If none exist, win keeps its previous
        /// value.
        /// </summary>
        public static void PlatformWin()
        {
            gamePath = MainFrm.gamePath;

            if (File.Exists(gamePath + @"\SCIW.EXE"))
                win = "Win16";
            if (File.Exists(gamePath + @"\SCIWV.EXE"))
                win = "Win16";
            if (File.Exists(gamePath + @"\SIERRAW.EXE"))
                win = "Win16";
            if (File.Exists(gamePath + @"\SIERRAWH.EXE"))
                win = "Win16";
            if (File.Exists(gamePath + @"\SIERW.EXE"))
                win = "Win32";
            if (File.Exists(gamePath + @"\SIERW5.EXE"))
                win = "Win32";
            if (File.Exists(gamePath + @"\SCIJONES.EXE"))
                win = "Win16";
            if (File.Exists(gamePath + @"\GOOSE.EXE"))
                win = "Win16";
            if (File.Exists(gamePath + @"\SCIGOOSE.EXE"))
                win = "Win16";
            if (File.Exists(gamePath + @"\SCIKQ5.EXE"))
                win = "Win16";
            if (File.Exists(gamePath + @"\SQ6W.EXE"))
                win = "Win16";
        }

        /// <summary>
        /// True when DateTime.Parse accepts the text under the current culture. Any exception,
        /// including one for null, yields false.
        /// </summary>
        private static bool CheckDate(string date)
        {
            try
            {
                DateTime.Parse(date);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
