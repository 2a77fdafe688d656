/*
 * Checks that closing the main window saves its location, size, selected tab and bottom splitter
 * position, and that the next window opened restores all four.
 */
using System.Drawing;
using System.Windows.Forms;
using SierraVersionTool.Properties;
using Xunit;

namespace SierraVersionTool.Tests
{
    public class StartTests
    {
        [Fact]
        public void ClosingSavesTheWindowTabAndSplitterAndTheNextStartRestoresThem()
        {
            // Reset, so a layout saved earlier can't make the test pass.
            Settings.Default.Reset();
            int splitterDistance = 0;
            Ui.WithMainFrm(null, mainFrm =>
            {
                Assert.Equal("Sierra Version Tool", mainFrm.Text);
                mainFrm.Location = new Point(40, 30);
                mainFrm.Size = new Size(700, 600);
                Ui.Get<TabControl>(mainFrm, "mainTabCntrl").SelectedIndex = 3;
                SplitContainer splitter = Ui.Get<SplitContainer>(mainFrm, "btmSplitCntnr");
                splitter.SplitterDistance = 61;
                // The distance is read back after setting it, since SplitContainer keeps it within
                // its panel size limits; the read value is what must be saved.
                splitterDistance = splitter.SplitterDistance;
                mainFrm.Close();
            });

            // Reload reads what closing the window saved.
            Settings.Default.Reload();
            Assert.Equal(new Point(40, 30), Settings.Default.MainFrmLocation);
            Assert.Equal(new Size(700, 600), Settings.Default.MainFrmSize);
            Assert.Equal(3, Settings.Default.lastTabPage);
            Assert.Equal(splitterDistance, Settings.Default.splitterDistance);

            Ui.WithMainFrm(null, mainFrm =>
            {
                Assert.Equal(new Point(40, 30), mainFrm.Location);
                Assert.Equal(new Size(700, 600), mainFrm.Size);
                Assert.Equal(3, Ui.Get<TabControl>(mainFrm, "mainTabCntrl").SelectedIndex);
                Assert.Equal(splitterDistance, Ui.Get<SplitContainer>(mainFrm, "btmSplitCntnr").SplitterDistance);
            });
        }
    }
}
