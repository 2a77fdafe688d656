/*
 * Opens the Options dialog from the main window and checks what reaches the saved user settings.
 * OK keeps the edits and the dialog's position, and Cancel drops them. Open Configuration first
 * asks for an XML editor, then starts it on the per-user settings file. Reset restores the
 * defaults and launches a new program process. Each test reads the settings back with Reload after
 * the window closes, so only saved values count.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SierraVersionTool.Properties;
using Xunit;

namespace SierraVersionTool.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void OptionsOKSavesTheSettingsAndCancelDropsTheChanges()
        {
            // Reset first, so values saved by other tests can't decide the outcome.
            Settings.Default.Reset();
            Ui.WithMainFrm(null, mainFrm =>
            {
                Ui.Click(mainFrm, "toolsMenuOptions");
                Form optionsFrm = Application.OpenForms["OptionsFrm"];
                // The position is set before OK so the saved optionsFrmLocation can be compared
                // after a reload.
                optionsFrm.Location = new Point(50, 60);
                Ui.Get<TextBox>(optionsFrm, "xmlEditorTxtBox").Text = "/usr/bin/editor";
                Ui.Get<CheckBox>(optionsFrm, "exeAutoSelectChkBox").Checked = false;
                Ui.Click(optionsFrm, "okBtn");

                Ui.Click(mainFrm, "toolsMenuOptions");
                optionsFrm = Application.OpenForms["OptionsFrm"];
                Assert.Equal(new Point(50, 60), optionsFrm.Location);
                Assert.Equal("/usr/bin/editor", Ui.Text(optionsFrm, "xmlEditorTxtBox"));
                // This change is made after reopening and is then cancelled, so
                // useSystemXMLDefault must keep the false that Reset gave it.
                Ui.Get<CheckBox>(optionsFrm, "useSystemXMLDefaultChkBox").Checked = true;
                Ui.Click(optionsFrm, "cancelBtn");
            });

            Settings.Default.Reload();
            Assert.Equal("/usr/bin/editor", Settings.Default.xmlEditor);
            Assert.False(Settings.Default.exeAutoSelect);
            Assert.False(Settings.Default.useSystemXMLDefault);
            Assert.Equal(new Point(50, 60), Settings.Default.optionsFrmLocation);
        }

        [Fact]
        public void OpenConfigurationAsksForAnEditorAndThenStartsItWithTheUserSettingsFile()
        {
            Settings.Default.Reset();
            string editor = Games.Recorder();

            Ui.WithMainFrm(null, mainFrm =>
            {
                Ui.Click(mainFrm, "fileMenuOpenConf");
                Form optionsFrm = Application.OpenForms["OptionsFrm"];
                // With no editor configured, the first click opens Options with the focus in the
                // editor box.
                Assert.Same(Ui.Get<TextBox>(optionsFrm, "xmlEditorTxtBox"), optionsFrm.ActiveControl);
                optionsFrm.Close();

                Ui.Click(mainFrm, "fileMenuOpenConf");
            }, Ui.Cancel, Ui.Press("OK"), Ui.PickFile(editor));

            // The per-user settings file the editor just picked was saved to.
            string configFile = Games.Recorded(editor);
            Assert.EndsWith("/user.config", configFile);
            Assert.Contains(editor, File.ReadAllText(configFile));
        }

        [Fact]
        public void ResetRestoresTheDefaultsAndStartsTheProgramAgain()
        {
            Ui.WithMainFrm(null, mainFrm =>
            {
                Settings.Default.exeAutoSelect = false;
                Settings.Default.Save();
                Ui.Click(mainFrm, "toolsMenuOptions");
                Form optionsFrm = Application.OpenForms["OptionsFrm"];
                Ui.Get<CheckBox>(optionsFrm, "resetAppChkBox").Checked = true;
                Ui.Click(optionsFrm, "okBtn");
            });

            Settings.Default.Reload();
            Assert.True(Settings.Default.exeAutoSelect);
            // The reset flag itself is cleared after use, so the next start does not reset again.
            Assert.False(Settings.Default.resetApp);

            Process restarted = null;
            // Polls up to 50 times at 100 ms, about five seconds, for a process whose command line
            // names the program, then kills it.
            for (int i = 0; i < 50 && restarted == null; i++)
            {
                Thread.Sleep(100);
                restarted = Process.GetProcesses().FirstOrDefault(p => CommandLine(p).Contains("SierraVersionTool.exe"));
            }

            Assert.NotNull(restarted);
            restarted.Kill();
        }

        /// <summary>
        /// Reads a process's command line from /proc, where the arguments are NUL-separated; a
        /// process that exits between listing and reading throws IOException and counts as an empty
        /// command line.
        /// </summary>
        private static string CommandLine(Process process)
        {
            try
            {
                return File.ReadAllText("/proc/" + process.Id + "/cmdline");
            }
            catch (IOException)
            {
                return string.Empty;
            }
        }
    }
}
