/*
 * Edits the program's user settings. Load copies each stored value into its control, and OK writes
 * the controls back into Settings. Every close, whether by OK, Cancel or the window frame, stores
 * the form's location and calls Settings.Default.Save(). Cancel skips the copy-back, so the stored
 * values stay as before and only the location changes.
 */
using System;
using System.Windows.Forms;
using SierraVersionTool.Properties;

namespace SierraVersionTool
{
    /// <summary>
    /// The settings the program reads. OK saves them, Cancel drops the changes. With nullXML set,
    /// the form opens on the XML editor box.
    /// </summary>
    public partial class OptionsFrm : Form
    {
        /// <summary>
        /// A one-shot flag read by Load, which clears it so that only the next opening starts
        /// focused on the editor box.
        /// </summary>
        public static bool nullXML = false;

        public OptionsFrm()
        {
            InitializeComponent();
        }

        private void OptionsFrm_Load(object sender, EventArgs e)
        {
            // Point.IsEmpty is true at (0,0), so a location saved exactly there leaves the default
            // placement.
            if (!Settings.Default.optionsFrmLocation.IsEmpty)
            {
                Location = Settings.Default.optionsFrmLocation;
            }

            xmlEditorTxtBox.Text = Settings.Default.xmlEditor;
            useSystemXMLDefaultChkBox.Checked = Settings.Default.useSystemXMLDefault;
            exeAutoSelectChkBox.Checked = Settings.Default.exeAutoSelect;
            resetAppChkBox.Checked = Settings.Default.resetApp;

            if (nullXML)
            {
                nullXML = false;
                ActiveControl = xmlEditorTxtBox;
            }
        }

        /// <summary>
        /// Lets the user pick the XML editor; null on Cancel.
        /// </summary>
        internal static string PickXMLEditor()
        {
            using (OpenFileDialog openEditor = new OpenFileDialog())
            {
                openEditor.Filter = "Programs (*.exe)|*.exe|All files|*.*";
                openEditor.Title = "Select an XML editor";
                return openEditor.ShowDialog() == DialogResult.OK ? openEditor.FileName : null;
            }
        }

        private void BrowseXMLEditorBtn_Click(object sender, EventArgs e)
        {
            // Cancel returns null, which falls back to the existing text, so dismissing the dialog
            // changes nothing.
            xmlEditorTxtBox.Text = PickXMLEditor() ?? xmlEditorTxtBox.Text;
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            Settings.Default.xmlEditor = xmlEditorTxtBox.Text;
            Settings.Default.useSystemXMLDefault = useSystemXMLDefaultChkBox.Checked;
            Settings.Default.exeAutoSelect = exeAutoSelectChkBox.Checked;
            Settings.Default.resetApp = resetAppChkBox.Checked;
            Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void OptionsFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Settings.Default.optionsFrmLocation = Location;
            // Save runs here and not in OkBtn_Click, so OK's values reach storage only once the
            // form closes.
            Settings.Default.Save();
        }
    }
}
