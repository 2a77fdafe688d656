namespace SierraVersionTool
{
    partial class SubmissionFrm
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
            this.idLbl = new System.Windows.Forms.Label();
            this.idTxtBox = new System.Windows.Forms.TextBox();
            this.variantLbl = new System.Windows.Forms.Label();
            this.variantTxtBox = new System.Windows.Forms.TextBox();
            this.titleLbl = new System.Windows.Forms.Label();
            this.titleTxtBox = new System.Windows.Forms.TextBox();
            this.gameVerLbl = new System.Windows.Forms.Label();
            this.gameVerTxtBox = new System.Windows.Forms.TextBox();
            this.localizationLbl = new System.Windows.Forms.Label();
            this.localizationTxtBox = new System.Windows.Forms.TextBox();
            this.platformLbl = new System.Windows.Forms.Label();
            this.platformTxtBox = new System.Windows.Forms.TextBox();
            this.mediaLbl = new System.Windows.Forms.Label();
            this.mediaTxtBox = new System.Windows.Forms.TextBox();
            this.dateLbl = new System.Windows.Forms.Label();
            this.dateTxtBox = new System.Windows.Forms.TextBox();
            this.engineLbl = new System.Windows.Forms.Label();
            this.engineTxtBox = new System.Windows.Forms.TextBox();
            this.majorInterpVerLbl = new System.Windows.Forms.Label();
            this.majorInterpVerTxtBox = new System.Windows.Forms.TextBox();
            this.interpVerLbl = new System.Windows.Forms.Label();
            this.interpVerTxtBox = new System.Windows.Forms.TextBox();
            this.winInterpVerLbl = new System.Windows.Forms.Label();
            this.winInterpVerTxtBox = new System.Windows.Forms.TextBox();
            this.hashTargetLbl = new System.Windows.Forms.Label();
            this.hashTargetTxtBox = new System.Windows.Forms.TextBox();
            this.hashLbl = new System.Windows.Forms.Label();
            this.hashTxtBox = new System.Windows.Forms.TextBox();
            this.designerLbl = new System.Windows.Forms.Label();
            this.designerTxtBox = new System.Windows.Forms.TextBox();
            this.notesLbl = new System.Windows.Forms.Label();
            this.notesTxtBox = new System.Windows.Forms.TextBox();
            this.gamePathLbl = new System.Windows.Forms.Label();
            this.gamePathTxtBox = new System.Windows.Forms.TextBox();
            this.verFilePathLbl = new System.Windows.Forms.Label();
            this.verFilePathTxtBox = new System.Windows.Forms.TextBox();
            this.browseInterpBtn = new System.Windows.Forms.Button();
            this.saveBtn = new System.Windows.Forms.Button();
            this.closeBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // idLbl
            // 
            this.idLbl.AutoSize = true;
            this.idLbl.Location = new System.Drawing.Point(12, 15);
            this.idLbl.Name = "idLbl";
            this.idLbl.Size = new System.Drawing.Size(110, 15);
            this.idLbl.TabIndex = 0;
            this.idLbl.Text = "ID:";
            // 
            // idTxtBox
            // 
            this.idTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.idTxtBox.Location = new System.Drawing.Point(140, 12);
            this.idTxtBox.Name = "idTxtBox";
            this.idTxtBox.Size = new System.Drawing.Size(380, 20);
            this.idTxtBox.TabIndex = 1;
            // 
            // variantLbl
            // 
            this.variantLbl.AutoSize = true;
            this.variantLbl.Location = new System.Drawing.Point(12, 41);
            this.variantLbl.Name = "variantLbl";
            this.variantLbl.Size = new System.Drawing.Size(110, 15);
            this.variantLbl.TabIndex = 2;
            this.variantLbl.Text = "Variant:";
            // 
            // variantTxtBox
            // 
            this.variantTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.variantTxtBox.Location = new System.Drawing.Point(140, 38);
            this.variantTxtBox.Name = "variantTxtBox";
            this.variantTxtBox.Size = new System.Drawing.Size(380, 20);
            this.variantTxtBox.TabIndex = 3;
            // 
            // titleLbl
            // 
            this.titleLbl.AutoSize = true;
            this.titleLbl.Location = new System.Drawing.Point(12, 67);
            this.titleLbl.Name = "titleLbl";
            this.titleLbl.Size = new System.Drawing.Size(110, 15);
            this.titleLbl.TabIndex = 4;
            this.titleLbl.Text = "Title:";
            // 
            // titleTxtBox
            // 
            this.titleTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.titleTxtBox.Location = new System.Drawing.Point(140, 64);
            this.titleTxtBox.Name = "titleTxtBox";
            this.titleTxtBox.Size = new System.Drawing.Size(380, 20);
            this.titleTxtBox.TabIndex = 5;
            // 
            // gameVerLbl
            // 
            this.gameVerLbl.AutoSize = true;
            this.gameVerLbl.Location = new System.Drawing.Point(12, 93);
            this.gameVerLbl.Name = "gameVerLbl";
            this.gameVerLbl.Size = new System.Drawing.Size(110, 15);
            this.gameVerLbl.TabIndex = 6;
            this.gameVerLbl.Text = "Game version:";
            // 
            // gameVerTxtBox
            // 
            this.gameVerTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.gameVerTxtBox.Location = new System.Drawing.Point(140, 90);
            this.gameVerTxtBox.Name = "gameVerTxtBox";
            this.gameVerTxtBox.Size = new System.Drawing.Size(380, 20);
            this.gameVerTxtBox.TabIndex = 7;
            // 
            // localizationLbl
            // 
            this.localizationLbl.AutoSize = true;
            this.localizationLbl.Location = new System.Drawing.Point(12, 119);
            this.localizationLbl.Name = "localizationLbl";
            this.localizationLbl.Size = new System.Drawing.Size(110, 15);
            this.localizationLbl.TabIndex = 8;
            this.localizationLbl.Text = "Localization:";
            // 
            // localizationTxtBox
            // 
            this.localizationTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.localizationTxtBox.Location = new System.Drawing.Point(140, 116);
            this.localizationTxtBox.Name = "localizationTxtBox";
            this.localizationTxtBox.Size = new System.Drawing.Size(380, 20);
            this.localizationTxtBox.TabIndex = 9;
            // 
            // platformLbl
            // 
            this.platformLbl.AutoSize = true;
            this.platformLbl.Location = new System.Drawing.Point(12, 145);
            this.platformLbl.Name = "platformLbl";
            this.platformLbl.Size = new System.Drawing.Size(110, 15);
            this.platformLbl.TabIndex = 10;
            this.platformLbl.Text = "Platform:";
            // 
            // platformTxtBox
            // 
            this.platformTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.platformTxtBox.Location = new System.Drawing.Point(140, 142);
            this.platformTxtBox.Name = "platformTxtBox";
            this.platformTxtBox.Size = new System.Drawing.Size(380, 20);
            this.platformTxtBox.TabIndex = 11;
            // 
            // mediaLbl
            // 
            this.mediaLbl.AutoSize = true;
            this.mediaLbl.Location = new System.Drawing.Point(12, 171);
            this.mediaLbl.Name = "mediaLbl";
            this.mediaLbl.Size = new System.Drawing.Size(110, 15);
            this.mediaLbl.TabIndex = 12;
            this.mediaLbl.Text = "Media:";
            // 
            // mediaTxtBox
            // 
            this.mediaTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.mediaTxtBox.Location = new System.Drawing.Point(140, 168);
            this.mediaTxtBox.Name = "mediaTxtBox";
            this.mediaTxtBox.Size = new System.Drawing.Size(380, 20);
            this.mediaTxtBox.TabIndex = 13;
            // 
            // dateLbl
            // 
            this.dateLbl.AutoSize = true;
            this.dateLbl.Location = new System.Drawing.Point(12, 197);
            this.dateLbl.Name = "dateLbl";
            this.dateLbl.Size = new System.Drawing.Size(110, 15);
            this.dateLbl.TabIndex = 14;
            this.dateLbl.Text = "Date:";
            // 
            // dateTxtBox
            // 
            this.dateTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.dateTxtBox.Location = new System.Drawing.Point(140, 194);
            this.dateTxtBox.Name = "dateTxtBox";
            this.dateTxtBox.Size = new System.Drawing.Size(380, 20);
            this.dateTxtBox.TabIndex = 15;
            // 
            // engineLbl
            // 
            this.engineLbl.AutoSize = true;
            this.engineLbl.Location = new System.Drawing.Point(12, 223);
            this.engineLbl.Name = "engineLbl";
            this.engineLbl.Size = new System.Drawing.Size(110, 15);
            this.engineLbl.TabIndex = 16;
            this.engineLbl.Text = "Engine:";
            // 
            // engineTxtBox
            // 
            this.engineTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.engineTxtBox.Location = new System.Drawing.Point(140, 220);
            this.engineTxtBox.Name = "engineTxtBox";
            this.engineTxtBox.Size = new System.Drawing.Size(380, 20);
            this.engineTxtBox.TabIndex = 17;
            // 
            // majorInterpVerLbl
            // 
            this.majorInterpVerLbl.AutoSize = true;
            this.majorInterpVerLbl.Location = new System.Drawing.Point(12, 249);
            this.majorInterpVerLbl.Name = "majorInterpVerLbl";
            this.majorInterpVerLbl.Size = new System.Drawing.Size(110, 15);
            this.majorInterpVerLbl.TabIndex = 18;
            this.majorInterpVerLbl.Text = "Major interpreter:";
            // 
            // majorInterpVerTxtBox
            // 
            this.majorInterpVerTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.majorInterpVerTxtBox.Location = new System.Drawing.Point(140, 246);
            this.majorInterpVerTxtBox.Name = "majorInterpVerTxtBox";
            this.majorInterpVerTxtBox.Size = new System.Drawing.Size(380, 20);
            this.majorInterpVerTxtBox.TabIndex = 19;
            // 
            // interpVerLbl
            // 
            this.interpVerLbl.AutoSize = true;
            this.interpVerLbl.Location = new System.Drawing.Point(12, 275);
            this.interpVerLbl.Name = "interpVerLbl";
            this.interpVerLbl.Size = new System.Drawing.Size(110, 15);
            this.interpVerLbl.TabIndex = 20;
            this.interpVerLbl.Text = "Interpreter:";
            // 
            // interpVerTxtBox
            // 
            this.interpVerTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.interpVerTxtBox.Location = new System.Drawing.Point(140, 272);
            this.interpVerTxtBox.Name = "interpVerTxtBox";
            this.interpVerTxtBox.Size = new System.Drawing.Size(300, 20);
            this.interpVerTxtBox.TabIndex = 21;
            // 
            // winInterpVerLbl
            // 
            this.winInterpVerLbl.AutoSize = true;
            this.winInterpVerLbl.Location = new System.Drawing.Point(12, 301);
            this.winInterpVerLbl.Name = "winInterpVerLbl";
            this.winInterpVerLbl.Size = new System.Drawing.Size(110, 15);
            this.winInterpVerLbl.TabIndex = 22;
            this.winInterpVerLbl.Text = "Windows interpreter:";
            // 
            // winInterpVerTxtBox
            // 
            this.winInterpVerTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.winInterpVerTxtBox.Location = new System.Drawing.Point(140, 298);
            this.winInterpVerTxtBox.Name = "winInterpVerTxtBox";
            this.winInterpVerTxtBox.Size = new System.Drawing.Size(380, 20);
            this.winInterpVerTxtBox.TabIndex = 23;
            // 
            // hashTargetLbl
            // 
            this.hashTargetLbl.AutoSize = true;
            this.hashTargetLbl.Location = new System.Drawing.Point(12, 327);
            this.hashTargetLbl.Name = "hashTargetLbl";
            this.hashTargetLbl.Size = new System.Drawing.Size(110, 15);
            this.hashTargetLbl.TabIndex = 24;
            this.hashTargetLbl.Text = "Hash target:";
            // 
            // hashTargetTxtBox
            // 
            this.hashTargetTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.hashTargetTxtBox.Location = new System.Drawing.Point(140, 324);
            this.hashTargetTxtBox.Name = "hashTargetTxtBox";
            this.hashTargetTxtBox.Size = new System.Drawing.Size(380, 20);
            this.hashTargetTxtBox.TabIndex = 25;
            // 
            // hashLbl
            // 
            this.hashLbl.AutoSize = true;
            this.hashLbl.Location = new System.Drawing.Point(12, 353);
            this.hashLbl.Name = "hashLbl";
            this.hashLbl.Size = new System.Drawing.Size(110, 15);
            this.hashLbl.TabIndex = 26;
            this.hashLbl.Text = "Hash:";
            // 
            // hashTxtBox
            // 
            this.hashTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.hashTxtBox.Location = new System.Drawing.Point(140, 350);
            this.hashTxtBox.Name = "hashTxtBox";
            this.hashTxtBox.Size = new System.Drawing.Size(380, 20);
            this.hashTxtBox.TabIndex = 27;
            // 
            // designerLbl
            // 
            this.designerLbl.AutoSize = true;
            this.designerLbl.Location = new System.Drawing.Point(12, 379);
            this.designerLbl.Name = "designerLbl";
            this.designerLbl.Size = new System.Drawing.Size(110, 15);
            this.designerLbl.TabIndex = 28;
            this.designerLbl.Text = "Designer:";
            // 
            // designerTxtBox
            // 
            this.designerTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.designerTxtBox.Location = new System.Drawing.Point(140, 376);
            this.designerTxtBox.Name = "designerTxtBox";
            this.designerTxtBox.Size = new System.Drawing.Size(380, 20);
            this.designerTxtBox.TabIndex = 29;
            // 
            // notesLbl
            // 
            this.notesLbl.AutoSize = true;
            this.notesLbl.Location = new System.Drawing.Point(12, 405);
            this.notesLbl.Name = "notesLbl";
            this.notesLbl.Size = new System.Drawing.Size(110, 15);
            this.notesLbl.TabIndex = 30;
            this.notesLbl.Text = "Notes:";
            // 
            // notesTxtBox
            // 
            this.notesTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.notesTxtBox.Location = new System.Drawing.Point(140, 402);
            this.notesTxtBox.Name = "notesTxtBox";
            this.notesTxtBox.Size = new System.Drawing.Size(380, 20);
            this.notesTxtBox.TabIndex = 31;
            // 
            // gamePathLbl
            // 
            this.gamePathLbl.AutoSize = true;
            this.gamePathLbl.Location = new System.Drawing.Point(12, 431);
            this.gamePathLbl.Name = "gamePathLbl";
            this.gamePathLbl.Size = new System.Drawing.Size(110, 15);
            this.gamePathLbl.TabIndex = 32;
            this.gamePathLbl.Text = "Game folder:";
            // 
            // gamePathTxtBox
            // 
            this.gamePathTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.gamePathTxtBox.Location = new System.Drawing.Point(140, 428);
            this.gamePathTxtBox.Name = "gamePathTxtBox";
            this.gamePathTxtBox.Size = new System.Drawing.Size(380, 20);
            this.gamePathTxtBox.TabIndex = 33;
            // 
            // verFilePathLbl
            // 
            this.verFilePathLbl.AutoSize = true;
            this.verFilePathLbl.Location = new System.Drawing.Point(12, 457);
            this.verFilePathLbl.Name = "verFilePathLbl";
            this.verFilePathLbl.Size = new System.Drawing.Size(110, 15);
            this.verFilePathLbl.TabIndex = 34;
            this.verFilePathLbl.Text = "Version file:";
            // 
            // verFilePathTxtBox
            // 
            this.verFilePathTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.verFilePathTxtBox.Location = new System.Drawing.Point(140, 454);
            this.verFilePathTxtBox.Name = "verFilePathTxtBox";
            this.verFilePathTxtBox.Size = new System.Drawing.Size(380, 20);
            this.verFilePathTxtBox.TabIndex = 35;
            // 
            // browseInterpBtn
            // 
            this.browseInterpBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseInterpBtn.Location = new System.Drawing.Point(445, 270);
            this.browseInterpBtn.Name = "browseInterpBtn";
            this.browseInterpBtn.Size = new System.Drawing.Size(75, 23);
            this.browseInterpBtn.TabIndex = 36;
            this.browseInterpBtn.Text = "Browse...";
            this.browseInterpBtn.Click += new System.EventHandler(this.BrowseInterpBtn_Click);
            // 
            // saveBtn
            // 
            this.saveBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveBtn.Location = new System.Drawing.Point(364, 488);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(75, 23);
            this.saveBtn.TabIndex = 37;
            this.saveBtn.Text = "Save";
            this.saveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.closeBtn.Location = new System.Drawing.Point(445, 488);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(75, 23);
            this.closeBtn.TabIndex = 38;
            this.closeBtn.Text = "Close";
            this.closeBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // SubmissionFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(532, 523);
            this.Controls.Add(this.idLbl);
            this.Controls.Add(this.idTxtBox);
            this.Controls.Add(this.variantLbl);
            this.Controls.Add(this.variantTxtBox);
            this.Controls.Add(this.titleLbl);
            this.Controls.Add(this.titleTxtBox);
            this.Controls.Add(this.gameVerLbl);
            this.Controls.Add(this.gameVerTxtBox);
            this.Controls.Add(this.localizationLbl);
            this.Controls.Add(this.localizationTxtBox);
            this.Controls.Add(this.platformLbl);
            this.Controls.Add(this.platformTxtBox);
            this.Controls.Add(this.mediaLbl);
            this.Controls.Add(this.mediaTxtBox);
            this.Controls.Add(this.dateLbl);
            this.Controls.Add(this.dateTxtBox);
            this.Controls.Add(this.engineLbl);
            this.Controls.Add(this.engineTxtBox);
            this.Controls.Add(this.majorInterpVerLbl);
            this.Controls.Add(this.majorInterpVerTxtBox);
            this.Controls.Add(this.interpVerLbl);
            this.Controls.Add(this.interpVerTxtBox);
            this.Controls.Add(this.winInterpVerLbl);
            this.Controls.Add(this.winInterpVerTxtBox);
            this.Controls.Add(this.hashTargetLbl);
            this.Controls.Add(this.hashTargetTxtBox);
            this.Controls.Add(this.hashLbl);
            this.Controls.Add(this.hashTxtBox);
            this.Controls.Add(this.designerLbl);
            this.Controls.Add(this.designerTxtBox);
            this.Controls.Add(this.notesLbl);
            this.Controls.Add(this.notesTxtBox);
            this.Controls.Add(this.gamePathLbl);
            this.Controls.Add(this.gamePathTxtBox);
            this.Controls.Add(this.verFilePathLbl);
            this.Controls.Add(this.verFilePathTxtBox);
            this.Controls.Add(this.browseInterpBtn);
            this.Controls.Add(this.saveBtn);
            this.Controls.Add(this.closeBtn);
            this.Name = "SubmissionFrm";
            this.Text = "Submission Editor";
            this.Load += new System.EventHandler(this.SubmissionFrm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label idLbl;
        private System.Windows.Forms.TextBox idTxtBox;
        private System.Windows.Forms.Label variantLbl;
        private System.Windows.Forms.TextBox variantTxtBox;
        private System.Windows.Forms.Label titleLbl;
        private System.Windows.Forms.TextBox titleTxtBox;
        private System.Windows.Forms.Label gameVerLbl;
        private System.Windows.Forms.TextBox gameVerTxtBox;
        private System.Windows.Forms.Label localizationLbl;
        private System.Windows.Forms.TextBox localizationTxtBox;
        private System.Windows.Forms.Label platformLbl;
        private System.Windows.Forms.TextBox platformTxtBox;
        private System.Windows.Forms.Label mediaLbl;
        private System.Windows.Forms.TextBox mediaTxtBox;
        private System.Windows.Forms.Label dateLbl;
        private System.Windows.Forms.TextBox dateTxtBox;
        private System.Windows.Forms.Label engineLbl;
        private System.Windows.Forms.TextBox engineTxtBox;
        private System.Windows.Forms.Label majorInterpVerLbl;
        private System.Windows.Forms.TextBox majorInterpVerTxtBox;
        private System.Windows.Forms.Label interpVerLbl;
        internal System.Windows.Forms.TextBox interpVerTxtBox;
        private System.Windows.Forms.Label winInterpVerLbl;
        private System.Windows.Forms.TextBox winInterpVerTxtBox;
        private System.Windows.Forms.Label hashTargetLbl;
        private System.Windows.Forms.TextBox hashTargetTxtBox;
        private System.Windows.Forms.Label hashLbl;
        private System.Windows.Forms.TextBox hashTxtBox;
        private System.Windows.Forms.Label designerLbl;
        private System.Windows.Forms.TextBox designerTxtBox;
        private System.Windows.Forms.Label notesLbl;
        private System.Windows.Forms.TextBox notesTxtBox;
        private System.Windows.Forms.Label gamePathLbl;
        private System.Windows.Forms.TextBox gamePathTxtBox;
        private System.Windows.Forms.Label verFilePathLbl;
        private System.Windows.Forms.TextBox verFilePathTxtBox;
        private System.Windows.Forms.Button browseInterpBtn;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.Button closeBtn;
    }
}
