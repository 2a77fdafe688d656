/*
 * Check how MainFrm gathers an interpreter's command-line options. It can run a DOS interpreter
 * through a batch file and lay out what it prints, or extract the options from the executable when
 * it does not run it. It also lists table releases that share the interpreter, and the
 * GetConfigTokens parsers are tested directly. Each test registers its rows with Games.Known for
 * the span of a using block. The MainFrm engine flags and the parsers' lists are static and shared
 * between tests, so the parser tests set and clear them before each call.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace SierraVersionTool.Tests
{
    public class FlagsTests
    {
        /// <summary>
        /// Builds a row in the sixteen-column order that SubmissionFrm writes: engine at index 8,
        /// interpreter version at 10, Windows interpreter version at 11, hash target at 12 and hash
        /// at 13. Rows left with the default empty hash stand only as other releases in the table.
        /// </summary>
        private static string[] Row(string id, string title, string engine, string interpVer, string hashTarget = "RESOURCE.MAP", string hash = "")
        {
            return new[] { id, "", title, "1.0", "English", "MS-DOS", "Floppy", "1990-05-12", engine, "", interpVer, "", hashTarget, hash, "", "" };
        }

        [Fact]
        public void QueryRunsTheInterpreterInDOSBoxAndLaysOutWhatItPrints()
        {
            string folder = Games.Folder("RESOURCE.MAP");
            File.WriteAllBytes(Path.Combine(folder, "SCIV.EXE"), Games.DosProgram(
                "PATHS: C:\\GAME C:\\SAVE\r\nSYSTEM MEMORY 640K\r\nTOKENS\r\n -a  option a\r\nCOMMAND-LINE ARGUMENTS\r\n -x  do x\r\nINTERPRETER VERSION 2.000.123 VERSION STAMP: 1234\r\n"));
            string bare = Games.Folder("RESOURCE.MAP");
            File.WriteAllBytes(Path.Combine(bare, "SCIV.EXE"), Games.DosProgram("TOKENS\r\n -a  option a\r\nINTERPRETER VERSION 2.000.123\r\n"));
            using (Games.Known(
                Row("querytest", "Query Quest", "SCI", "2.000.123", "RESOURCE.MAP", Games.Hash(Path.Combine(folder, "RESOURCE.MAP"))),
                Row("baretest", "Bare Quest", "SCI", "2.000.123", "RESOURCE.MAP", Games.Hash(Path.Combine(bare, "RESOURCE.MAP")))))
            {
                Ui.WithMainFrm(folder, mainFrm =>
                {
                    // The interpreter is not called directly: a flags.bat that runs it with "-"
                    // and sends its output to flags.txt must be left in the game folder.
                    Assert.Equal("SCIV.EXE - >flags.txt", File.ReadAllText(Path.Combine(folder, "flags.bat")));
                    // TOKENS moves first and PATHS is split into one indented path per line.
                    // VERSION STAMP is parted from the version line, SYSTEM MEMORY goes last, and
                    // a blank line separates each section.
                    Assert.Equal(
                        "TOKENS\r\n -a  option a\r\n\r\nPATHS:\r\n  C:\\GAME\r\n  C:\\SAVE\r\n\r\nCOMMAND-LINE ARGUMENTS\r\n -x  do x\r\n\r\nINTERPRETER VERSION 2.000.123\r\n\r\nVERSION STAMP: 1234\r\n\r\nSYSTEM MEMORY 640K",
                        Ui.Text(mainFrm, "flagsTxtBox"));

                    // Output without a COMMAND-LINE section is laid out all the same.
                    mainFrm.pathTxtBox.Text = bare;
                    // The missing sections still leave their separators, which gives two blank
                    // lines between TOKENS and the version, and nothing follows the version.
                    Assert.Equal("TOKENS\r\n -a  option a\r\n\r\n\r\nINTERPRETER VERSION 2.000.123", Ui.Text(mainFrm, "flagsTxtBox"));
                });
            }
        }

        [Fact]
        public void AnOldInterpreterIsNotRunAndExtractListsKnownOptionsFirst()
        {
            string folder = Games.Sci();
            using (Games.Known(Row("extracttest", "Extract Quest", "SCI", "1.000.060", "RESOURCE.MAP", Games.Hash(Path.Combine(folder, "RESOURCE.MAP")))))
            {
                Ui.WithMainFrm(folder, mainFrm =>
                {
                    // At version 1.000.060 nothing is run and no flags.bat is written. The known
                    // options lead the list, and minmemory has its note joined straight on.
                    string expected = " videoDrv\r\n soundDrv\r\n custom\r\n minmemoryReal-mode memory  (in K)\r\n";
                    Assert.False(File.Exists(Path.Combine(folder, "flags.bat")));
                    Assert.Equal(expected, Ui.Text(mainFrm, "flagsTxtBox"));

                    Ui.Get<TabControl>(mainFrm, "mainTabCntrl").SelectedIndex = 1;
                    Button extract = Ui.Get<Button>(mainFrm, "extractDOSBtn");
                    // The extract button stays hidden until debugBtn is clicked. Clearing the box
                    // first proves that the click itself refills it with the same text.
                    Assert.False(extract.Visible);
                    Ui.Click(mainFrm, "debugBtn");
                    Assert.True(extract.Visible);
                    Ui.Get<TextBox>(mainFrm, "flagsTxtBox").Text = string.Empty;
                    extract.PerformClick();
                    Assert.Equal(expected, Ui.Text(mainFrm, "flagsTxtBox"));
                });
            }
        }

        [Fact]
        public void ADOSAndAPE32WindowsInterpreterKeepTheirOptionListsAndAFailedWindowsQueryFallsBackToExtract()
        {
            string folder = Games.Sci();
            string sciw = Path.Combine(folder, "SCIW.EXE");
            File.WriteAllBytes(sciw, Games.Pe32("SCI 2.100.002\0\x20\x09\x3D\x3B\x2C\0winaudiosize\0videodrv\0Out of configuration storage"));
            string[] row = Row("wintest", "Windows Quest", "SCI", "1.000.060", "RESOURCE.MAP", Games.Hash(Path.Combine(folder, "RESOURCE.MAP")));
            // Index 11 is the Windows interpreter version column, so the row records 2.100.002 for
            // SCIW.EXE.
            row[11] = "2.100.002";
            using (Games.Known(row))
            {
                Ui.WithMainFrm(folder, mainFrm =>
                {
                    Assert.Equal("2.100.002", Ui.Text(mainFrm, "winInterpVerTxtBox"));
                    Assert.Equal(" videoDrv\r\n soundDrv\r\n custom\r\n minmemoryReal-mode memory  (in K)\r\n", Ui.Text(mainFrm, "flagsTxtBox"));
                    // Each executable keeps its own list. The Windows list comes from SCIW.EXE,
                    // with videoDrv placed first and winaudiosize recased to winaudioSize.
                    Assert.Equal(" videoDrv\r\n winaudioSize\r\n", Ui.Text(mainFrm, "winFlagsTxtBox"));

                    Ui.Get<TabControl>(mainFrm, "mainTabCntrl").SelectedIndex = 2;
                    // Querying the Windows interpreter must end with the same extracted list, and
                    // with no AppCompatFlags layer value left under SCIW.EXE's path.
                    Ui.Click(mainFrm, "queryWinBtn");
                    Assert.Equal(" videoDrv\r\n winaudioSize\r\n", Ui.Text(mainFrm, "winFlagsTxtBox"));
                    Assert.Null(Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers").GetValue(sciw));
                });
            }
        }

        [Fact]
        public void MatchedGamesListsTheTableReleasesOfTheSameInterpreterByCategory()
        {
            string sci = Games.Sci();
            string agi = Games.Agi();
            string alone = Games.Folder("RESOURCE.MAP");
            File.WriteAllBytes(Path.Combine(alone, "SCIV.EXE"), Games.Exe("SCI interpreter 1.000.999\0"));
            string unknown = Games.Sci();
            using (Games.Known(
                Row("matchtest", "Match Quest", "SCI", "1.000.060", "RESOURCE.MAP", Games.Hash(Path.Combine(sci, "RESOURCE.MAP"))),
                Row("official", "Other Quest", "SCI", "1.000.060"),
                Row("fanGame", "Fan Quest", "SCI", "1.000.060"),
                Row("techDemo", "Demo Quest", "SCI", "1.000.060"),
                Row("template", "Template Quest", "SCI", "1.000.060"),
                Row("later", "Later Quest", "SCI", "1.000.070"),
                Row("agitest", "Match AGI Quest", "AGI", "", "LOGDIR", Games.Hash(Path.Combine(agi, "LOGDIR"))),
                Row("alonetest", "Alone Quest", "SCI", "1.000.999", "RESOURCE.MAP", Games.Hash(Path.Combine(alone, "RESOURCE.MAP")))))
            {
                Ui.WithMainFrm(sci, mainFrm =>
                {
                    // Only rows with the same interpreter version appear, so Later Quest at
                    // 1.000.070 is absent and Match Quest, the open game, is not listed. Each
                    // heading is underlined with one tilde per character before its colon, 21 for
                    // Official Sierra Games.
                    Assert.Equal(
                        "Official Sierra Games: \r\n~~~~~~~~~~~~~~~~~~~~~\r\n Other Quest 1.0" +
                        "\r\nFan SCI Games: \r\n~~~~~~~~~~~~~\r\n Fan Quest 1.0\r\n" +
                        "\r\nTech Demo SCI Games: \r\n~~~~~~~~~~~~~~~~~~~\r\n Demo Quest 1.0" +
                        "\r\nTemplate SCI Games: \r\n~~~~~~~~~~~~~~~~~~\r\n Template Quest 1.0",
                        Ui.Text(mainFrm, "matchedGamesListTxtBox"));

                    mainFrm.pathTxtBox.Text = agi;
                    // No row in this test adds these AGI titles, so the list also draws on
                    // releases already in the program's table.
                    Assert.Equal(
                        "Official Sierra Games: \r\n~~~~~~~~~~~~~~~~~~~~~\r\n King's Quest 2.0F\r\n King's Quest II: Romancing the Throne 2.2\r\n Space Quest: The Sarien Encounter 2.2\r\n" +
                        "\r\nFan AGI Games: \r\n~~~~~~~~~~~~~\r\n Space Quest 0: Replicated\r\n" +
                        "\r\nTemplate AGI Games: \r\n~~~~~~~~~~~~~~~~~~\r\n AGI Studio Template Game\r\n",
                        Ui.Text(mainFrm, "matchedGamesListTxtBox"));

                    mainFrm.pathTxtBox.Text = alone;
                    Ui.Click(mainFrm, "getGamesBtn");
                    // With no other row at 1.000.999, the box holds a single notice instead of
                    // headings.
                    Assert.Equal(" No other games identified that use this interpreter.", Ui.Text(mainFrm, "matchedGamesListTxtBox"));

                    mainFrm.pathTxtBox.Text = unknown;
                    Assert.Contains(" Match Quest 1.0\r\n Other Quest 1.0", Ui.Text(mainFrm, "matchedGamesListTxtBox"));
                }, Ui.PickFile(Path.Combine(unknown, "RESOURCE.MAP")), Ui.Cancel);
            }
        }

        [Fact]
        public void ConfigTokensPairEachNoteWithTheOptionAfterItAndDropWhatIsNoOption()
        {
            // In this layout a note pairs with the option that follows it, so Port of the card
            // goes to audioport. The entry before videodrv is blank, so videodrv gets an empty
            // note and is recased to videoDrv. The entries that are not options yield nothing.
            List<string> flags = ConfigTokens("\x20\x09\x3D\x3B\x2C\0Install program\0resource.cfg\0Error: bad\0x\0   \0videodrv\0Port of the card\0audioport\0Out of configuration storage");
            Assert.Equal(new[] { "audioport\t\tPort of the card", "videoDrv\t\t" }, flags);
        }

        [Fact]
        public void ConfigTokensOfTheGameSpecificLayoutPairEachNoteWithTheOptionBeforeIt()
        {
            // A leading (Game specific) entry flips the pairing, so each note follows its option.
            // Memory and its note are recased, and joydrv comes ahead of Memory in the expected
            // list.
            List<string> flags = ConfigTokens("(Game specific)\0memory\0Memory size\0joydrv\0Joystick driver\0Can't find config");
            Assert.Equal(new[] { "joydrv\t\tJoystick driver", "Memory\t\tMemory Size" }, flags);
        }

        [Fact]
        public void ANoteWithNoOptionBesideItIsDroppedInEitherLayoutOfEitherEngine()
        {
            string forward = "\x20\x09\x3D\x3B\x2C\0videodrv\0Port of the card\0Out of configuration storage";
            string backward = "(Game specific)\0Memory size\0joydrv\0Joystick driver\0Can't find config";
            // Port of the card has no option after it, and Memory size has none before it, so both
            // notes are dropped while the options stay.
            Assert.Equal(new[] { "videoDrv\t\t" }, ConfigTokens(forward));
            Assert.Equal(new[] { "joydrv\t\tJoystick driver" }, ConfigTokens(backward));

            // The LSCI run needs isLSCI on and its own flagList cleared. Its results are compared
            // trimmed, and isLSCI is reset so later tests start with it off.
            MainFrm.isSCI = false;
            MainFrm.isLSCI = true;
            GetLSCIGame.flagList.Clear();
            Assert.Equal(new[] { "videoDrv" }, GetLSCIGame.GetConfigTokens(forward).Select(flag => flag.Trim()));
            GetLSCIGame.flagList.Clear();
            Assert.Equal(new[] { "joydrv\t\tJoystick driver" }, GetLSCIGame.GetConfigTokens(backward).Select(flag => flag.Trim()));
            MainFrm.isLSCI = false;
        }

        [Fact]
        public void ConfigTokensOfAnExecutableWithoutAConfigurationTableAreNull()
        {
            // Text with no configuration table yields null rather than an empty list.
            Assert.Null(ConfigTokens("MZ no table here"));
        }

        /// <summary>
        /// Sets the SCI engine flag and empties GetSCIGame's static flagList and configs, so each
        /// parse starts from nothing even though the tests share them.
        /// </summary>
        private static List<string> ConfigTokens(string executable)
        {
            MainFrm.isAGI = false;
            MainFrm.isSCI = true;
            GetSCIGame.flagList.Clear();
            GetSCIGame.configs.Clear();
            return GetSCIGame.GetConfigTokens(executable);
        }
    }
}
