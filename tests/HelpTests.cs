using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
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
            string folder = Games.Folder();
            string seen = Path.Combine(folder, "seen.txt");
            string viewer = Path.Combine(folder, "viewer.sh");
            File.WriteAllText(viewer, "#!/bin/sh\nprintf '%s' \"$1\" > " + seen + ".part && mv " + seen + ".part " + seen + "\n");
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            string helpPage = null;
            Ui.WithMainFrm(null, mainFrm =>
            {
                helpPage = Ui.Get<HelpProvider>(mainFrm, "helpProvider").HelpNamespace;
                Ui.Click(mainFrm, "helpMenuContents");
            });

            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(helpPage), "SierraVersionTool.exe")));
            Assert.Contains("<h1>Sierra Version Tool</h1>", File.ReadAllText(helpPage));
            for (int i = 0; i < 50 && !File.Exists(seen); i++)
            {
                Thread.Sleep(100);
            }

            Assert.Contains(helpPage, File.ReadAllText(seen));
        }
    }
}
