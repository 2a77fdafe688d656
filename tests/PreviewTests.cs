/*
 * Runs Preview on prepared SCI and LSCI folders and checks the dosbox.conf it writes into the game
 * folder. The sdl, dosbox, render and cpu sections are always present, with an autoexec that
 * mounts the folder and runs the interpreter. LSCI adds a serial modem line, and an MT32 sound
 * driver adds a midi section. Preview loads the release, sets exeAutoSelect, clicks Preview and
 * waits for DOSBoxRun.done before reading the file.
 */
using System.IO;
using SierraVersionTool.Properties;
using Xunit;

namespace SierraVersionTool.Tests
{
    public class PreviewTests
    {
        /// <summary>
        /// A known-release row built from the folder's RESOURCE.MAP hash and the given engine.
        /// </summary>
        private static string[] Row(string engine, string folder)
        {
            return new[] { "previewtest", "", "Preview Quest", "1.0", "English", "MS-DOS", "Floppy", "1990-05-12", engine, "", "1.000.060", "", "RESOURCE.MAP", Games.Hash(Path.Combine(folder, "RESOURCE.MAP")), "", "" };
        }

        /// <summary>
        /// exeAutoSelect is set after the window opens, just before the click, so the click sees
        /// the value under test; answers are handed on as the window's dialog replies.
        /// </summary>
        private static string Preview(string folder, string engine, bool exeAutoSelect, params System.Action<System.Windows.Forms.Form>[] answers)
        {
            using (Games.Known(Row(engine, folder)))
            {
                Ui.WithMainFrm(folder, mainFrm =>
                {
                    Settings.Default.exeAutoSelect = exeAutoSelect;
                    Ui.Click(mainFrm, "toolsMenuPreview");
                }, answers);
            }

            // DOSBox runs on a thread of the program's own until it closes.
            for (int i = 0; i < 100 && !DOSBoxRun.done; i++)
            {
                // Waits at most 100 times 100 ms, ten seconds; the config is read whether or not
                // done was set.
                System.Threading.Thread.Sleep(100);
            }

            return File.ReadAllText(Path.Combine(folder, "dosbox.conf"));
        }

        [Fact]
        public void PreviewOfAnSCIReleaseRunsItsInterpreterWithTheDOSBoxSettings()
        {
            string folder = Games.Sci();
            File.Delete(Path.Combine(folder, "SCIV.EXE"));
            // The interpreter is re-created as Sciv.EXE, so the autoexec line must use the name as
            // found on disk.
            File.WriteAllBytes(Path.Combine(folder, "Sciv.EXE"), Games.DosProgram("SCI interpreter 1.000.060\r\n"));
            string conf = Preview(folder, "SCI", true);
            Assert.Contains("[sdl]\r\nfulldouble= False\r\nfullresolution=original\r\nwindowresolution= 640x480\r\noutput= surface\r\n", conf);
            Assert.Contains("\r\n[dosbox]\r\nmachine = svga_s3\r\nmemsize = 16\r\n", conf);
            Assert.Contains("\r\n[render]\r\nframeskip = 0\r\naspect= False\r\nscaler= normal2x\r\n", conf);
            Assert.Contains("\r\n[cpu]\r\ncore = auto\r\ncputype = auto\r\ncycles = auto\r\ncycleup = 10\r\ncycledown = 20\r\n", conf);
            Assert.EndsWith("\r\n[autoexec]\r\ncls\r\nmount c .\r\nc:\r\ncd \\\r\nSciv.EXE\r\nexit\r\n", conf);
            Assert.DoesNotContain("[serial]", conf);
            Assert.DoesNotContain("[midi]", conf);
        }

        [Fact]
        public void PreviewOfAnLSCIReleaseAddsTheModemLine()
        {
            string folder = Games.Folder("LSCIV.EXE", "RESOURCE.MAP");
            File.WriteAllBytes(Path.Combine(folder, "Tsnexec.EXE"), Games.DosProgram("LSCI 1.000.060\r\nTOKENS\r\nCOMMAND-LINE ARGUMENTS\r\n"));
            string conf = Preview(folder, "LSCI", true);
            // The modem line comes straight after the cpu section's cycledown setting.
            Assert.Contains("cycledown = 20\n\r\n\r[serial]\nserial1= modem\r\n", conf);
            Assert.Contains("\r\nTsnexec.EXE\r\nexit\r\n", conf);
        }

        [Fact]
        public void AnMT32DriverAddsTheMidiSectionAndWithoutAutoSelectTheUserPicksTheExecutableThatDOSBoxRuns()
        {
            string folder = Games.Sci();
            // RESOURCE.CFG naming MT32.DRV as the sound driver is what adds the midi section.
            File.WriteAllText(Path.Combine(folder, "RESOURCE.CFG"), "videoDrv = VGA320.DRV\r\nsoundDrv = MT32.DRV\r\n");
            string game = Path.Combine(folder, "GAME.BAT");
            File.WriteAllText(game, "echo started> STARTED.TXT\r\nexit\r\n");
            // With exeAutoSelect off, the user picks GAME.BAT, and that name becomes the autoexec
            // command.
            string conf = Preview(folder, "SCI", false, Ui.PickFile(game));
            Assert.Contains("cycledown = 20\r\n\r\n[midi]\r\nmpu401 = intelligent \r\nmididevice = mt32 \r\n", conf);
            Assert.Contains("\r\nGAME.BAT\r\nexit\r\n", conf);

            // DOSBox, started on that dosbox.conf in the game folder, ran the picked batch file.
            Assert.True(File.Exists(Path.Combine(folder, "STARTED.TXT")));
        }
    }
}
