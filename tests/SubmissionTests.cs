/*
 * Exercises the Submission form: it is filled from a loaded release, saves an entry to
 * SVTImport.txt in the game folder and reads the version of a picked interpreter. A further test
 * checks the platform that GetAGIGame and GetOtherGame report from the files a folder holds.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SierraVersionTool.Tests
{
    public class SubmissionTests
    {
        [Fact]
        public void TheEditorShowsTheLoadedReleaseAndSavesTheEditedEntryInTableOrder()
        {
            string folder = Games.Sci();
            string hash = Games.Hash(Path.Combine(folder, "RESOURCE.MAP"));
            string saved = null;
            string missing = null;
            using (Games.Known(new[] { "subtest", "", "Submit Quest", "1.0", "English", "MS-DOS", "Floppy", "1990-05-12", "SCI", "", "1.000.060", "", "RESOURCE.MAP", hash, "", "" }))
            {
                Ui.WithMainFrm(folder, mainFrm =>
                {
                    // Clicked before any entry exists, so the first message captured is the
                    // missing-import-file notice.
                    Ui.Click(mainFrm, "viewImportFileBtn");
                    Ui.Click(mainFrm, "toolsMenuSubmission");
                    Form submissionFrm = Application.OpenForms["SubmissionFrm"];
                    Assert.Equal("Submit Quest", Ui.Text(submissionFrm, "titleTxtBox"));
                    Assert.Equal(folder, Ui.Text(submissionFrm, "gamePathTxtBox"));
                    Assert.Equal("resource.map", Ui.Text(submissionFrm, "hashTargetTxtBox"));
                    Assert.Equal(hash, Ui.Text(submissionFrm, "hashTxtBox"));
                    Assert.Equal("1.000.060", Ui.Text(submissionFrm, "interpVerTxtBox"));
                    // The version file path is joined with a backslash whatever the host system.
                    Assert.Equal(folder + "\\VERSION", Ui.Text(submissionFrm, "verFilePathTxtBox"));
                    Assert.Equal("SCI", Ui.Text(submissionFrm, "engineTxtBox"));

                    // A backslash in the id and quotes in the notes exercise the escaping of the
                    // saved line.
                    Ui.Get<TextBox>(submissionFrm, "idTxtBox").Text = "sq\\x";
                    Ui.Get<TextBox>(submissionFrm, "notesTxtBox").Text = "a \"boxed\" set";
                    Ui.Click(submissionFrm, "saveBtn");
                    Ui.Click(mainFrm, "viewImportFileBtn");
                }, Ui.Read(box => missing = Ui.Message(box)), Ui.Read(box => saved = Ui.Message(box)));
            }

            Assert.Equal("No import file found in the game folder.", missing);
            Assert.Equal("The entry was saved to SVTImport.txt in the game folder.", saved);
            // The line is a brace list of sixteen quoted columns ending in a comma. Backslashes
            // and quotes are escaped and the hash target is lower-cased. Columns the form left
            // empty stay empty even where the database row had values.
            Assert.Equal(
                "{ \"sq\\\\x\", \"\", \"Submit Quest\", \"\", \"\", \"\", \"\", \"\", \"SCI\", \"\", \"1.000.060\", \"\", \"resource.map\", \"" + hash + "\", \"\", \"a \\\"boxed\\\" set\" },\r\n",
                File.ReadAllText(Path.Combine(folder, "SVTImport.txt")));
        }

        [Fact]
        public void PlatformOfAnAtariSTOrAppleIIgsFolderIsNotMSDOS()
        {
            string[] folders = { Games.Folder("SIERRA.PRG"), Games.Folder("KQ1.sys16"), Games.Folder("LOGDIR") };
            string[] platforms = { "Atari ST", "Apple IIgs", "MS-DOS" };
            for (int i = 0; i < folders.Length; i++)
            {
                // Both classes' static gamePath are set to the folder before each is asked for its
                // platform.
                GetAGIGame.gamePath = GetOtherGame.gamePath = folders[i];
                // SIERRA.PRG gives Atari ST, a .sys16 file gives Apple IIgs, and LOGDIR alone
                // gives MS-DOS.
                Assert.Equal(platforms[i], GetAGIGame.Platform(folders[i]));
                Assert.Equal(platforms[i], GetOtherGame.Platform(folders[i]));
            }
        }

        [Fact]
        public void BrowseInterpreterPutsTheVersionOfThePickedExecutableInTheBox()
        {
            string folder = Games.Sci();
            string other = Path.Combine(folder, "OTHER.EXE");
            // The picked file carries SCI 1.000.777, and only the number after "SCI " reaches the
            // box, replacing the row's 1.000.060.
            File.WriteAllBytes(other, Games.Exe("SCI 1.000.777"));
            using (Games.Known(new[] { "browsetest", "", "Browse Quest", "1.0", "English", "MS-DOS", "Floppy", "1990-05-12", "SCI", "", "1.000.060", "", "RESOURCE.MAP", Games.Hash(Path.Combine(folder, "RESOURCE.MAP")), "", "" }))
            {
                Ui.WithMainFrm(folder, mainFrm =>
                {
                    Ui.Click(mainFrm, "submissionBtn");
                    Form submissionFrm = Application.OpenForms["SubmissionFrm"];
                    Ui.Click(submissionFrm, "browseInterpBtn");
                    Assert.Equal("1.000.777", Ui.Text(submissionFrm, "interpVerTxtBox"));
                }, Ui.PickFile(other));
            }
        }
    }
}
