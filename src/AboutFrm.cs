using System;
using System.Reflection;
using System.Windows.Forms;

namespace SierraVersionTool
{
    /// <summary>
    /// Help > About: the program's title and the version of its assembly.
    /// </summary>
    public partial class AboutFrm : Form
    {
        public AboutFrm()
        {
            InitializeComponent();
            Text = "About " + MainFrm.appTitle;
            titleLbl.Text = MainFrm.appTitle;
            versionLbl.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
