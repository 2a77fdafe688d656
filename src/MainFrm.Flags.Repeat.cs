/*
 * Collects the command-line options and configuration tokens that SCI and LSCI interpreters
 * report, and shows them in the DOS and Windows text boxes. QueryFlags first tries to run the
 * interpreter in the game folder. DOS interpreters go through a generated flags.bat and
 * QueryTokens.Query. Windows ones go through a generated batch or a direct launch, with a per-user
 * compatibility value set in the registry for the run. The captured text is read back from
 * Flags.txt or WinFlags.txt, reshaped into sections and shown; when nothing is captured, or a DOS
 * interpreter's version rules out running it, ExtractFlags builds the list from the interpreter
 * file via GetSCIGame or GetLSCIGame and KnownFlags. Both methods share the per-interpreter text
 * fields, so text left from an earlier call is reused or appended to.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32;

namespace SierraVersionTool
{
    public partial class MainFrm : Form
    {
		/// <summary>
		/// Runs the DOS and Win interp(s) with SIERRA.exe or SIERRAW.exe, the results are stored by the host OS then pulled in, and then displayed
		/// </summary>
		private void QueryFlags(string inputEXE)
        {
            // Only SCI and LSCI games are handled; for every other engine type the method returns
            // at once and both text boxes keep their current text.
            if (isAGI || isPreAGI || isPostSCI || isOther)
            {
                return;
            }

            // Processes DOS or DOSBox DOS interpreters
            if (isSCI)
            {
                if (inputEXE == sciDOSInterp)
                {
                    // DOS interpreters whose version begins with 0. or 1. are not run; their
                    // options come from the file through ExtractFlags, given the interpreter path
                    // held by GetSCIGame.
                    if (sciDOSInterpVersion.StartsWith("0.") || sciDOSInterpVersion.StartsWith("1."))
                    {
                        ExtractFlags(GetSCIGame.sciDOSInterp);

                        return;
                    }

                    // A placeholder or failed version string also skips running and falls back to
                    // extraction, this time given the form's own sciDOSInterp path.
                    if ((sciDOSInterpVersion == "x.yyy.zzz") || (sciDOSInterpVersion == "SCI Version detection failed"))
                    {
                        ExtractFlags(sciDOSInterp);

                        return;
                    }

                    // QueryTokens gets the game folder through this static field, which is set
                    // here before Query runs below.
                    QueryTokens.gamePath = gamePath;
                    sciDOSFlagsPath = gamePath + @"\Flags.txt";
                    // Clears the box so text from a previous query is not left on show while the
                    // new output is awaited.
                    flagsTxtBox.Text = null;

                    batchFilePath = gamePath + @"\flags.bat";

                    // The batch runs the interpreter by file name with a single - argument and
                    // sends its output to flags.txt. This is the same file as the Flags.txt path
                    // polled below, since Windows file names ignore case.
                    batchContents = Path.GetFileName(sciDOSInterp) + " - >flags.txt";
                    File.WriteAllText(batchFilePath, batchContents);

                    // The test is made on the current contents of sciDOSFlagsTXT; when no file
                    // exists at that path, Query is started with gameEXEName set to the
                    // interpreter's file name.
                    if (!File.Exists(sciDOSFlagsTXT))
                    {
                        gameEXEName = Path.GetFileName(GetSCIGame.sciDOSInterp);

                        QueryTokens queryGameFlags = new QueryTokens();
                        queryGameFlags.Query();
                    }

                    // Waits up to one minute for the captured file, checking once a second. If it
                    // never appears, the read below finds nothing and the options are extracted.
                    DateTime expirationTime = DateTime.Now;
                    DateTime sixtySeconds = expirationTime.Add(TimeSpan.FromMinutes(1));
                    while (!File.Exists(sciDOSFlagsPath))
                    {
                        if (DateTime.Now > sixtySeconds)
                        {
                            break;
                        }

                        // Thread.Sleep blocks the calling thread, so when this runs on the UI
                        // thread the form does not respond during the wait.
                        Thread.Sleep(TimeSpan.FromSeconds(1));
                    }

                    // A missing or locked file throws, and the swallowed exception leaves
                    // sciDOSFlagsTXT with whatever it held before.
                    try
                    {
                        sciDOSFlagsTXT = File.ReadAllText(sciDOSFlagsPath);
                    }
                    catch { } 

                    // The captured file is deleted after display so the poll above waits for fresh
                    // output on the next query instead of finding this one at once.
                    if (!string.IsNullOrEmpty(sciDOSFlagsTXT))
                    {
                        flagsTxtBox.Text = sciDOSFlagsTXT;
                        File.Delete(sciDOSFlagsPath);
                    }

                    if (string.IsNullOrEmpty(sciDOSFlagsTXT))
                    {
                        ExtractFlags(GetSCIGame.sciDOSInterp);
                    }
                }

                // Processes Windows interpreters
                if ((inputEXE == sciWinInterp))
                {
                    // Windows interpreters with a version starting 0 or 1 return here without
                    // running or extracting, so winFlagsTxtBox keeps its text. The single |
                    // evaluates both tests but gives the same result as ||.
                    if ((sciWinInterpVersion.StartsWith("0") | sciWinInterpVersion.StartsWith("1")))
                    {
                        return;
                    }

                    // A placeholder or failed version string also returns without extraction,
                    // unlike the DOS branch above.
                    if ((sciWinInterpVersion == "x.yyy.zzz") | (sciWinInterpVersion == "SCI Version detection failed"))
                    {
                        return;
                    }

                    // Adds a value under the current user's AppCompatFlags Layers key, named by
                    // the interpreter's full path, so Windows applies its 256-colour compatibility
                    // mode when the program starts. The same value is deleted near the end of this
                    // branch.
                    RegistryKey Key = Registry.CurrentUser.CreateSubKey(
                    @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers");
                    Key.SetValue(sciWinInterp, "~ 256COLOR");

                    sciWinFlagsPath = gamePath + @"\WinFlags.txt";

                    // The PE header picks the launch method: a header that is not 32-bit runs
                    // through otvdmw.exe, a 32-bit one is started directly.
                    PeHeaderReader peReader = new PeHeaderReader(inputEXE);
                    if (peReader.Is32BitHeader == false)
                    {
                        batchFilePath = gamePath + @"\flags.bat";

                        // Two-line batch: the first line sets PATH to the folder in wineVDMPath so
                        // otvdmw.exe can be found, the second runs the interpreter under it with
                        // output sent to WinFlags.txt.
                        batchContents = "path \"" + wineVDMPath + "\"" + "\r\n" + "otvdmw.exe " + Path.GetFileName(sciWinInterp) + " - >WinFlags.txt";
                        File.WriteAllText(batchFilePath, batchContents);

                        Process process = new Process();
                        try
                        {
                            process.StartInfo.FileName = batchFilePath;
                            process.StartInfo.LoadUserProfile = true;
                            process.StartInfo.WorkingDirectory = gamePath;
                            process.StartInfo.UseShellExecute = false;
                            // WaitForExit blocks until the batch has finished, so the output file
                            // is read only after the batch is done.
                            process.Start();
                            process.WaitForExit();

                            // A failed start or a missing output file is swallowed by the empty
                            // catch, leaving sciWinFlagsTXT as it was.
                            sciWinFlagsTXT = File.ReadAllText(sciWinFlagsPath);
                        }
                        catch { }
                    }

                    if (peReader.Is32BitHeader == true)
                    {
                        // Run directly with "-"; what it prints is read back as the batch output is.
                        Process process = new Process();
                        try
                        {
                            process.StartInfo.FileName = sciWinInterp;
                            process.StartInfo.Arguments = "-";
                            process.StartInfo.WorkingDirectory = gamePath;
                            process.StartInfo.UseShellExecute = false;
                            process.StartInfo.RedirectStandardOutput = true;
                            process.Start();
                            // Standard output is read to its end before WaitForExit; waiting first
                            // could hang if the child fills the pipe buffer and blocks.
                            sciWinFlagsTXT = process.StandardOutput.ReadToEnd();
                            process.WaitForExit();
                        }
                        catch { }
                    }

                    if (!string.IsNullOrEmpty(sciWinFlagsTXT))
                    {
                        string winPATHSTXT = string.Empty;
                        string winTOKENSTXT = string.Empty;
                        string winCOMMAND_LINE_ARGUMENTSTXT = string.Empty;
                        string winSYSTEM_MEMORYTXT = string.Empty;
                        string winINTERPRETER_VERSIONTXT = string.Empty;
                        string winVERSION_STAMPTXT = string.Empty;

                        // Moves VERSION STAMP: onto a line of its own when it follows other text,
                        // so the line scan below can match it by its start.
                        sciWinFlagsTXT = sciWinFlagsTXT.Replace("VERSION STAMP:", "\r\nVERSION STAMP:");
                        sciWinFlagsTXT = sciWinFlagsTXT.TrimEnd();

                        string text = string.Empty;
                        string PATHS;

                        // Splitting on the characters \r and \n with RemoveEmptyEntries gives one
                        // entry per non-blank line.
                        string[] lines = sciWinFlagsTXT.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        foreach (string line in lines)
                        {
                            if (!(string.IsNullOrEmpty(line)))
                            {
                                // Each single-line section is captured whole; if a heading starts
                                // more than one line, the last such line wins.
                                if (line.StartsWith("PATHS"))
                                {
                                    winPATHSTXT = line.TrimEnd();
                                }

                                if (line.StartsWith("SYSTEM MEMORY"))
                                {
                                    winSYSTEM_MEMORYTXT = line.TrimEnd();
                                }

                                if (line.StartsWith("INTERPRETER VERSION"))
                                {
                                    winINTERPRETER_VERSIONTXT = line.TrimEnd();
                                }

                                if (line.StartsWith("VERSION STAMP"))
                                {
                                    winVERSION_STAMPTXT = line.TrimEnd();
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(sciWinFlagsTXT))
                        {
                            if (!string.IsNullOrEmpty(winPATHSTXT))
                            {
                                text = sciWinFlagsTXT.Replace(winPATHSTXT, string.Empty);
                            }

                            if (!string.IsNullOrEmpty(winSYSTEM_MEMORYTXT))
                            {
                                text = text.Replace(winSYSTEM_MEMORYTXT, string.Empty);
                            }

                            if (!string.IsNullOrEmpty(winINTERPRETER_VERSIONTXT))
                            {
                                text = text.Replace(winINTERPRETER_VERSIONTXT, string.Empty);
                            }

                            if (!string.IsNullOrEmpty(winVERSION_STAMPTXT))
                            {
                                text = text.Replace(winVERSION_STAMPTXT, string.Empty);
                            }

                            // Takes everything after the first COMMAND-LINE and puts the heading
                            // back in front. Text without COMMAND-LINE leaves this part empty.
                            if (sciWinFlagsTXT.Contains("COMMAND-LINE"))
                            {
                                // Split()[1] is the text after the first COMMAND-LINE, ending at a
                                // second COMMAND-LINE if there is one. Split drops the word
                                // itself, so it is put back with a leading line break.
                                winCOMMAND_LINE_ARGUMENTSTXT = "\r\nCOMMAND-LINE" + ((sciWinFlagsTXT.Split(new string[] { "COMMAND-LINE" }, StringSplitOptions.None)[1]));
                            }
                            // Strips the single-line sections that may trail into the command-line
                            // part, since each is placed on its own at the end.
                            if (!string.IsNullOrEmpty(winCOMMAND_LINE_ARGUMENTSTXT))
                            {
                                if (!string.IsNullOrEmpty(winSYSTEM_MEMORYTXT))
                                {
                                    winCOMMAND_LINE_ARGUMENTSTXT = winCOMMAND_LINE_ARGUMENTSTXT.Replace(winSYSTEM_MEMORYTXT, string.Empty);
                                }

                                if (!string.IsNullOrEmpty(winINTERPRETER_VERSIONTXT))
                                {
                                    winCOMMAND_LINE_ARGUMENTSTXT = winCOMMAND_LINE_ARGUMENTSTXT.Replace(winINTERPRETER_VERSIONTXT, string.Empty);
                                }

                                if (!string.IsNullOrEmpty(winVERSION_STAMPTXT))
                                {
                                    winCOMMAND_LINE_ARGUMENTSTXT = winCOMMAND_LINE_ARGUMENTSTXT.Replace(winVERSION_STAMPTXT, string.Empty);
                                }

                                winCOMMAND_LINE_ARGUMENTSTXT = winCOMMAND_LINE_ARGUMENTSTXT.TrimEnd();
                                // Removes the cleaned section from the full text so the token
                                // section taken next does not repeat it.
                                sciWinFlagsTXT = sciWinFlagsTXT.Replace(winCOMMAND_LINE_ARGUMENTSTXT, string.Empty);
                            }

                            // Everything after the first TOKENS and before the next COMMAND-LINE
                            // is taken as the token section. Text without TOKENS leaves it empty.
                            if (sciWinFlagsTXT.Contains("TOKENS"))
                            {
                                winTOKENSTXT = sciWinFlagsTXT.Split(new string[] { "TOKENS" }, StringSplitOptions.None)[1];
                            }
                            // With no TOKENS in the text this yields just the bare heading TOKENS.
                            // Cutting at COMMAND-LINE keeps any remaining argument text out of the
                            // token section.
                            winTOKENSTXT = "TOKENS" + (winTOKENSTXT.Split(new string[] { "COMMAND-LINE" }, StringSplitOptions.None)[0]);

                            // Single-line sections are stripped from the tokens too, as they are
                            // added back later as separate parts.
                            if (!string.IsNullOrEmpty(winSYSTEM_MEMORYTXT))
                            {
                                winTOKENSTXT = winTOKENSTXT.Replace(winSYSTEM_MEMORYTXT, string.Empty);
                            }

                            if (!string.IsNullOrEmpty(winVERSION_STAMPTXT))
                            {
                                winTOKENSTXT = winTOKENSTXT.Replace(winVERSION_STAMPTXT, string.Empty);
                            }

                            if (!string.IsNullOrEmpty(winINTERPRETER_VERSIONTXT))
                            {
                                winTOKENSTXT = winTOKENSTXT.Replace(winINTERPRETER_VERSIONTXT, string.Empty);
                            }

                            winTOKENSTXT = winTOKENSTXT.TrimEnd();
                        }

                        // Paths
                        string[] arrayOfSEARCH_PATHSTXT = winPATHSTXT.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        // Example: 'PATHS: C:\GAME C:\GAME\SAVE' splits on spaces into three
                        // words. 'PATHS:' is dropped because it contains PATHS, and the other two
                        // become '  C:\GAME' and '  C:\GAME\SAVE', each on its own line.
                        PATHS = "";
                        foreach (string arrayOfWinPATHSTXTLine in arrayOfSEARCH_PATHSTXT)
                        {
                            if (!(string.IsNullOrEmpty(arrayOfWinPATHSTXTLine)) && (!(arrayOfWinPATHSTXTLine.Contains("PATHS"))))
                            {
                                PATHS = Convert.ToString(PATHS + Convert.ToString("  " + arrayOfWinPATHSTXTLine)) + "\r\n";
                            }
                        }

                        if (!string.IsNullOrEmpty(PATHS))
                        {
                            // The heading is added only when at least one path was kept, and the
                            // trailing line break is trimmed before it is prefixed.
                            PATHS = Convert.ToString("\r\nPATHS:\r\n") + PATHS.TrimEnd();
                        }

                        //// Assemble the cleaned lists together in an arbitrary order defined here starting with Flags but preceding with tokens
                        if (!(string.IsNullOrEmpty(winCOMMAND_LINE_ARGUMENTSTXT)))
                        {
                            // Leading line breaks separate the sections once they are joined
                            // below; an empty section gets none, so it adds nothing to the result.
                            winCOMMAND_LINE_ARGUMENTSTXT = Convert.ToString("\r\n") + winCOMMAND_LINE_ARGUMENTSTXT;
                        }

                        if (!(string.IsNullOrEmpty(winINTERPRETER_VERSIONTXT)))
                        {
                            winINTERPRETER_VERSIONTXT = Convert.ToString("\r\n\r\n") + winINTERPRETER_VERSIONTXT;
                        }

                        if (!(string.IsNullOrEmpty(winVERSION_STAMPTXT)))
                        {
                            winVERSION_STAMPTXT = Convert.ToString("\r\n\r\n") + winVERSION_STAMPTXT;
                        }

                        if (!(string.IsNullOrEmpty(winSYSTEM_MEMORYTXT)))
                        {
                            winSYSTEM_MEMORYTXT = Convert.ToString("\r\n\r\n") + winSYSTEM_MEMORYTXT;
                        }

                        // Final order: tokens, paths, command-line arguments, interpreter version,
                        // version stamp, system memory. The result replaces the raw captured text.
                        sciWinFlagsTXT = winTOKENSTXT + "\r\n" + PATHS + winCOMMAND_LINE_ARGUMENTSTXT + winINTERPRETER_VERSIONTXT + winVERSION_STAMPTXT + winSYSTEM_MEMORYTXT;

                        winFlagsTxtBox.Text = sciWinFlagsTXT;
                    }

                    // sciWinFlagsTXT may still hold text from an earlier call here, in which case
                    // no extraction takes place.
                    if (string.IsNullOrEmpty(sciWinFlagsTXT))
                    {
                        ExtractFlags(sciWinInterp);
                    }

                    // Cleanup - Removes the temporary scripts and registry key
                    try
                    {
                        // Deletes the batch and the captured output so a later run starts with
                        // neither. File.Delete does nothing for a missing file, and other errors,
                        // such as a file still in use, are swallowed.
                        File.Delete(batchFilePath);
                        File.Delete(sciWinFlagsPath);
                    }
                    catch { }

                    // Removes the compatibility value added at the start of this branch, through
                    // the key opened there; rk is disposed on leaving the block.
                    using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers", true))
                    {
                        Key.DeleteValue(sciWinInterp);
                    }
                }
            }    

            // LSCI
            if (isLSCI)
            {
                // The LSCI DOS interpreter is run here with no version check first.
                if (inputEXE == lsciDOSInterp)
                {
                    QueryTokens.gamePath = gamePath;

                    flagsTxtBox.Text = null;
                    lsciDOSFlagsPath = gamePath + @"\Flags.txt";

                    batchFilePath = gamePath + @"\flags.bat";

                    // The batch always names TSNEXEC.EXE, whatever file lsciDOSInterp points to.
                    batchContents = @"TSNEXEC.EXE" + " - >flags.txt";
                    File.WriteAllText(batchFilePath, batchContents);

                    // As in the SCI DOS branch, the test uses the current contents of
                    // lsciDOSFlagsTXT as a path before starting Query.
                    if (!File.Exists(lsciDOSFlagsTXT))
                    {
                        gameEXEName = Path.GetFileName(GetLSCIGame.lsciDOSInterp);

                        QueryTokens queryGameFlags = new QueryTokens();
                        queryGameFlags.Query();
                    }

                    // Same one-minute poll as the SCI DOS path. A timeout falls back to extraction.
                    DateTime expirationTime = DateTime.Now;
                    DateTime sixtySeconds = expirationTime.Add(TimeSpan.FromMinutes(1));
                    while (!File.Exists(lsciDOSFlagsPath))
                    {
                        if (DateTime.Now > sixtySeconds)
                        {
                            break;
                        }

                        Thread.Sleep(TimeSpan.FromSeconds(1));
                    }

                    try
                    {
                        lsciDOSFlagsTXT = File.ReadAllText(lsciDOSFlagsPath);
                    }
                    catch { }

                    // Unlike the SCI DOS branch, Flags.txt is not deleted after it is read.
                    if (!string.IsNullOrEmpty(lsciDOSFlagsTXT))
                    {
                        flagsTxtBox.Text = lsciDOSFlagsTXT;
                    }

                    // Only an empty field leads to extraction, and ExtractFlags fills
                    // lsciDOSFlagsTXT in that case.
                    if (string.IsNullOrEmpty(lsciDOSFlagsTXT))
                    {
                        ExtractFlags(lsciDOSInterp);
                    }
                }

                if ((inputEXE == lsciWinInterp))
                {
                    // The same version rules as the SCI Windows branch apply: an early,
                    // placeholder or failed version returns with no run and no extraction.
                    if ((lsciWinInterpVersion.StartsWith("0") | lsciWinInterpVersion.StartsWith("1")))
                    {
                        return;
                    }

                    if ((lsciWinInterpVersion == "x.yyy.zzz") || (lsciWinInterpVersion == "LSCI Version detection failed"))
                    {
                        return;
                    }

                    RegistryKey Key = Registry.CurrentUser.CreateSubKey(
                    @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers");
                    Key.SetValue(lsciWinInterp, "~ 256COLOR");

                    lsciWinFlagsPath = gamePath + @"\WinFlags.txt";

                    PeHeaderReader peReader = new PeHeaderReader(inputEXE);
                    // 16-bit branch: runs through otvdmw.exe as in the SCI branch, but from
                    // WinFlags.bat. The finally block removes the compatibility value whether or
                    // not the run succeeded.
                    if (peReader.Is32BitHeader == false)
                    {
                        batchFilePath = gamePath + @"\WinFlags.bat";

                        batchContents = "path \"" + wineVDMPath + "\"" + "\r\n" + "otvdmw.exe " + Path.GetFileName(lsciWinInterp) + " - >WinFlags.txt";
                        File.WriteAllText(batchFilePath, batchContents);

                        Process process = new Process();
                        try
                        {
                            process.StartInfo.FileName = batchFilePath;
                            process.StartInfo.LoadUserProfile = true;
                            process.StartInfo.WorkingDirectory = gamePath;
                            process.StartInfo.UseShellExecute = false;
                            process.Start();
                            process.WaitForExit();

                            lsciWinFlagsTXT = File.ReadAllText(lsciWinFlagsPath);
                        }
                        catch { }
                        finally
                        {
                            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers", true))
                            {
                                Key.DeleteValue(lsciWinInterp);
                            }
                        }
                    }
                    // 32-bit branch: the batch starts the interpreter directly with output to
                    // WinFlags.txt and no console window. ReadAllText here is outside any try, so
                    // an exception from it reaches the caller.
                    if (peReader.Is32BitHeader == true)
                    {
                        batchFilePath = gamePath + @"\WinFlags.bat";

                        batchContents = Path.GetFileName(lsciWinInterp) + " - >WinFlags.txt";
                        File.WriteAllText(batchFilePath, batchContents);

                        Process process = new Process();
                        process.StartInfo.UseShellExecute = false;
                        process.StartInfo.FileName = batchFilePath;
                        process.StartInfo.WorkingDirectory = gamePath;
                        process.StartInfo.CreateNoWindow = true;
                        process.EnableRaisingEvents = true;
                        process.Start();
                        process.WaitForExit();

                        lsciWinFlagsTXT = File.ReadAllText(lsciWinFlagsPath);
                    }

                    // Formats winFlagsTxtBox content
                    if (!string.IsNullOrEmpty(lsciWinFlagsTXT))
                    {
                        string PATHS_CLEANED = string.Empty;
                        string flagsToken = string.Empty;

                        // Splits on the exact \r\n pair, used as a regex pattern, so blank lines
                        // remain as empty entries and are kept in the token text.
                        foreach (string winFlaglines in System.Text.RegularExpressions.Regex.Split(lsciWinFlagsTXT, "\r\n"))
                        {
                            // Only a line beginning exactly with PATHS: is treated as the path
                            // list; if several do, the last one is kept.
                            if (winFlaglines.StartsWith("PATHS:"))
                            {
                                winFlaglines.Trim();
                                // Each space becomes a line break plus a two-space indent, then
                                // the break after the heading is swapped for one before it.
                                // Example: 'PATHS: C:\A C:\B' becomes '\r\nPATHS:C:\A\r\n  C:\B'.
                                PATHS_CLEANED = winFlaglines.Replace(" ", "\r\n  ");
                                PATHS_CLEANED = PATHS_CLEANED.Replace("PATHS:\r\n  ", "\r\nPATHS:");
                            }
                            else
                            {
                                flagsToken = flagsToken + winFlaglines + Environment.NewLine;
                            }
                        }

                        // A line break before each known heading leaves a blank line between
                        // sections.
                        flagsToken = flagsToken.Replace("COMMAND-LINE ARGUMENTS", "\r\nCOMMAND-LINE ARGUMENTS");
                        flagsToken = flagsToken.Replace("SYSTEM MEMORY", "\r\nSYSTEM MEMORY");
                        flagsToken = flagsToken.Replace("INTERPRETER VERSION", "\r\nINTERPRETER VERSION");

                        // Paths always go last. The formatted text is stored back in
                        // lsciWinFlagsTXT, so later calls see the displayed form.
                        flagsToken = flagsToken + PATHS_CLEANED;
                        lsciWinFlagsTXT = flagsToken;
                        winFlagsTxtBox.Text = flagsToken;
                    }

                    if (string.IsNullOrEmpty(lsciWinFlagsTXT))
                    {
                        ExtractFlags(lsciWinInterp);
                    }
                }
            }
        }

        /// <summary>
        /// Builds an option list from the interpreter file when running it gave nothing. Each
        /// branch loads the interpreter through GetSCIGame or GetLSCIGame and parses tokens from
        /// its flagStr. It then orders flags found in KnownFlags.knownFlagsList first and appends
        /// each flag to the per-interpreter text field, one per line with a leading space.
        /// </summary>
        private void ExtractFlags(string inputEXE)
        {
            if (isAGI || isPreAGI || isPostSCI || isOther)
            {
                return;
            }

            // SCI Engine DOS interp (e.g. SIERRA.EXE) processing
            if (isSCI)
            {
                if (inputEXE == sciDOSInterp)
                {
                    // The calls run in this order: locate, decompress, read the version, then
                    // parse tokens from GetSCIGame.flagStr. Unlike the other branches,
                    // GetSCIGame.flagList is not cleared first.
                    GetSCIGame.GetInterpEXE();
                    GetSCIGame.DecompressInterp(inputEXE);
                    GetSCIGame.GetSCIVersion(inputEXE);
                    GetSCIGame.GetConfigTokens(GetSCIGame.flagStr);
                    flagList = GetSCIGame.flagList;

                    KnownFlags.SetKnownFlags();

                    // Combine flags in a known order
                    List<string> flagsListTrimmed = new List<string>();
                    foreach (string flag in GetSCIGame.flagList)
                    {
                        if (!(string.IsNullOrEmpty(flag)))
                        {
                            flagsListTrimmed.Add(flag.Trim());
                        }
                    }

                    // Intersect keeps knownFlagsList order and drops duplicates; Except keeps the
                    // found order, also without duplicates. Example: known [-a, -b, -c] and found
                    // [-c, -x, -a, -x] give [-a, -c] and [-x], so flagList becomes [-a, -c, -x].
                    IEnumerable<string> intersectKnownFlagsTXT = KnownFlags.knownFlagsList.Intersect(flagsListTrimmed);
                    var withNewFlagsTXT = flagsListTrimmed.Except(KnownFlags.knownFlagsList);
                    flagList = intersectKnownFlagsTXT.Concat(withNewFlagsTXT).ToList();

                    foreach (string flag in flagList)
                    {
                        string tabFlag = flag;
                        if (!string.IsNullOrEmpty(flag))
                        {
                            tabFlag = flag.Trim();
                        }

                        // An empty field starts a new list. Otherwise a flag is appended only when
                        // its text is not already a substring of the field, so a flag contained in
                        // an earlier flag or in previously captured text is skipped.
                        if (string.IsNullOrEmpty(sciDOSFlagsTXT))
                        {
                            sciDOSFlagsTXT = " " + tabFlag + "\r\n";
                        }
                        else if (!sciDOSFlagsTXT.Contains(tabFlag))
                        {
                            sciDOSFlagsTXT = sciDOSFlagsTXT + " " + tabFlag + "\r\n";
                        }
                    }

                    flagsTxtBox.Text = sciDOSFlagsTXT;
                }

                // Runs for every SCI call, so a call for the Windows interpreter also refreshes
                // the DOS box from sciDOSFlagsTXT.
                flagsTxtBox.Text = sciDOSFlagsTXT;

                // SCI Engine Windows interp (e.g. SIERRAW.EXE) processing
                if (inputEXE == sciWinInterp)
                {
                    GetSCIGame.GetInterpEXE();
                    GetSCIGame.DecompressInterp(inputEXE);
                    // The Windows branch clears the shared flag list before parsing and does not
                    // read the version.
                    GetSCIGame.flagList.Clear();
                    GetSCIGame.GetConfigTokens(GetSCIGame.flagStr);
                    KnownFlags.SetKnownFlags();

                    // Combine flags in a known order
                    List<string> flagsListTrimmed = new List<string>();
                    foreach (string flag in GetSCIGame.flagList)
                    {
                        if (!(string.IsNullOrEmpty(flag)))
                        {
                            // Entries are kept as found, untrimmed, so the comparison with the
                            // known list uses their raw text; trimming happens only when each is
                            // written out.
                            flagsListTrimmed.Add(flag);
                        }
                    }

                    IEnumerable<string> intersectKnownFlagsTXT = KnownFlags.knownFlagsList.Intersect(flagsListTrimmed);
                    var withNewFlagsTXT = flagsListTrimmed.Except(KnownFlags.knownFlagsList);
                    flagList = intersectKnownFlagsTXT.Concat(withNewFlagsTXT).ToList();

                    foreach (string flag in flagList)
                    {
                        string tabFlag = flag;
                        if (!string.IsNullOrEmpty(flag))
                        {
                            tabFlag = flag.Trim();
                        }

                        if (string.IsNullOrEmpty(sciWinFlagsTXT))
                        {
                            sciWinFlagsTXT = " " + tabFlag + "\r\n";
                        }
                        else if (!sciWinFlagsTXT.Contains(tabFlag))
                        {
                            sciWinFlagsTXT = sciWinFlagsTXT + " " + tabFlag + "\r\n";
                        }
                    }

                    winFlagsTxtBox.Text = sciWinFlagsTXT;
                }
            }

            // LSCI (Includes 68HC11) DOS and Windows interp(s)
            if (isLSCI)
            {
                // Once LSCI DOS text exists, the DOS branch is skipped; the Windows one still runs.
                if ((inputEXE == lsciDOSInterp) && !(string.IsNullOrEmpty(lsciDOSFlagsTXT)))
                {
                    return;
                }

                // LSCI Engine DOS interp (e.g. TSNEXEC.EXE) processing
                if (inputEXE == lsciDOSInterp)
                {
                    GetLSCIGame.GetInterpEXE();
                    GetLSCIGame.DecompressInterp(inputEXE);
                    // Clears the shared list so tokens from an earlier interpreter do not carry
                    // over into this one.
                    GetLSCIGame.flagList.Clear();
                    GetLSCIGame.GetConfigTokens(GetLSCIGame.flagStr);
                    KnownFlags.SetKnownFlags();

                    // Combine flags in a known order
                    List<string> flagsListTrimmed = new List<string>();
                    foreach (string flag in GetLSCIGame.flagList)
                    {
                        if (!(string.IsNullOrEmpty(flag)))
                        {
                            // DOS entries are trimmed before comparison, as in the SCI DOS branch.
                            flagsListTrimmed.Add(flag.Trim());
                        }
                    }

                    // Same ordering as the SCI branches: known flags first in known order, then
                    // unknown ones in the order found.
                    IEnumerable<string> intersectKnownFlagsTXT = KnownFlags.knownFlagsList.Intersect(flagsListTrimmed);
                    var withNewFlagsTXT = flagsListTrimmed.Except(KnownFlags.knownFlagsList);
                    flagList = intersectKnownFlagsTXT.Concat(withNewFlagsTXT).ToList();

                    foreach (string flag in flagList)
                    {
                        string tabFlag = flag;
                        if (!string.IsNullOrEmpty(flag))
                        {
                            tabFlag = flag.Trim();
                        }

                        // Same substring rule as above; this runs only when lsciDOSFlagsTXT was
                        // empty on entry, because of the early return.
                        if (string.IsNullOrEmpty(lsciDOSFlagsTXT))
                        {
                            lsciDOSFlagsTXT = " " + tabFlag + "\r\n";
                        }
                        else if (!lsciDOSFlagsTXT.Contains(tabFlag))
                        {
                            lsciDOSFlagsTXT = lsciDOSFlagsTXT + " " + tabFlag + "\r\n";
                        }
                    }

                    flagsTxtBox.Text = lsciDOSFlagsTXT;
                }

                // LSCI Engine Windows interp (e.g. HC11EXEC.EXE) processing
                if (inputEXE == lsciWinInterp)
                {
                    // Same steps as the SCI Windows branch, on the LSCI loader.
                    GetLSCIGame.GetInterpEXE();
                    GetLSCIGame.DecompressInterp(inputEXE);
                    GetLSCIGame.flagList.Clear();
                    GetLSCIGame.GetConfigTokens(GetLSCIGame.flagStr);
                    KnownFlags.SetKnownFlags();

                    // Combine flags in a known order
                    List<string> flagsListTrimmed = new List<string>();
                    foreach (string flag in GetLSCIGame.flagList)
                    {
                        if (!(string.IsNullOrEmpty(flag)))
                        {
                            // Kept untrimmed for the comparison, as in the SCI Windows branch.
                            flagsListTrimmed.Add(flag);
                        }
                    }

                    IEnumerable<string> intersectKnownFlagsTXT = KnownFlags.knownFlagsList.Intersect(flagsListTrimmed);
                    var withNewFlagsTXT = flagsListTrimmed.Except(KnownFlags.knownFlagsList);
                    flagList = intersectKnownFlagsTXT.Concat(withNewFlagsTXT).ToList();

                    foreach (string flag in flagList)
                    {
                        string tabFlag = flag;
                        if (!string.IsNullOrEmpty(flag))
                        {
                            tabFlag = flag.Trim();
                        }

                        // Appends to any text already in lsciWinFlagsTXT, including formatted
                        // output that QueryFlags stored there.
                        if (string.IsNullOrEmpty(lsciWinFlagsTXT))
                        {
                            lsciWinFlagsTXT = " " + tabFlag + "\r\n";
                        }
                        else if (!lsciWinFlagsTXT.Contains(tabFlag))
                        {
                            lsciWinFlagsTXT = lsciWinFlagsTXT + " " + tabFlag + "\r\n";
                        }
                    }

                    // Shows the combined list in the Windows box, replacing what it held.
                    winFlagsTxtBox.Text = lsciWinFlagsTXT;
                }
            }
        }
    }
}
