/*
 * Collects the startup flags of an SCI or LSCI game interpreter and shows them in two text boxes,
 * flagsTxtBox for DOS and winFlagsTxtBox for Windows. QueryFlags first tries to run the
 * interpreter with a "-" argument, through a batch file or directly, and redirects what it prints
 * into Flags.txt or WinFlags.txt in the game folder. That text is read back and, for SCI, cut into
 * TOKENS, PATHS, COMMAND-LINE and version or memory lines, which are then joined again in a fixed
 * order. When no text comes back, ExtractFlags builds a flag list from the GetSCIGame or
 * GetLSCIGame token calls, ordered against KnownFlags.knownFlagsList. Both methods share the four
 * flag-text fields and the batch fields, so what one leaves in them is what the other appends to
 * or reformats.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SierraVersionTool
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Picks a branch by comparing inputEXE with the four interpreter fields; an input that
        /// matches none of them only gets the folder checks at the top. Every branch leaves its
        /// text in a shared field and a text box, and calls ExtractFlags when its run gave no text.
        /// </summary>
        private void QueryFlags(string inputEXE)
        {
            // Only SCI and LSCI games go further; for the other four kinds nothing is written, run
            // or shown.
            if (isAGI || isPreAGI || isPostSCI || isOther)
                return;

            // A file named debug next to the tool's own assembly turns this method off before
            // anything is written into the game folder.
            if (File.Exists(assemblyPath + "\\debug"))
                return;

            var directoryInfo = new DirectoryInfo(gamePath);

            if (directoryInfo.Attributes.HasFlag(FileAttributes.ReadOnly))
                MessageBox.Show("is ReadOnly");

            if (Directory.Exists(gamePath))
            {
                // A read-only game folder stops the run here, before any batch file or output file
                // is written into it.
                if (directoryInfo.Attributes.HasFlag(FileAttributes.ReadOnly))
                {
                    MessageBox.Show("is ReadOnly");

                    return;
                }

                // The input is tested against the DOS interpreter first and then against the
                // Windows one, each with its own equality test.
                if (isSCI)
                {

                    #region DOS - SCI

                    if (inputEXE == sciDOSInterp)
                    {
                        #region - Known Good Flags

                        // Interpreters whose version begins "0." or "1." are never run; their
                        // flags come only from the token calls in ExtractFlags.
                        if (sciDOSInterpVersion.StartsWith("0.") || sciDOSInterpVersion.StartsWith("1."))
                        {
                            #region - Old DOS Flags

                            ExtractFlags(GetSCIGame.sciDOSInterp);

                            #endregion

                            return;
                        }
                        else if (sciDOSInterpVersion == "x.yyy.zzz" ||
                                 sciDOSInterpVersion == "SCI Version detection failed")
                        {
                            #region - Unknown DOS Flags

                            ExtractFlags(sciDOSInterp);

                            #endregion

                            return;
                        } 
                        else
                        {

                            #region - Known Good DOS Flags

                            // QueryTokens reads this static gamePath, so it must be set before
                            // Query runs.
                            QueryTokens.gamePath = gamePath;
                            // Flags.txt is the file the batch redirects into; its name is matched
                            // case-insensitively by the Windows file system, so "flags.txt" in the
                            // batch and "Flags.txt" here are the same file.
                            sciDOSFlagsPath = gamePath + "\\Flags.txt";
                            // Cleared so that a failed run leaves it empty, which both skips the
                            // layout below and lets ExtractFlags start a fresh list at the end.
                            sciDOSFlagsTXT = string.Empty;

                            flagsTxtBox.Text = null;
                            batchFilePath = gamePath + "\\flags.bat";
                            // The batch holds a single line: the interpreter's bare file name, the
                            // "-" argument and a redirect; for an interpreter named GAME.EXE it
                            // reads "GAME.EXE - >flags.txt".
                            batchContents = Path.GetFileName(sciDOSInterp) + " - >flags.txt";

                            // A failed write is ignored; then no batch exists and the read below
                            // only succeeds if Flags.txt is already there.
                            try
                            {
                                File.WriteAllText(batchFilePath, batchContents);
                            }
                            catch
                            {
                                // ignored
                            }

                            // An existing Flags.txt is reused without running anything, and it's
                            // deleted below once its text is shown, so the next call runs again.
                            if (!File.Exists(sciDOSFlagsPath))
                            {
                                // gameEXEName is set before Query is called and holds only the
                                // file name, without the folder.
                                gameEXEName = Path.GetFileName(GetSCIGame.sciDOSInterp);
                                var interp = new QueryTokens();
                                interp.Query();
                            }

                            // The read below follows a fixed one-second pause; if Flags.txt isn't
                            // there by then, the read fails quietly and the extraction at the end
                            // of this branch takes over.
                            Thread.Sleep(1000);

                            try
                            {
                                // A missing or locked file is swallowed and leaves sciDOSFlagsTXT
                                // empty.
                                sciDOSFlagsTXT = File.ReadAllText(sciDOSFlagsPath);
                            }
                            catch
                            {
                                // ignored
                            }

                            // The output is cut into sections and laid out again: the token list,
                            // the paths, the command-line section and then the interpreter
                            // version, version stamp and memory lines, each separated by blank
                            // lines.
                            if (!string.IsNullOrEmpty(sciDOSFlagsTXT))
                            {
                                var patString = string.Empty;
                                var cmdString = string.Empty;
                                var cmdLineString = string.Empty;
                                var memString = string.Empty;
                                var intString = string.Empty;
                                var vrsString = string.Empty;

                                // Puts a version stamp that follows other text on the same line
                                // onto its own line, so "INTERPRETER VERSION 2VERSION STAMP: 7"
                                // becomes two lines that the loop below can find by their start.
                                sciDOSFlagsTXT = sciDOSFlagsTXT.Replace("VERSION STAMP:", "\r\nVERSION STAMP:");
                                sciDOSFlagsTXT = sciDOSFlagsTXT.TrimEnd();

                                // Splitting on both '\r' and '\n' with empty entries removed turns
                                // each "\r\n" into one break, so no blank lines reach the loop.
                                var lines = sciDOSFlagsTXT.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                                // Each heading is matched by the start of a line; when a heading
                                // appears twice, the later line wins.
                                foreach (var dosBits in lines)
                                {
                                    if (!string.IsNullOrEmpty(dosBits))
                                    {
                                        if (dosBits.StartsWith("PATHS"))
                                            patString = dosBits.TrimEnd();
                                        if (dosBits.StartsWith("SYSTEM MEMORY"))
                                            memString = dosBits.TrimEnd();
                                        if (dosBits.StartsWith("INTERPRETER VERSION"))
                                            intString = dosBits.TrimEnd();
                                        if (dosBits.StartsWith("VERSION STAMP"))
                                            vrsString = dosBits.TrimEnd();
                                    }
                                }

                                if (!string.IsNullOrEmpty(sciDOSFlagsTXT))
                                {
                                    // cmdString starts as the whole text minus the paths line;
                                    // with no PATHS line it stays empty, and the Replace calls
                                    // that follow leave it empty.
                                    if (!string.IsNullOrEmpty(patString))
                                        cmdString = sciDOSFlagsTXT.Replace(patString, string.Empty);
                                    if (!string.IsNullOrEmpty(memString))
                                        cmdString = cmdString.Replace(memString, string.Empty);
                                    if (!string.IsNullOrEmpty(intString))
                                        cmdString = cmdString.Replace(intString, string.Empty);
                                    if (!string.IsNullOrEmpty(vrsString))
                                        cmdString = cmdString.Replace(vrsString, string.Empty);

                                    // Output without "COMMAND-LINE" leaves cmdLineString empty. For
                                    // "TOKENS\r\n -a\r\nCOMMAND-LINE ARGUMENTS\r\n -x", cmdLineString
                                    // becomes "\r\nCOMMAND-LINE ARGUMENTS\r\n -x".
                                    if (sciDOSFlagsTXT.Contains("COMMAND-LINE"))
                                        cmdLineString = "\r\nCOMMAND-LINE" +
                                                 sciDOSFlagsTXT.Split(new[] { "COMMAND-LINE" },
                                                     StringSplitOptions.None)[1];

                                    if (!string.IsNullOrEmpty(cmdLineString))

                                    {
                                        // The command-line section runs to the end of the text, so
                                        // the version, stamp and memory lines that follow it are
                                        // cut out of it here.
                                        if (!string.IsNullOrEmpty(memString))
                                            cmdLineString = cmdLineString.Replace(memString, string.Empty);
                                        if (!string.IsNullOrEmpty(intString))
                                            cmdLineString = cmdLineString.Replace(intString, string.Empty);
                                        if (!string.IsNullOrEmpty(vrsString))
                                            cmdLineString = cmdLineString.Replace(vrsString, string.Empty);

                                        cmdLineString = cmdLineString.TrimEnd();
                                        // The command-line section is taken out of the full text
                                        // so it shows up only once, in cmdLineString, in the final
                                        // layout.
                                        sciDOSFlagsTXT = sciDOSFlagsTXT.Replace(cmdLineString, string.Empty);
                                    }

                                    // Keeps the text between the first "TOKENS" and the next
                                    // "COMMAND-LINE", putting back the word TOKENS because Split
                                    // drops the separator. Output without "TOKENS" keeps the text
                                    // taken so far.
                                    if (sciDOSFlagsTXT.Contains("TOKENS"))
                                        cmdString = sciDOSFlagsTXT.Split(new[] { "TOKENS" }, StringSplitOptions.None)[1];
                                    // Splitting at COMMAND-LINE keeps only what comes before that
                                    // heading; with no such heading Split returns the whole string
                                    // as element 0. From "TOKENS\r\n -a\r\nCOMMAND-LINE ..." this
                                    // gives "TOKENS\r\n -a\r\n"; with neither heading and no PATHS
                                    // line, cmdString ends up as just "TOKENS".
                                    cmdString = "TOKENS" + cmdString.Split(new[] { "COMMAND-LINE" }, StringSplitOptions.None)[0];
                                    // The heading lines that sat inside the token section are cut
                                    // out of it as well.
                                    if (!string.IsNullOrEmpty(memString))
                                        cmdString = cmdString.Replace(memString, string.Empty);
                                    if (!string.IsNullOrEmpty(memString))
                                        cmdString = cmdString.Replace(memString, string.Empty);
                                    if (!string.IsNullOrEmpty(vrsString))
                                        cmdString = cmdString.Replace(vrsString, string.Empty);
                                    if (!string.IsNullOrEmpty(intString))
                                        cmdString = cmdString.Replace(intString, string.Empty);
                                    // Trailing breaks are trimmed so the single "\r\n" added when
                                    // joining gives exactly one line break after the tokens.
                                    cmdString = cmdString.TrimEnd();
                                }

                                // The paths line is split on spaces and every part except the
                                // heading becomes an indented line; "PATHS: C:\G D:\H" gives "
                                // C:\G\r\n  D:\H\r\n".
                                var patArray = patString.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                var pathsString = string.Empty;

                                foreach (var pat in patArray)
                                {
                                    if (!string.IsNullOrEmpty(pat))
                                    {
                                        if (!pat.Contains("PATHS"))
                                            pathsString = pathsString + "  " + pat + "\r\n";
                                    }
                                }

                                // The heading goes back in front, so the example above becomes
                                // "\r\nPATHS:\r\n  C:\G\r\n  D:\H".
                                if (!string.IsNullOrEmpty(pathsString))
                                    pathsString = "\r\nPATHS:\r\n" + pathsString.TrimEnd();
                                if (!string.IsNullOrEmpty(cmdLineString))
                                    cmdLineString = "\r\n" + cmdLineString;
                                // Each of the last three lines gets a blank line in front; an
                                // empty one stays empty and adds nothing.
                                if (!string.IsNullOrEmpty(intString))
                                    intString = "\r\n\r\n" + intString;
                                if (!string.IsNullOrEmpty(vrsString))
                                    vrsString = "\r\n\r\n" + vrsString;
                                if (!string.IsNullOrEmpty(memString))
                                    memString = "\r\n\r\n" + memString;

                                // With tokens "TOKENS\r\n -a", the paths above and an interpreter
                                // line "INTERPRETER VERSION 2", the result is "TOKENS\r\n
                                // -a\r\n\r\nPATHS:\r\n  C:\G\r\n  D:\H\r\n\r\nINTERPRETER VERSION
                                // 2".
                                sciDOSFlagsTXT = cmdString + "\r\n" + pathsString + cmdLineString + intString + vrsString + memString;
                                flagsTxtBox.Text = sciDOSFlagsTXT;
                            }

                            if (!string.IsNullOrEmpty(sciDOSFlagsTXT))
                            {
                                flagsTxtBox.Text = sciDOSFlagsTXT;
                                // Deleting Flags.txt once it is shown keeps the existence test
                                // above from reusing old output on the next call.
                                File.Delete(sciDOSFlagsPath);
                            }

                            #endregion

                            // Only when both the run and the reused file gave nothing does
                            // extraction fill the box instead.
                            if (string.IsNullOrEmpty(sciDOSFlagsTXT))
                                ExtractFlags(GetSCIGame.sciDOSInterp);
                        }

                        #endregion
                    }

                    #endregion

                    #region Windows - SCI

                    // The Windows interpreter is run with the "-" argument, and what it prints
                    // goes into winFlagsTxtBox.
                    if (inputEXE == sciWinInterp)
                    {
                        // Only the first character is tested here, so a version such as "10.0"
                        // also returns; these versions get no flags at all, not even by
                        // extraction.
                        if (sciWinInterpVersion.StartsWith("0") || sciWinInterpVersion.StartsWith("1"))
                            return;
                        if (sciWinInterpVersion == "x.yyy.zzz" || sciWinInterpVersion == "SCI Version detection failed")
                            return;

                        // CreateSubKey opens the compatibility-layers key of the current user,
                        // creating it if it's missing.
                        var key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers");

                        // The value name is the interpreter path and "~ 256COLOR" asks Windows to
                        // start it in 256-color compatibility mode; the value is removed again at
                        // the end of this branch.
                        key.SetValue(sciWinInterp, "~ 256COLOR");
                        // sciWinFlagsTXT is cleared so a failed run leads to the extraction below
                        // instead of showing older text.
                        sciWinFlagsPath = gamePath + "\\WinFlags.txt";
                        sciWinFlagsTXT = string.Empty;

                        var header = new PeHeaderReader(inputEXE);
                        // Interpreters that the header reader doesn't report as 32-bit are started
                        // through a helper program instead of directly.
                        if (!header.Is32BitHeader)
                        {
                            batchFilePath = gamePath + "\\flags.bat";
                            // The batch has two lines: a path command that puts wineVDMPath on the
                            // search path, then the helper started with the interpreter's file
                            // name, "-", and a redirect into WinFlags.txt.
                            batchContents = "path \"" + wineVDMPath + "\"\r\no" + "tvdmw.exe " + Path.GetFileName(sciWinInterp) + " - >WinFlags.txt";

                            try
                            {
                                File.WriteAllText(batchFilePath, batchContents);
                            }
                            catch
                            {
                                // ignored
                            }

                            // WaitForExit holds this thread until the batch ends, so WinFlags.txt
                            // is complete before it is read.
                            var p = new Process();

                            try
                            {
                                p.StartInfo.FileName = batchFilePath;
                                p.StartInfo.LoadUserProfile = true;
                                // With the game folder as working directory, the relative names in
                                // the batch resolve there, so WinFlags.txt ends up at
                                // sciWinFlagsPath.
                                p.StartInfo.WorkingDirectory = gamePath;
                                p.StartInfo.UseShellExecute = false;
                                p.Start();
                                p.WaitForExit();

                                // Starting, waiting and reading share one try block. Any failure
                                // leaves sciWinFlagsTXT empty.
                                sciWinFlagsTXT = File.ReadAllText(sciWinFlagsPath);
                            }
                            catch
                            {
                                // ignored
                            }
                        }
                        else
                        {
                            // A 32-bit interpreter is run directly with "-", and what it prints
                            // is read back as the batch above reads WinFlags.txt.
                            try
                            {
                                var p = new Process
                                {
                                    StartInfo =
                                    {
                                        FileName = sciWinInterp, Arguments = "-", WorkingDirectory = gamePath,
                                        UseShellExecute = false, RedirectStandardOutput = true
                                    }
                                };
                                p.Start();
                                // All output is read before WaitForExit; with redirected output,
                                // waiting first could stall once the pipe buffer fills.
                                sciWinFlagsTXT = p.StandardOutput.ReadToEnd();
                                p.WaitForExit();
                            }
                            catch
                            {
                                // ignored
                            }
                        }

                        // The same cutting and layout steps as in the DOS branch are applied to
                        // the Windows output.
                        if (!string.IsNullOrEmpty(sciWinFlagsTXT))
                        {

                            #region

                            var patString = string.Empty;
                            var cmdString = string.Empty;
                            var cmdLineString = string.Empty;
                            var memString = string.Empty;
                            var intString = string.Empty;
                            var vrsString = string.Empty;

                            // A stamp glued onto the end of an earlier line is moved onto a line
                            // of its own before the split.
                            sciWinFlagsTXT = sciWinFlagsTXT.Replace("VERSION STAMP:", "\r\nVERSION STAMP:");
                            sciWinFlagsTXT = sciWinFlagsTXT.TrimEnd();

                            var lines = sciWinFlagsTXT.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                            // Each heading keeps its last matching line, as in the DOS loop.
                            for (var c = 0; c < lines.Length; ++c)
                            {
                                if (!string.IsNullOrEmpty(lines[c]))
                                {
                                    if (lines[c].StartsWith("PATHS"))
                                        patString = lines[c].TrimEnd();
                                    if (lines[c].StartsWith("SYSTEM MEMORY"))
                                        memString = lines[c].TrimEnd();
                                    if (lines[c].StartsWith("INTERPRETER VERSION"))
                                        intString = lines[c].TrimEnd();
                                    if (lines[c].StartsWith("VERSION STAMP"))
                                        vrsString = lines[c].TrimEnd();

                                }
                            }

                            if (!string.IsNullOrEmpty(sciWinFlagsTXT))
                            {
                                // Without a PATHS line cmdString stays empty here and is rebuilt
                                // from the TOKENS split further down.
                                if (!string.IsNullOrEmpty(patString))
                                    cmdString = sciWinFlagsTXT.Replace(patString, string.Empty);
                                if (!string.IsNullOrEmpty(memString))
                                    cmdString = cmdString.Replace(memString, string.Empty);
                                if (!string.IsNullOrEmpty(intString))
                                    cmdString = cmdString.Replace(intString, string.Empty);
                                if (!string.IsNullOrEmpty(vrsString))
                                    cmdString = cmdString.Replace(vrsString, string.Empty);

                                // Only the text between the first and any second COMMAND-LINE
                                // heading is kept, since element 1 of the split stops at the next
                                // occurrence.
                                if (sciWinFlagsTXT.Contains("COMMAND-LINE"))
                                    cmdLineString = "\r\nCOMMAND-LINE" +
                                             sciWinFlagsTXT.Split(new[] { "COMMAND-LINE" },
                                                 StringSplitOptions.None)[1];

                                if (!string.IsNullOrEmpty(cmdLineString))
                                {
                                    if (!string.IsNullOrEmpty(memString))
                                        cmdLineString = cmdLineString.Replace(memString, string.Empty);
                                    if (!string.IsNullOrEmpty(intString))
                                        cmdLineString = cmdLineString.Replace(intString, string.Empty);
                                    if (!string.IsNullOrEmpty(vrsString))
                                        cmdLineString = cmdLineString.Replace(vrsString, string.Empty);

                                    cmdLineString = cmdLineString.TrimEnd();
                                    // Taking the section out of the full text keeps it from
                                    // showing up again inside the token list.
                                    sciWinFlagsTXT = sciWinFlagsTXT.Replace(cmdLineString, string.Empty);
                                }

                                if (sciWinFlagsTXT.Contains("TOKENS"))
                                    cmdString = sciWinFlagsTXT.Split(new[] { "TOKENS" }, StringSplitOptions.None)[1];
                                // The token list ends at the first COMMAND-LINE heading, and the
                                // word TOKENS is put back in front.
                                cmdString = "TOKENS" + cmdString.Split(new[] { "COMMAND-LINE" }, StringSplitOptions.None)[0];

                                // Heading lines caught inside the token section are removed from
                                // it.
                                if (!string.IsNullOrEmpty(memString))
                                    cmdString = cmdString.Replace(memString, string.Empty);
                                if (!string.IsNullOrEmpty(vrsString))
                                    cmdString = cmdString.Replace(vrsString, string.Empty);
                                if (!string.IsNullOrEmpty(intString))
                                    cmdString = cmdString.Replace(intString, string.Empty);

                                // Trimming trailing breaks means the join below adds exactly one
                                // line break after the tokens.
                                cmdString = cmdString.TrimEnd();
                            }

                            var pathsString = string.Empty;
                            // Each space-separated part of the paths line except the heading
                            // becomes its own indented line.
                            var patArray = patString.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                            foreach (var pat in patArray)
                            {
                                if (!string.IsNullOrEmpty(pat))
                                {
                                    if (!pat.Contains("PATHS"))
                                        pathsString = pathsString + "  " + pat + "\r\n";
                                }
                            }

                            if (!string.IsNullOrEmpty(pathsString))
                                pathsString = "\r\nPATHS:\r\n" + pathsString.TrimEnd();
                            if (!string.IsNullOrEmpty(cmdLineString))
                                cmdLineString = "\r\n" + cmdLineString;
                            if (!string.IsNullOrEmpty(intString))
                                intString = "\r\n\r\n" + intString;
                            if (!string.IsNullOrEmpty(vrsString))
                                vrsString = "\r\n\r\n" + vrsString;
                            if (!string.IsNullOrEmpty(memString))
                                memString = "\r\n\r\n" + memString;

                            // Same order as the DOS layout: tokens, paths, command line,
                            // interpreter version, version stamp and memory.
                            sciWinFlagsTXT = cmdString + "\r\n" + pathsString + cmdLineString + intString + vrsString + memString;
                            winFlagsTxtBox.Text = sciWinFlagsTXT;

                            #endregion
                        }


                        // No output at all, from either run, falls back to extraction from the
                        // Windows interpreter.
                        if (string.IsNullOrEmpty(sciWinFlagsTXT))
                            ExtractFlags(sciWinInterp);

                        // Both deletes share one try: File.Delete doesn't throw for a file that
                        // isn't there, but a failure on the batch skips the WinFlags.txt delete.
                        try
                        {
                            File.Delete(batchFilePath);
                            File.Delete(sciWinFlagsPath);
                        }
                        catch
                        {
                            // ignored
                        }

                        // Removes the compatibility value written at the start of this branch, so
                        // the 256-color setting only applies to this run.
                        using (var staleKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers", true))
                        {
                            key.DeleteValue(sciWinInterp);
                        }
                    }

                    #endregion
                }

                #region - DOS LSCI

                // LSCI games follow the same pattern, but the DOS output is shown as it was read,
                // without the section layout.
                if (isLSCI)
                {
                    if (inputEXE == lsciDOSInterp)
                    {
                        // Query reads the static QueryTokens.gamePath, so it is set before
                        // anything else in this branch.
                        QueryTokens.gamePath = gamePath;

                        flagsTxtBox.Text = null;
                        lsciDOSFlagsPath = gamePath + "\\Flags.txt";
                        batchFilePath = gamePath + "\\flags.bat";
                        // For an interpreter named GAME.EXE the batch line is "GAME.EXE -
                        // >flags.txt", the same form as for SCI.
                        batchContents = Path.GetFileName(lsciDOSInterp) + " - >flags.txt";

                        try
                        {
                            File.WriteAllText(batchFilePath, batchContents);
                        }
                        catch
                        {
                            // ignored
                        }

                        // An existing Flags.txt is reused without running anything, and this
                        // branch never deletes it.
                        if (!File.Exists(lsciDOSFlagsPath))
                        {
                            gameEXEName = Path.GetFileName(GetLSCIGame.lsciDOSInterp);
                            var interp = new QueryTokens();
                            interp.Query();

                        }

                        Thread.Sleep(1000);

                        try
                        {
                            // lsciDOSFlagsTXT isn't cleared first, so a failed read leaves
                            // whatever it held before, and the fallback below runs only if that is
                            // empty.
                            lsciDOSFlagsTXT = File.ReadAllText(lsciDOSFlagsPath);
                        }
                        catch
                        {
                            // ignored
                        }

                        // The raw text goes into the box unchanged; none of the SCI section
                        // cutting is applied to LSCI DOS output.
                        if (!string.IsNullOrEmpty(lsciDOSFlagsTXT))
                            flagsTxtBox.Text = lsciDOSFlagsTXT;

                        if (string.IsNullOrEmpty(lsciDOSFlagsTXT))
                            ExtractFlags(lsciDOSInterp);
                    }

                    #endregion

                    #region - Win LSCI

                    // The Windows LSCI interpreter is run with "-", and what it prints is shown in
                    // winFlagsTxtBox.
                    if (inputEXE == lsciWinInterp)
                    {
                        // Only the first character is tested, so any version text that starts with
                        // 0 or 1 returns without flags.
                        if (lsciWinInterpVersion.StartsWith("0") || lsciWinInterpVersion.StartsWith("1"))
                            return;
                        if (lsciWinInterpVersion == "x.yyy.zzz" || lsciWinInterpVersion == "LSCI Version detection failed")
                            return;

                        var key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers");

                        // The same 256-color compatibility value as for SCI, named by the LSCI
                        // interpreter path.
                        key.SetValue(lsciWinInterp, "~ 256COLOR");
                        lsciWinFlagsPath = gamePath + "\\WinFlags.txt";

                        var header = new PeHeaderReader(inputEXE);
                        if (!header.Is32BitHeader)
                        {
                            // This branch names its batch WinFlags.bat instead of flags.bat.
                            batchFilePath = gamePath + "\\WinFlags.bat";
                            batchContents = "path \"" + wineVDMPath + "\"\r\no" + "tvdmw.exe " + Path.GetFileName(lsciWinInterp) + " - >WinFlags.txt";
                            // This write is outside any try, so an IO error here ends QueryFlags
                            // with an exception.
                            File.WriteAllText(batchFilePath, batchContents);
                            var p = new Process();

                            #region

                            try
                            {
                                p.StartInfo.FileName = batchFilePath;
                                p.StartInfo.LoadUserProfile = true;
                                p.StartInfo.WorkingDirectory = gamePath;
                                p.StartInfo.UseShellExecute = false;
                                p.Start();
                                p.WaitForExit();

                                lsciWinFlagsTXT = File.ReadAllText(lsciWinFlagsPath);
                            }
                            catch
                            {
                                // ignored
                            }

                            #endregion

                            // The compatibility value set above is removed here, inside the 16-bit
                            // branch.
                            using (var staleKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers", true))
                            {
                                key.DeleteValue(lsciWinInterp);
                            }

                        }
                        else
                        {
                            #region

                            // A 32-bit interpreter is called straight from the batch with "-", and
                            // its output goes into WinFlags.txt, with no helper and no path line.
                            batchFilePath = gamePath + "\\WinFlags.bat";
                            batchContents = Path.GetFileName(lsciWinInterp) + " - >WinFlags.txt";
                            File.WriteAllText(batchFilePath, batchContents);

                            // The batch runs hidden and is waited for. A failure to run it or a
                            // missing WinFlags.txt is swallowed, as in the branch above.
                            var p = new Process
                            {
                                StartInfo =
                                {
                                    UseShellExecute = false, FileName = batchFilePath, WorkingDirectory = gamePath,
                                    CreateNoWindow = true
                                },
                                EnableRaisingEvents = true
                            };

                            try
                            {
                                p.Start();
                                p.WaitForExit();

                                lsciWinFlagsTXT = File.ReadAllText(lsciWinFlagsPath);
                            }
                            catch
                            {
                                // ignored
                            }

                            #endregion
                        }

                        // The output is laid out again by line: the paths line is reformatted and
                        // moved to the end, and every other line keeps its order.
                        if (!string.IsNullOrEmpty(lsciWinFlagsTXT))
                        {
                            #region

                            var memString = string.Empty;
                            var patString = string.Empty;
                            var cmdString = string.Empty;

                            // Regex.Split cuts only at the exact "\r\n" pair, so a lone '\n'
                            // doesn't start a new line here.
                            var lines = Regex.Split(lsciWinFlagsTXT, "\r\n");

                            foreach (var win in lines)
                            {
                                // With "PATHS: C:\G D:\H" the first Replace gives "PATHS:\r\n
                                // C:\G\r\n  D:\H" and the second turns that into
                                // "\r\nPATHS:C:\G\r\n  D:\H".
                                if (win.StartsWith("PATHS:"))
                                {
                                    patString = win.Trim();
                                    patString = patString.Replace(" ", "\r\n  ");
                                    patString = patString.Replace("PATHS:\r\n  ", "\r\nPATHS:");
                                }
                                else
                                {
                                    // Every other line, blank ones included, is kept in order,
                                    // each followed by a newline.
                                    cmdString = cmdString + win + Environment.NewLine;
                                }
                            }

                            // Each of these headings gets a blank line above it; the token lines
                            // before them stay as printed.
                            cmdString = cmdString.Replace("COMMAND-LINE ARGUMENTS", "\r\nCOMMAND-LINE ARGUMENTS");
                            cmdString = cmdString.Replace("SYSTEM MEMORY", "\r\nSYSTEM MEMORY");
                            cmdString = cmdString.Replace("INTERPRETER VERSION", "\r\nINTERPRETER VERSION");
                            // The reformatted paths go last, after the version and memory lines;
                            // only the last PATHS line found is kept.
                            cmdString = cmdString + patString;
                            lsciWinFlagsTXT = cmdString;
                            winFlagsTxtBox.Text = cmdString;

                            #endregion
                        }
                        // Extraction runs only when neither run gave any text.
                        if (string.IsNullOrEmpty(lsciWinFlagsTXT))
                            ExtractFlags(lsciWinInterp);

                    }

                    #endregion
                }
            }
        }

        /// <summary>
        /// Builds a flag list without running the interpreter, from the token calls on GetSCIGame
        /// or GetLSCIGame. Flags in KnownFlags.knownFlagsList come first, in that list's order,
        /// then the rest in the order found, each written as " flag\r\n". New lines are appended to
        /// the shared flag-text fields, so anything those fields already hold stays at the front.
        /// </summary>
        private void ExtractFlags(string inputEXE)
        {
            // Only SCI and LSCI games are handled; for the other four kinds nothing changes.
            if (isAGI || isPreAGI || isPostSCI || isOther)
                return;

            #region SCI

            if (isSCI)
            {
                #region DOS

                if (inputEXE == sciDOSInterp)
                {
                    // The four GetSCIGame calls run in this order, with inputEXE passed to the
                    // middle two; their tokens are then read from GetSCIGame.flagList.
                    GetSCIGame.GetInterpEXE();
                    GetSCIGame.DecompressInterp(inputEXE);
                    GetSCIGame.GetSCIVersion(inputEXE);
                    GetSCIGame.GetConfigTokens(GetSCIGame.flagStr);

                    flagList = GetSCIGame.flagList;
                    KnownFlags.SetKnownFlags();
                    var copyList = new List<string>();

                    // Empty tokens are dropped and the rest trimmed, so the matching against the
                    // known list below uses trimmed text.
                    foreach (var flag in GetSCIGame.flagList)
                    {
                        if (!string.IsNullOrEmpty(flag))
                            copyList.Add(flag.Trim());
                    }

                    // Intersect yields the known flags that were found, in knownFlagsList order
                    // and once each, and Except yields the others, once each, in the order found.
                    // With known flags "-a", "-b" and found "-x", "-b", "-x", the result is "-b",
                    // "-x".
                    var knownFlags = KnownFlags.knownFlagsList.Intersect(copyList);
                    var unknownFlags = copyList.Except(KnownFlags.knownFlagsList);
                    flagList = knownFlags.Concat(unknownFlags).ToList();
                    // Every character other than letters, digits, space, hyphen and parentheses is
                    // removed, so "-c:" becomes "-c".
                    var rgx = new Regex("[^a-zA-Z0-9 \\-()]");

                    foreach (var flag in flagList)
                    {
                        var newFlag = flag;
                        newFlag = rgx.Replace(newFlag, "");

                        if (!string.IsNullOrEmpty(newFlag))
                            newFlag = newFlag.Trim();
                        // A flag is skipped when its text already appears anywhere in the field,
                        // even inside a longer flag: after " -ab" has been written, "-a" is not
                        // added. A flag cleaned down to nothing is written as a blank line only
                        // into an empty field, since every string contains the empty string.
                        if (string.IsNullOrEmpty(sciDOSFlagsTXT))
                            sciDOSFlagsTXT = $" {newFlag}\r\n";
                        else if (!sciDOSFlagsTXT.Contains(newFlag))
                            sciDOSFlagsTXT = sciDOSFlagsTXT + " " + newFlag + "\r\n";
                    }

                    #region

                    // Windows output already held in sciWinFlagsTXT is laid out again with the
                    // same section steps as in QueryFlags, except that the token list is not cut
                    // at TOKENS or COMMAND-LINE.
                    if (!string.IsNullOrEmpty(sciWinFlagsTXT))
                    {
                        var patString = string.Empty;
                        var cmdString = string.Empty;
                        var cmdLineString = string.Empty;
                        var memString = string.Empty;
                        var intString = string.Empty;
                        var vrsString = string.Empty;

                        // A version stamp glued onto an earlier line is moved onto a line of its
                        // own before the split.
                        sciWinFlagsTXT = sciWinFlagsTXT.Replace("VERSION STAMP:", "\r\nVERSION STAMP:");
                        sciWinFlagsTXT = sciWinFlagsTXT.TrimEnd();

                        var lines = sciWinFlagsTXT.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                        // For each heading, the last matching line is the one kept.
                        foreach (var flagbits in lines)
                        {
                            if (!string.IsNullOrEmpty(flagbits))
                            {
                                if (flagbits.StartsWith("PATHS"))
                                    patString = flagbits.TrimEnd();
                                if (flagbits.StartsWith("SYSTEM MEMORY"))
                                    memString = flagbits.TrimEnd();
                                if (flagbits.StartsWith("INTERPRETER VERSION"))
                                    intString = flagbits.TrimEnd();
                                if (flagbits.StartsWith("VERSION STAMP"))
                                    vrsString = flagbits.TrimEnd();

                            }
                        }

                        if (!string.IsNullOrEmpty(sciWinFlagsTXT))
                        {
                            // Without a PATHS line cmdString stays empty, and the finished text
                            // then begins with a line break.
                            if (!string.IsNullOrEmpty(patString))
                                cmdString = sciWinFlagsTXT.Replace(patString, string.Empty);
                            if (!string.IsNullOrEmpty(memString))
                                cmdString = cmdString.Replace(memString, string.Empty);
                            if (!string.IsNullOrEmpty(intString))
                                cmdString = cmdString.Replace(intString, string.Empty);
                            if (!string.IsNullOrEmpty(vrsString))
                                cmdString = cmdString.Replace(vrsString, string.Empty);

                            // This checks for the heading first, so a missing COMMAND-LINE section
                            // leaves cmdLineString empty instead of throwing.
                            if (sciWinFlagsTXT.Contains("COMMAND-LINE"))
                                cmdLineString = "\r\nCOMMAND-LINE" +
                                             sciWinFlagsTXT.Split(new[] { "COMMAND-LINE" },
                                                 StringSplitOptions.None)[1];

                            if (!string.IsNullOrEmpty(cmdLineString))
                            {
                                if (!string.IsNullOrEmpty(memString))
                                    cmdLineString = cmdLineString.Replace(memString, string.Empty);
                                if (!string.IsNullOrEmpty(intString))
                                    cmdLineString = cmdLineString.Replace(intString, string.Empty);
                                if (!string.IsNullOrEmpty(vrsString))
                                    cmdLineString = cmdLineString.Replace(vrsString, string.Empty);

                                cmdLineString = cmdLineString.TrimEnd();
                                // The command-line section is taken out of the full text, though
                                // cmdString, built from the text above, still holds it.
                                sciWinFlagsTXT = sciWinFlagsTXT.Replace(cmdLineString, string.Empty);
                            }
                            // The heading lines are removed from the token text a second time
                            // here, which changes nothing when they were already gone.
                            if (!string.IsNullOrEmpty(memString))
                                cmdString = cmdString.Replace(memString, string.Empty);
                            if (!string.IsNullOrEmpty(vrsString))
                                cmdString = cmdString.Replace(vrsString, string.Empty);
                            if (!string.IsNullOrEmpty(intString))
                                cmdString = cmdString.Replace(intString, string.Empty);

                            cmdString = cmdString.TrimEnd();
                        }

                        var pathsString = string.Empty;
                        // Each space-separated part of the paths line except the heading becomes
                        // its own indented line.
                        var patArray = patString.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                        foreach (var pat in patArray)
                        {
                            if (!string.IsNullOrEmpty(pat))
                            {
                                if (!pat.Contains("PATHS"))
                                    pathsString = pathsString + "  " + pat + "\r\n";
                            }
                        }

                        if (!string.IsNullOrEmpty(pathsString))
                            pathsString = "\r\nPATHS:\r\n" + pathsString.TrimEnd();
                        if (!string.IsNullOrEmpty(cmdLineString))
                            cmdLineString = "\r\n" + cmdLineString;
                        if (!string.IsNullOrEmpty(intString))
                            intString = "\r\n\r\n" + intString;
                        if (!string.IsNullOrEmpty(vrsString))
                            vrsString = "\r\n\r\n" + vrsString;
                        if (!string.IsNullOrEmpty(memString))
                            memString = "\r\n\r\n" + memString;

                        // The re-laid-out text is only stored; this branch doesn't put it into
                        // winFlagsTxtBox.
                        sciWinFlagsTXT = cmdString + "\r\n" + pathsString + cmdLineString + intString + vrsString + memString;

                    }

                    #endregion

                    flagsTxtBox.Text = sciDOSFlagsTXT;
                }

                #endregion

                // This line runs for every SCI input, the Windows interpreter included, so the DOS
                // box is set to whatever sciDOSFlagsTXT holds at that point.
                flagsTxtBox.Text = sciDOSFlagsTXT;

                #region Windows

                // Unlike the DOS branch, this one clears GetSCIGame.flagList before reading
                // tokens, so tokens from an earlier call don't carry over, and it doesn't call
                // GetSCIVersion.
                if (inputEXE == sciWinInterp)
                {
                    GetSCIGame.GetInterpEXE();
                    GetSCIGame.DecompressInterp(inputEXE);
                    GetSCIGame.flagList.Clear();
                    GetSCIGame.GetConfigTokens(GetSCIGame.flagStr);
                    KnownFlags.SetKnownFlags();

                    var copyList = new List<string>();

                    // Tokens are copied untrimmed here, so matching against the known list uses
                    // the raw text; trimming happens only when each line is written.
                    foreach (var flag in GetSCIGame.flagList)
                    {
                        if (!string.IsNullOrEmpty(flag))
                            copyList.Add(flag);
                    }
                    // Known flags come first, in knownFlagsList order, then the rest in the order
                    // found, with duplicates dropped by Intersect and Except.
                    var knownFlags = KnownFlags.knownFlagsList.Intersect(copyList);
                    var unknownFlags = copyList.Except(KnownFlags.knownFlagsList);
                    flagList = knownFlags.Concat(unknownFlags).ToList();
                    // No character filter is applied in this branch, and a flag already contained
                    // in the field's text is skipped.
                    foreach (var flag in flagList)
                    {
                        var newFlag = flag;

                        if (!string.IsNullOrEmpty(flag))
                            newFlag = flag.Trim();
                        if (string.IsNullOrEmpty(sciWinFlagsTXT))
                            sciWinFlagsTXT = $" {newFlag}\r\n";
                        else if (!sciWinFlagsTXT.Contains(newFlag))
                            sciWinFlagsTXT = sciWinFlagsTXT + " " + newFlag + "\r\n";
                    }

                    // The box shows the appended list, after any output text that sciWinFlagsTXT
                    // already held.
                    winFlagsTxtBox.Text = sciWinFlagsTXT;
                }

                #endregion

            }

            #endregion

            #region LSCI

            if (isLSCI)
            {
                // Whenever lsciDOSFlagsTXT already holds text, DOS extraction is skipped; the
                // Windows branch still runs.
                if (inputEXE == lsciDOSInterp && !string.IsNullOrEmpty(lsciDOSFlagsTXT))
                    return;

                #region - LSCI DOS

                // LSCI DOS is handled like SCI Windows: the token list is cleared first and there
                // is no version call.
                if (inputEXE == lsciDOSInterp)
                {
                    GetLSCIGame.GetInterpEXE();
                    GetLSCIGame.DecompressInterp(inputEXE);
                    GetLSCIGame.flagList.Clear();
                    GetLSCIGame.GetConfigTokens(GetLSCIGame.flagStr);
                    KnownFlags.SetKnownFlags();
                    var copyList = new List<string>();

                    // Tokens are trimmed before matching, as in the SCI DOS branch, but no
                    // character filter is applied later.
                    foreach (var flag in GetLSCIGame.flagList)
                    {
                        if (!string.IsNullOrEmpty(flag))
                            copyList.Add(flag.Trim());
                    }

                    // Known flags come first in knownFlagsList order, then the others in the order
                    // found, each once.
                    var knownFlags = KnownFlags.knownFlagsList.Intersect(copyList);
                    var unknownFlags = copyList.Except(KnownFlags.knownFlagsList);
                    flagList = knownFlags.Concat(unknownFlags).ToList();
                    // Lines are appended to lsciDOSFlagsTXT, skipping any flag whose text already
                    // appears in it.
                    foreach (var flag in flagList)
                    {
                        var newFlag = flag;

                        if (!string.IsNullOrEmpty(flag))
                            newFlag = flag.Trim();
                        if (string.IsNullOrEmpty(lsciDOSFlagsTXT))
                            lsciDOSFlagsTXT = $" {newFlag}\r\n";
                        else if (!lsciDOSFlagsTXT.Contains(newFlag))
                            lsciDOSFlagsTXT = lsciDOSFlagsTXT + " " + newFlag + "\r\n";
                    }

                    flagsTxtBox.Text = lsciDOSFlagsTXT;
                }

                #endregion

                #region - LSCI Win

                // The Windows LSCI interpreter gets the same token steps, with the token list
                // cleared first.
                if (inputEXE == lsciWinInterp)
                {
                    GetLSCIGame.GetInterpEXE();
                    GetLSCIGame.DecompressInterp(inputEXE);
                    GetLSCIGame.flagList.Clear();
                    GetLSCIGame.GetConfigTokens(GetLSCIGame.flagStr);
                    KnownFlags.SetKnownFlags();

                    var copyList = new List<string>();

                    // Tokens are copied untrimmed, so known-flag matching uses the raw text.
                    foreach (var flag in GetLSCIGame.flagList)
                    {
                        if (!string.IsNullOrEmpty(flag))
                            copyList.Add(flag);
                    }

                    var knownFlags = KnownFlags.knownFlagsList.Intersect(copyList);
                    var unknownFlags = copyList.Except(KnownFlags.knownFlagsList);
                    flagList = knownFlags.Concat(unknownFlags).ToList();

                    // Each flag is trimmed and appended as " flag\r\n" unless its text is already
                    // in lsciWinFlagsTXT.
                    foreach (var flag in flagList)
                    {
                        var newFlag = flag;

                        if (!string.IsNullOrEmpty(flag))
                            newFlag = flag.Trim();
                        if (string.IsNullOrEmpty(lsciWinFlagsTXT))
                            lsciWinFlagsTXT = $" {newFlag}\r\n";
                        else if (!lsciWinFlagsTXT.Contains(newFlag))
                            lsciWinFlagsTXT = lsciWinFlagsTXT + " " + newFlag + "\r\n";
                    }

                    // The box shows the appended list, after any output text already held in
                    // lsciWinFlagsTXT.
                    winFlagsTxtBox.Text = lsciWinFlagsTXT;
                }

                #endregion
            }

            #endregion
        }
    }
}
