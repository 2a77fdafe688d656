/*
 * Drive MainFrm through the Ui helpers to check two kinds of editing. The first is that Enter in
 * the path box reads the folder again even when its text has not changed. The second is that Edit
 * menu commands act on the focused box and leave read-only text alone, while context-menu commands
 * act on the notes box. Both tests depend on the system clipboard and on which control has focus.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SierraVersionTool.Tests
{
    public class EditTests
    {
        [Fact]
        public void EnterInThePathBoxLoadsTheFolderAgain()
        {
            string folder = Games.Agi();
            // The row's hash is taken from the folder's own LOGDIR, so the folder is recognised as
            // Enter Quest.
            using (Games.Known(new[] { "entertest", "", "Enter Quest", "1.0", "English", "MS-DOS", "Floppy", "1987-05-12", "AGI", "2", "", "", "LOGDIR", Games.Hash(Path.Combine(folder, "LOGDIR")), "", "" }))
            {
                Ui.WithMainFrm(null, mainFrm =>
                {
                    mainFrm.pathTxtBox.Text = folder;
                    Assert.Equal("2.917", Ui.Text(mainFrm, "interpVerTxtBox"));
                    // Rewriting AGIDATA.OVL changes the version the folder reports, but the path
                    // text stays the same, so only the Return key-down can make the form read the
                    // folder again.
                    File.WriteAllText(Path.Combine(folder, "AGIDATA.OVL"), "Version 2.936\r\n");
                    Ui.Call(mainFrm.pathTxtBox, "OnKeyDown", new KeyEventArgs(Keys.Return));
                    Assert.Equal("Enter Quest", Ui.Text(mainFrm, "releaseNameTxtBox"));
                    Assert.Equal("2.936", Ui.Text(mainFrm, "interpVerTxtBox"));
                });
            }
        }

        [Fact]
        public void EditCommandsActOnTheFocusedBoxAndTheContextMenuOnTheNotes()
        {
            Ui.WithMainFrm(null, mainFrm =>
            {
                TextBox name = Ui.Get<TextBox>(mainFrm, "releaseNameTxtBox");
                name.Text = "King's Quest";
                name.Select();
                // Select() gives the box focus, which the menu commands follow; Select(0, 7) then
                // marks "King's " for the cut.
                name.Select(0, 7);
                Ui.Click(mainFrm, "editMenuCut");
                Assert.Equal("Quest", name.Text);
                Assert.Equal("King's ", Clipboard.GetText());

                // A read-only box is left alone, but can be copied from.
                Ui.Get<TabControl>(mainFrm, "mainTabCntrl").SelectedIndex = 1;
                TextBox flags = Ui.Get<TextBox>(mainFrm, "flagsTxtBox");
                flags.Text = "flags";
                flags.Select();
                flags.SelectAll();
                Ui.Click(mainFrm, "editMenuPaste");
                Ui.Click(mainFrm, "editMenuClear");
                Assert.Equal("flags", flags.Text);
                Ui.Click(mainFrm, "editMenuCopy");
                Assert.Equal("flags", Clipboard.GetText());

                RichTextBox notes = Ui.Get<RichTextBox>(mainFrm, "notesRichTxtBox");
                notes.Text = "a note";
                // Focus is still on the flags box here, so emptying the notes shows that these
                // commands work on the notes box; the name box keeps what the cut left.
                Ui.Click(mainFrm, "cntxtMenuSelectAll");
                Ui.Click(mainFrm, "cntxtMenuDelete");
                Assert.Equal(string.Empty, notes.Text);
                Assert.Equal("Quest", name.Text);
            });
        }
    }
}
