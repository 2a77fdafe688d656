/*
 * Drives the main window's Help menu and checks what it shows: the About box's title and version
 * labels, and the help page that Help Contents hands to the viewer named in MONO_HELP_VIEWER.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SierraVersionTool.Tests
{
    public class HelpTests
    {
        [Fact]
        public void AboutShowsTheTitleAndTheAssemblyVersion()
        {
            string title = null;
            string version = null;
            Ui.WithMainFrm(null, mainFrm => Ui.Click(mainFrm, "helpMenuAbout"), Ui.Read(about =>
            {
                title = Ui.Text(about, "titleLbl");
                version = Ui.Text(about, "versionLbl");
            }));

            Assert.Equal("Sierra Version Tool", title);
            Assert.Equal("Version " + typeof(MainFrm).Assembly.GetName().Version, version);
        }

        [Fact]
        public void HelpContentsShowsTheHelpPageShippedBesideTheProgram()
        {
            string viewer = Games.Recorder();
            // Pointing the variable at a recorder lets the test read back the path the click
            // handed over.
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            string helpPage = null;
            Ui.WithMainFrm(null, mainFrm =>
            {
                helpPage = Ui.Get<HelpProvider>(mainFrm, "helpProvider").HelpNamespace;
                Ui.Click(mainFrm, "helpMenuContents");
            });

            // The help page must sit in the same folder as the program's executable.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(helpPage), "SierraVersionTool.exe")));
            Assert.Contains("<h1>Sierra Version Tool</h1>", File.ReadAllText(helpPage));
            Assert.Contains(helpPage, Games.Recorded(viewer));
        }
    }
}
