namespace SierraVersionTool
{
    partial class OptionsFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.xmlEditorLbl = new System.Windows.Forms.Label();
            this.xmlEditorTxtBox = new System.Windows.Forms.TextBox();
            this.browseXMLEditorBtn = new System.Windows.Forms.Button();
            this.useSystemXMLDefaultChkBox = new System.Windows.Forms.CheckBox();
            this.exeAutoSelectChkBox = new System.Windows.Forms.CheckBox();
            this.resetAppChkBox = new System.Windows.Forms.CheckBox();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // xmlEditorLbl
            // 
            this.xmlEditorLbl.AutoSize = true;
            this.xmlEditorLbl.Location = new System.Drawing.Point(12, 15);
            this.xmlEditorLbl.Name = "xmlEditorLbl";
            this.xmlEditorLbl.Size = new System.Drawing.Size(64, 15);
            this.xmlEditorLbl.TabIndex = 0;
            this.xmlEditorLbl.Text = "XML editor:";
            // 
            // xmlEditorTxtBox
            // 
            this.xmlEditorTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.xmlEditorTxtBox.Location = new System.Drawing.Point(90, 12);
            this.xmlEditorTxtBox.Name = "xmlEditorTxtBox";
            this.xmlEditorTxtBox.Size = new System.Drawing.Size(300, 20);
            this.xmlEditorTxtBox.TabIndex = 1;
            // 
            // browseXMLEditorBtn
            // 
            this.browseXMLEditorBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseXMLEditorBtn.Location = new System.Drawing.Point(396, 10);
            this.browseXMLEditorBtn.Name = "browseXMLEditorBtn";
            this.browseXMLEditorBtn.Size = new System.Drawing.Size(75, 23);
            this.browseXMLEditorBtn.TabIndex = 2;
            this.browseXMLEditorBtn.Text = "Browse...";
            this.browseXMLEditorBtn.Click += new System.EventHandler(this.BrowseXMLEditorBtn_Click);
            // 
            // useSystemXMLDefaultChkBox
            // 
            this.useSystemXMLDefaultChkBox.AutoSize = true;
            this.useSystemXMLDefaultChkBox.Location = new System.Drawing.Point(15, 44);
            this.useSystemXMLDefaultChkBox.Name = "useSystemXMLDefaultChkBox";
            this.useSystemXMLDefaultChkBox.Size = new System.Drawing.Size(300, 19);
            this.useSystemXMLDefaultChkBox.TabIndex = 3;
            this.useSystemXMLDefaultChkBox.Text = "Open the configuration in the system\'s default program";
            // 
            // exeAutoSelectChkBox
            // 
            this.exeAutoSelectChkBox.AutoSize = true;
            this.exeAutoSelectChkBox.Location = new System.Drawing.Point(15, 69);
            this.exeAutoSelectChkBox.Name = "exeAutoSelectChkBox";
            this.exeAutoSelectChkBox.Size = new System.Drawing.Size(300, 19);
            this.exeAutoSelectChkBox.TabIndex = 4;
            this.exeAutoSelectChkBox.Text = "Select the interpreter to preview automatically";
            // 
            // resetAppChkBox
            // 
            this.resetAppChkBox.AutoSize = true;
            this.resetAppChkBox.Location = new System.Drawing.Point(15, 94);
            this.resetAppChkBox.Name = "resetAppChkBox";
            this.resetAppChkBox.Size = new System.Drawing.Size(300, 19);
            this.resetAppChkBox.TabIndex = 5;
            this.resetAppChkBox.Text = "Reset all settings and restart when the program closes";
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okBtn.Location = new System.Drawing.Point(315, 126);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 6;
            this.okBtn.Text = "OK";
            this.okBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.Location = new System.Drawing.Point(396, 126);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 7;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // OptionsFrm
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(483, 161);
            this.Controls.Add(this.xmlEditorLbl);
            this.Controls.Add(this.xmlEditorTxtBox);
            this.Controls.Add(this.browseXMLEditorBtn);
            this.Controls.Add(this.useSystemXMLDefaultChkBox);
            this.Controls.Add(this.exeAutoSelectChkBox);
            this.Controls.Add(this.resetAppChkBox);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.cancelBtn);
            this.Name = "OptionsFrm";
            this.Text = "Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionsFrm_FormClosing);
            this.Load += new System.EventHandler(this.OptionsFrm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label xmlEditorLbl;
        private System.Windows.Forms.TextBox xmlEditorTxtBox;
        private System.Windows.Forms.Button browseXMLEditorBtn;
        private System.Windows.Forms.CheckBox useSystemXMLDefaultChkBox;
        private System.Windows.Forms.CheckBox exeAutoSelectChkBox;
        private System.Windows.Forms.CheckBox resetAppChkBox;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Button cancelBtn;
    }
}
