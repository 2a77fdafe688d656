/*
 * Tests drive the real main form through the Ui helpers and check what it produces for the user.
 * The copy button and the version file writer must yield the same label-per-line text, and the
 * open-version-file menu item must stay disabled until the file exists. The README lookup and the
 * hash tool are also checked against files built in throwaway folders. Dialogs are answered by
 * handlers passed after the test body, consumed in order.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SierraVersionTool.Tests
{
    public class VersionFileTests
    {
        [Fact]
        public void WriteAndCopyGiveOneLabelLinePerShownField()
        {
            string folder = Games.Agi();
            string versionFile = Path.Combine(folder, "SVTVersion.txt");
            // The known-game entry stays registered only while the using block runs, so the form
            // identifies this folder only inside it.
            using (Games.Known(new[] { "copytest", "", "Copy Quest", "1.0", "English", "MS-DOS", "Floppy", "1987-05-12", "AGI", "2", "", "", "LOGDIR", Games.Hash(Path.Combine(folder, "LOGDIR")), "Test Designer", "" }))
            {
                Ui.WithMainFrm(folder, mainFrm =>
                {
                    // The expected text has no lines for the empty entries, and the date is shown
                    // with slashes.
                    string expected = "Name: Copy Quest\r\nVersion: 1.0\r\nLocalization: English\r\nPlatform: MS-DOS\r\nMedia: Floppy\r\nInterpreter: 2.917\r\nDate: 1987/05/12\r\nDesigner: Test Designer\r\n";
                    ToolStripMenuItem editMenu = Ui.Get<ToolStripMenuItem>(mainFrm, "editMenu");
                    ToolStripMenuItem openVerFile = Ui.Get<ToolStripMenuItem>(mainFrm, "editMenuOpenVerFile");
                    // The drop-down is opened before Enabled is read, so the check sees the state
                    // a user would see in the open menu.
                    editMenu.ShowDropDown();
                    Assert.False(openVerFile.Enabled);
                    editMenu.HideDropDown();

                    Ui.Click(mainFrm, "copyBtn");
                    Assert.Equal(expected, Clipboard.GetText());
                    Ui.Click(mainFrm, "writeVERSIONFileBtn");
                    Assert.Equal(expected, File.ReadAllText(versionFile));
                    editMenu.ShowDropDown();
                    Assert.True(openVerFile.Enabled);
                    editMenu.HideDropDown();
                });
            }
        }

        [Fact]
        public void ReadmeFinderTakesTheReadmeInAnyLetterCaseAndTheWriReadmeApart()
        {
            foreach (string name in new[] { "README", "readme.txt", "Read.Me" })
            {
                string folder = Games.Folder("RESOURCE.MAP", name);
                Assert.Equal(Path.Combine(folder, name), GetFiles.GetREADME(folder));
                Assert.Null(GetFiles.GetReadmeWri(folder));
            }

            // A .WRI readme is found only by GetReadmeWri, never by GetREADME.
            string wri = Games.Folder("RESOURCE.MAP", "README.WRI");
            Assert.Null(GetFiles.GetREADME(wri));
            Assert.Equal(Path.Combine(wri, "README.WRI"), GetFiles.GetReadmeWri(wri));
        }

        [Fact]
        public void GetHashShowsTheNameAndMD5OfTheFirst5000BytesAndCancelShowsNothing()
        {
            string folder = Games.Folder();
            string file = Path.Combine(folder, "RESOURCE.MAP");
            byte[] data = new byte[12000];
            // The fixed seed makes the file content the same on every run.
            new Random(7).NextBytes(data);
            File.WriteAllBytes(file, data);
            string shown = null;
            Ui.WithMainFrm(null, mainFrm =>
            {
                Ui.Click(mainFrm, "toolsMenuGetHash");
                // The first click uses the picked file and shows the message. The second click
                // meets Cancel, and the assert below requires that shown still holds only the
                // first message.
                Ui.Click(mainFrm, "toolsMenuGetHash");
            }, Ui.PickFile(file), Ui.Read(box => shown = Ui.Message(box)), Ui.Cancel);

            Assert.Equal("RESOURCE.MAP\r\n" + Games.Hash(file), shown);
        }
    }
}
