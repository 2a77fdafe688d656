/*
 * Loads game folders into the main window in every way it accepts: command-line argument, typed
 * path, quoted path and dropped file. It then checks the text boxes, static engine flags and
 * interpreter paths that result. Each test builds throwaway game folders with Games and registers
 * the releases it should recognise through Games.Known for the length of a using block. It opens
 * the window with Ui.WithMainFrm and passes the replies for any dialogs the load raises. Unknown
 * releases lead through a hash-file prompt to the Submission form, and a later load or File >
 * Unload must leave nothing of the previous game behind.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SierraVersionTool.Tests
{
    public class LoadTests
    {
        /// <summary>
        /// Builds one database row of sixteen columns. Only id, title, engine, interpreter version,
        /// hash target, hash and date vary; the rest are fixed, so the tests can expect German,
        /// MS-DOS, 3.5" Floppy and Test Designer in the window.
        /// </summary>
        private static string[] Row(string id, string title, string engine, string interpVer, string hashTarget, string hash, string date = "1990-05-12")
        {
            // Column positions matter: 0 is the id, 2 the title, 7 the date, 8 the engine, 10 the
            // interpreter version, 12 the file the hash is taken of, 13 the hash and 14 the
            // designer; columns 11 and 15 are left empty for tests to fill.
            return new[] { id, "", title, "1.0", "German", "MS-DOS", "3.5\" Floppy", date, engine, "", interpVer, "", hashTarget, hash, "Test Designer", "" };
        }

        [Fact]
        public void FolderArgumentOfAKnownAGIReleaseFillsTheRowAndTheInterpreterReadFromAGIDATA()
        {
            // The LOGDIR hash of the built folder goes into the row, so the release is found by
            // that hash.
            string folder = Games.Agi();
            using (Games.Known(Row("agitest", "Test AGI Quest", "AGI", "", "LOGDIR", Games.Hash(Path.Combine(folder, "LOGDIR")))))
            {
                // Passing the folder as the first argument loads it the way a folder argument at
                // start would.
                Ui.WithMainFrm(folder, mainFrm =>
                {
                    Assert.Equal(folder, mainFrm.pathTxtBox.Text);
                    Assert.Equal("Test AGI Quest", Ui.Text(mainFrm, "releaseNameTxtBox"));
                    Assert.Equal("German", Ui.Text(mainFrm, "localizationTxtBox"));
                    Assert.Equal("MS-DOS", Ui.Text(mainFrm, "platformTxtBox"));
                    Assert.Equal("3.5\" Floppy", Ui.Text(mainFrm, "mediaTxtBox"));
                    // The database date 1990-05-12 is shown with slashes as 1990/05/12.
                    Assert.Equal("1990/05/12", Ui.Text(mainFrm, "dateTxtBox"));
                    Assert.Equal("Test Designer", Ui.Text(mainFrm, "designerTxtBox"));
                    // The row leaves the interpreter version empty, so 2.917 can only have come
                    // from the folder's own files.
                    Assert.Equal("2.917", Ui.Text(mainFrm, "interpVerTxtBox"));
                    // isAGI is static on MainFrm, so it holds the state of the last load rather
                    // than of one window.
                    Assert.True(MainFrm.isAGI);
                    Assert.True(Ui.Get<Button>(mainFrm, "copyBtn").Enabled);
                });
            }
        }

        [Fact]
        public void TypedPathOfAKnownSCIReleaseReadsInterpreterAndVersionFromItsFiles()
        {
            string folder = Games.Sci();
            using (Games.Known(Row("scitest", "Test SCI Quest", "SCI", "1.000.060", "RESOURCE.MAP", Games.Hash(Path.Combine(folder, "RESOURCE.MAP")))))
            {
                Ui.WithMainFrm(null, mainFrm =>
                {
                    // Setting the path text box alone starts the load; no button is clicked.
                    mainFrm.pathTxtBox.Text = folder;
                    Assert.Equal("Test SCI Quest", Ui.Text(mainFrm, "releaseNameTxtBox"));
                    Assert.Equal("1.000.060", Ui.Text(mainFrm, "interpVerTxtBox"));
                    // The game version 1.100 is not in the row, so it is read from the folder's
                    // files.
                    Assert.Equal("1.100", Ui.Text(mainFrm, "gameVerTxtBox"));
                    Assert.True(MainFrm.isSCI);
                    // An SCI load leaves isAGI false, so the engine flags do not pile up.
                    Assert.False(MainFrm.isAGI);
                });
            }
        }

        [Fact]
        public void VersionsAndDatesComeFromTheGameFilesAndALockedReadmeOrEmptyVersionTxtStopsNothing()
        {
            string qa = Games.Agi();
            // The .qa file holds an empty first line and 1.000 on the second, the value later
            // expected as the game version.
            File.WriteAllText(Path.Combine(qa, "KQ5.qa"), "\r\n1.000\r\n");
            string dated = Games.Sci();
            // The second line of VERSION holds a date; with the row's date left empty, August 4th,
            // 1992 is expected as 1992/08/04.
            File.WriteAllText(Path.Combine(dated, "VERSION"), "1.100\r\nAugust 4th, 1992\r\n");
            File.WriteAllText(Path.Combine(dated, "README"), "Welcome");
            // A folder with a map file and an empty VERSION.TXT must still load and find its
            // release.
            string emptyTxt = Games.Folder("RESOURCE.MAP", "VERSION.TXT");
            File.WriteAllText(Path.Combine(emptyTxt, "VERSION.TXT"), string.Empty);
            using (Games.Known(
                Row("qatest", "Test QA Quest", "AGI", "", "LOGDIR", Games.Hash(Path.Combine(qa, "LOGDIR"))),
                Row("datetest", "Test Dated Quest", "SCI", "1.000.060", "RESOURCE.MAP", Games.Hash(Path.Combine(dated, "RESOURCE.MAP")), string.Empty),
                Row("txttest", "Test Txt Quest", "SCI", "1.000.060", "RESOURCE.MAP", Games.Hash(Path.Combine(emptyTxt, "RESOURCE.MAP")))))
            {
                Ui.WithMainFrm(qa, mainFrm =>
                {
                    Assert.Equal("1.000", Ui.Text(mainFrm, "gameVerTxtBox"));
                    // README is held open with FileShare.None while the dated folder loads, so any
                    // read of it fails; the load must still finish and fill in the date.
                    using (new FileStream(Path.Combine(dated, "README"), FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        mainFrm.pathTxtBox.Text = dated;
                    }

                    Assert.Equal("1992/08/04", Ui.Text(mainFrm, "dateTxtBox"));
                    mainFrm.pathTxtBox.Text = emptyTxt;
                    Assert.Equal("Test Txt Quest", Ui.Text(mainFrm, "releaseNameTxtBox"));
                }, Ui.Cancel);
            }
        }

        [Fact]
        public void UnknownReleaseAsksForAFileToHashAndOpensTheSubmissionFormWithItsHash()
        {
            // The SCI folder's map hash is in no row, so the release is unknown.
            string folder = Games.Sci();
            string target = Path.Combine(folder, "RESOURCE.000");
            string agi = Games.Agi();
            string missingDate = null;
            // Two file picks follow the action, one for each unknown folder's hash prompt, with a
            // message captured between them and checked after the window closes.
            Ui.WithMainFrm(null, mainFrm =>
            {
                mainFrm.pathTxtBox.Text = folder;
                Form submissionFrm = Application.OpenForms["SubmissionFrm"];
                Assert.NotNull(submissionFrm);
                // The hash target comes back lower-cased: RESOURCE.000 is shown as resource.000.
                Assert.Equal("resource.000", Ui.Text(submissionFrm, "hashTargetTxtBox"));
                Assert.Equal(Games.Hash(target), Ui.Text(submissionFrm, "hashTxtBox"));
                Assert.Equal("SCI", Ui.Text(submissionFrm, "engineTxtBox"));
                Assert.True(Ui.Get<ToolStripButton>(mainFrm, "submissionBtn").Enabled);
                // Without a database date the window falls back to the map file's last-write time,
                // formatted yyyy/MM/dd and followed by "  ( file date)".
                string mapDate = File.GetLastWriteTime(Path.Combine(folder, "RESOURCE.MAP")).ToString("yyyy/MM/dd");
                Assert.Equal(mapDate + "  ( file date)", Ui.Text(mainFrm, "dateTxtBox"));

                // A quoted AGI path: one hash dialog, one Submission form.
                submissionFrm.Close();
                // The path is wrapped in double quotes, which the load must strip before finding
                // the folder.
                mainFrm.pathTxtBox.Text = "\"" + agi + "\"";
                Assert.Single(Application.OpenForms.Cast<Form>().Where(form => form.Name == "SubmissionFrm"));
                Assert.Equal(Games.Hash(Path.Combine(agi, "LOGDIR")), Ui.Text(Application.OpenForms["SubmissionFrm"], "hashTxtBox"));
                // The platform of the unknown AGI folder is filled in as MS-DOS on the Submission
                // form.
                Assert.Equal("MS-DOS", Ui.Text(Application.OpenForms["SubmissionFrm"], "platformTxtBox"));
            }, Ui.PickFile(target), Ui.Read(box => missingDate = Ui.Message(box)), Ui.PickFile(Path.Combine(agi, "LOGDIR")));
            // The captured message shows that an unknown release has no database date.
            Assert.Equal("Release date is missing from database", missingDate);
        }

        [Fact]
        public void LSCIAndDroppedOtherEngineFoldersTakeTheirOwnPaths()
        {
            // LSCIV.EXE marks the folder as LSCI; the interpreter TSNEXEC.EXE is a DOS program
            // whose text carries the version after "LSCI " and the flag lines after it.
            string lsci = Games.Folder("LSCIV.EXE", "RESOURCE.MAP");
            File.WriteAllBytes(Path.Combine(lsci, "TSNEXEC.EXE"), Games.DosProgram("LSCI 1.000.200\r\nTOKENS\r\nCOMMAND-LINE ARGUMENTS\r\n"));
            // A folder holding only TROLL.IMG is matched under the PreAGI engine, which takes the
            // other-engine path.
            string other = Games.Folder("TROLL.IMG");
            using (Games.Known(
                Row("lscitest", "Test Network", "LSCI", "", "RESOURCE.MAP", Games.Hash(Path.Combine(lsci, "RESOURCE.MAP"))),
                Row("othertest", "Test Booter", "PreAGI", "1.25", "TROLL.IMG", Games.Hash(Path.Combine(other, "TROLL.IMG")))))
            {
                Ui.WithMainFrm(null, mainFrm =>
                {
                    mainFrm.pathTxtBox.Text = lsci;
                    Assert.True(MainFrm.isLSCI);
                    Assert.Equal("Test Network", Ui.Text(mainFrm, "releaseNameTxtBox"));
                    // The version 1.000.200 is read from the interpreter, since the row leaves it
                    // empty.
                    Assert.Equal("1.000.200", Ui.Text(mainFrm, "interpVerTxtBox"));
                    // COMMAND-LINE ARGUMENTS from the interpreter's text ends up in the flags box.
                    Assert.Contains("COMMAND-LINE ARGUMENTS", Ui.Text(mainFrm, "flagsTxtBox"));

                    DataObject droppedFile = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(other, "TROLL.IMG") });
                    // OnDragDrop is called directly with a file drop of the image file; the window
                    // loads the folder that contains it, not the file itself.
                    Ui.Call(mainFrm, "OnDragDrop", new DragEventArgs(droppedFile, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                    Assert.Equal(other, mainFrm.pathTxtBox.Text);
                    Assert.True(MainFrm.isOther);
                    Assert.False(MainFrm.isLSCI);
                    Assert.Equal("Test Booter", Ui.Text(mainFrm, "releaseNameTxtBox"));
                    // The other-engine path takes the interpreter version from the row and marks
                    // it, so 1.25 shows as "1.25 (from database)".
                    Assert.Equal("1.25 (from database)", Ui.Text(mainFrm, "interpVerTxtBox"));
                });
            }
        }

        [Fact]
        public void InterpretersWithoutAVersionAreUnpackedByTheUnpackerBesideTheProgramAndShownAsUnknown()
        {
            string sci = Games.Folder("RESOURCE.MAP");
            // The interpreter is named in mixed case, Sciv.EXE, and its body has no version
            // string.
            File.WriteAllBytes(Path.Combine(sci, "Sciv.EXE"), Games.DosProgram(string.Empty));
            string lsci = Games.Folder("LSCIV.EXE", "RESOURCE.MAP");
            File.WriteAllBytes(Path.Combine(lsci, "Tsnexec.EXE"), Games.DosProgram("TOKENS\r\nCOMMAND-LINE ARGUMENTS\r\n"));
            // File.Copy needs the unpacker in the temp folder. The test moves it beside the
            // program and deletes the temp copy, so only the copy beside the program can be used;
            // the finally block removes that copy again.
            string temp = Path.Combine(Path.GetTempPath(), "unlzexe.exe");
            string beside = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "unlzexe.exe");
            using (Games.Known(
                Row("packedsci", "Packed Quest", "SCI", "", "RESOURCE.MAP", Games.Hash(Path.Combine(sci, "RESOURCE.MAP"))),
                Row("packedlsci", "Packed Network", "LSCI", "", "RESOURCE.MAP", Games.Hash(Path.Combine(lsci, "RESOURCE.MAP")))))
            {
                Ui.WithMainFrm(null, mainFrm =>
                {
                    File.Copy(temp, beside, true);
                    File.Delete(temp);
                    try
                    {
                        mainFrm.pathTxtBox.Text = sci;
                        // The stored interpreter path keeps the file's own mixed case.
                        Assert.Equal(Path.Combine(sci, "Sciv.EXE"), MainFrm.sciDOSInterp);
                        // When the unpacked program still has no version, the box shows Unknown
                        // Interpreter.
                        Assert.Equal("Unknown Interpreter", Ui.Text(mainFrm, "interpVerTxtBox"));
                        mainFrm.pathTxtBox.Text = lsci;
                        Assert.Equal(Path.Combine(lsci, "Tsnexec.EXE"), MainFrm.lsciDOSInterp);
                        Assert.Equal("Unknown Interpreter", Ui.Text(mainFrm, "interpVerTxtBox"));
                    }
                    finally
                    {
                        File.Delete(beside);
                    }
                });
            }
        }

        [Fact]
        public void MissingDOSAndWindowsInterpreterVersionsAreBothAskedFor()
        {
            string folder = Games.Sci();
            // Games.Pe32 builds a Windows executable carrying SCI 2.100.002, while the row leaves
            // both interpreter version columns empty.
            File.WriteAllBytes(Path.Combine(folder, "SCIW.EXE"), Games.Pe32("SCI 2.100.002\0"));
            string notes = null;
            string[] row = Row("bothtest", "Both Quest", "SCI", "", "RESOURCE.MAP", Games.Hash(Path.Combine(folder, "RESOURCE.MAP")));
            // Column 15 is the last column, which the Submission test fills from the notes box;
            // the request for versions must appear even with notes present.
            row[15] = "Boxed";
            using (Games.Known(row))
            {
                // Two cancels answer the prompts raised by this load, and the notes box is read
                // while the window is still open.
                Ui.WithMainFrm(folder, mainFrm => notes = Ui.Text(mainFrm, "notesRichTxtBox"), Ui.Cancel, Ui.Cancel);
            }

            // One sentence names both missing versions, so both gaps are caught in the same load.
            Assert.Contains("Please report the interpreter version of this game, the Windows interpreter version of this game and any", notes);
        }

        [Fact]
        public void AnLSCIWindowsInterpreterIsMatchedByItsOwnVersion()
        {
            string folder = Games.Folder("LSCIV.EXE", "RESOURCE.MAP");
            File.WriteAllBytes(Path.Combine(folder, "TSNEXEC.EXE"), Games.DosProgram("LSCI 1.000.200\r\nTOKENS\r\nCOMMAND-LINE ARGUMENTS\r\n"));
            // Among other strings, the Windows interpreter carries LSCI 2.100.002 and the flag
            // names winaudiosize and videodrv.
            File.WriteAllBytes(Path.Combine(folder, "SCIW.EXE"), Games.Pe32("LSCI 2.100.002\0\x20\x09\x3D\x3B\x2C\0winaudiosize\0videodrv\0Out of configuration storage"));
            string[] row = Row("winlscitest", "Test Network", "LSCI", "1.000.200", "RESOURCE.MAP", Games.Hash(Path.Combine(folder, "RESOURCE.MAP")));
            // Column 11 gets the same version as the one built into SCIW.EXE.
            row[11] = "2.100.002";
            // The two extra rows have no hash, so they match only by interpreter version: Dos Mate
            // by the DOS one, Win Mate by the Windows one.
            using (Games.Known(row, Row("dosmate", "Dos Mate", "LSCI", "1.000.200", "", ""), Row("winmate", "Win Mate", "LSCI", "2.100.002", "", "")))
            {
                Ui.WithMainFrm(folder, mainFrm =>
                {
                    string official = "Official Sierra Games: \r\n~~~~~~~~~~~~~~~~~~~~~\r\n ";
                    // Each match is listed as title, version and localization under its own
                    // heading, for example "Dos Mate 1.0 (German)".
                    Assert.Equal(
                        "Games using this DOS interpreter\r\n" + official + "Dos Mate 1.0 (German)\r\n\r\n\r\nGames using this Win interpreter\r\n" + official + "Win Mate 1.0 (German)\r\n\r\n",
                        Ui.Text(mainFrm, "matchedGamesListTxtBox"));
                    // The Windows flags appear one per line with a leading space, in the case and
                    // order shown, videoDrv before winaudioSize.
                    Assert.Equal(" videoDrv\r\n winaudioSize\r\n", Ui.Text(mainFrm, "winFlagsTxtBox"));
                    Assert.True(Ui.Get<Button>(mainFrm, "queryWinBtn").Enabled);
                });
            }
        }

        [Fact]
        public void ASecondLoadShowsNothingOfTheFirstAndUnloadEmptiesTheWindow()
        {
            string sci = Games.Sci();
            // The SCI hash is kept to check that the notes show it after the first load and no
            // longer after the next one.
            string sciHash = Games.Hash(Path.Combine(sci, "RESOURCE.MAP"));
            string bare = Games.Folder();
            // A folder holding only an SCIV.EXE without version text gives an unknown SCI release
            // with no map file.
            File.WriteAllBytes(Path.Combine(bare, "SCIV.EXE"), Games.DosProgram(string.Empty));
            string agi = Games.Agi();
            string afterCancel = null;
            using (Games.Known(
                Row("scitest", "Test SCI Quest", "SCI", "1.000.060", "RESOURCE.MAP", sciHash, ""),
                Row("agitest", "Test AGI Quest", "AGI", "", "LOGDIR", Games.Hash(Path.Combine(agi, "LOGDIR")))))
            {
                Ui.WithMainFrm(sci, mainFrm =>
                {
                    Assert.NotEmpty(Ui.Get<TextBox>(mainFrm, "flagsTxtBox").Text);
                    Assert.NotEmpty(Ui.Text(mainFrm, "dateTxtBox"));
                    Assert.Contains(sciHash, Ui.Text(mainFrm, "notesRichTxtBox"));

                    // An unknown SCI release without a map file or interpreter version.
                    mainFrm.pathTxtBox.Text = bare;
                    // The Submission form for the bare folder must not carry the previous
                    // release's interpreter version.
                    Assert.Equal(string.Empty, Ui.Text(Application.OpenForms["SubmissionFrm"], "interpVerTxtBox"));
                    Assert.Equal(string.Empty, Ui.Text(mainFrm, "dateTxtBox"));
                    Assert.DoesNotContain(sciHash, Ui.Text(mainFrm, "notesRichTxtBox"));

                    // Cancel in the hash dialog hashes and submits nothing.
                    Application.OpenForms["SubmissionFrm"].Close();
                    mainFrm.pathTxtBox.Text = Games.Sci();
                    Assert.Null(Application.OpenForms["SubmissionFrm"]);

                    mainFrm.pathTxtBox.Text = agi;
                    Assert.Equal("Test AGI Quest", Ui.Text(mainFrm, "releaseNameTxtBox"));
                    Assert.Equal("2.917", Ui.Text(mainFrm, "interpVerTxtBox"));
                    // Loading the AGI folder empties the flags box that the SCI load filled.
                    Assert.Empty(Ui.Get<TextBox>(mainFrm, "flagsTxtBox").Text);
                    Assert.DoesNotContain("1.100", Ui.Text(mainFrm, "gameVerTxtBox"));
                    Assert.False(MainFrm.isSCI);
                    // sciDOSInterp is reset to an empty string, not null, when a non-SCI game
                    // loads.
                    Assert.Empty(MainFrm.sciDOSInterp);

                    ToolStripMenuItem editMenu = Ui.Get<ToolStripMenuItem>(mainFrm, "editMenu");
                    // The Edit menu is opened once before unloading and once after, and Write
                    // Version File is checked while the second drop-down is open.
                    editMenu.ShowDropDown();
                    editMenu.HideDropDown();
                    Ui.Click(mainFrm, "fileMenuUnload");
                    editMenu.ShowDropDown();
                    Assert.False(Ui.Get<ToolStripMenuItem>(mainFrm, "editMenuWriteVerFile").Enabled);
                    editMenu.HideDropDown();
                    Assert.Equal(string.Empty, mainFrm.pathTxtBox.Text);
                    foreach (string box in new[] { "releaseNameTxtBox", "interpVerTxtBox", "dateTxtBox", "notesRichTxtBox", "matchedGamesListTxtBox" })
                    {
                        Assert.Equal(string.Empty, Ui.Text(mainFrm, box));
                    }

                    Assert.False(Ui.Get<Button>(mainFrm, "copyBtn").Enabled);
                    Assert.False(Ui.Get<ToolStripButton>(mainFrm, "previewGameBtn").Enabled);
                    Assert.False(MainFrm.isAGI);
                    // The File menu's opening handler is called directly, so its items are
                    // refreshed without showing the menu.
                    Ui.Call(mainFrm, "FileMenu_DropDownOpening", mainFrm, System.EventArgs.Empty);
                    Assert.False(Ui.Get<ToolStripMenuItem>(mainFrm, "fileMenuExploreFolder").Enabled);
                }, Ui.Cancel, Ui.PickFile(Path.Combine(bare, "SCIV.EXE")), Ui.Cancel, Ui.Cancel, Ui.Read(box => afterCancel = Ui.Message(box)));
            }

            // The last reply captured the missing-date message, which comes from the SCI row whose
            // date is empty.
            Assert.Equal("Release date is missing from database", afterCancel);
        }
    }
}
