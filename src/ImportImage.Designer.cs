namespace PainterBeta
{
    partial class ImportImage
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImportImage));
            this.lblFolderPath = new System.Windows.Forms.Label();
            this.listView = new System.Windows.Forms.ListView();
            this.lblSelectedFolder = new System.Windows.Forms.Label();
            this.treeFolderView = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.txtNewFolder = new System.Windows.Forms.TextBox();
            this.btnCreateFolder = new System.Windows.Forms.Button();
            this.lblImageCount = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblThumbCount = new System.Windows.Forms.Label();
            this.btnGetSelections = new System.Windows.Forms.Button();
            this.lblCopying = new System.Windows.Forms.Label();
            this.lblBrowseAgain = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMouseIcon = new System.Windows.Forms.Label();
            this.lblCopyTo = new System.Windows.Forms.Label();
            this.btnLoadMore = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFolderPath
            // 
            this.lblFolderPath.Location = new System.Drawing.Point(24, 8);
            this.lblFolderPath.Name = "lblFolderPath";
            this.lblFolderPath.Size = new System.Drawing.Size(424, 23);
            this.lblFolderPath.TabIndex = 0;
            this.lblFolderPath.Text = "lblFolderPath";
            // 
            // listView
            // 
            this.listView.CheckBoxes = true;
            this.listView.Location = new System.Drawing.Point(8, 40);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(520, 264);
            this.listView.TabIndex = 1;
            this.listView.Tag = "Click the check box next to any drawing you want to copy to your My Drawings fold" +
                "er. When you are ready, just click the Copy button below!";
            this.listView.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest2);
            // 
            // lblSelectedFolder
            // 
            this.lblSelectedFolder.Location = new System.Drawing.Point(80, 312);
            this.lblSelectedFolder.Name = "lblSelectedFolder";
            this.lblSelectedFolder.Size = new System.Drawing.Size(240, 32);
            this.lblSelectedFolder.TabIndex = 2;
            this.lblSelectedFolder.Tag = "This is the name of the folder you will be sending copies to.";
            this.lblSelectedFolder.Text = "lblSelectedFolder";
            this.lblSelectedFolder.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest2);
            // 
            // treeFolderView
            // 
            this.treeFolderView.HideSelection = false;
            this.treeFolderView.ImageIndex = 4;
            this.treeFolderView.ImageList = this.imageList1;
            this.treeFolderView.Location = new System.Drawing.Point(120, 344);
            this.treeFolderView.Name = "treeFolderView";
            this.treeFolderView.SelectedImageIndex = 4;
            this.treeFolderView.Size = new System.Drawing.Size(176, 97);
            this.treeFolderView.TabIndex = 3;
            this.treeFolderView.Tag = "You can select the folder you want to copy images to.";
            this.treeFolderView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeFolderView_AfterSelect);
            this.treeFolderView.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest3);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // txtNewFolder
            // 
            this.txtNewFolder.Location = new System.Drawing.Point(16, 384);
            this.txtNewFolder.MaxLength = 24;
            this.txtNewFolder.Name = "txtNewFolder";
            this.txtNewFolder.TabIndex = 4;
            this.txtNewFolder.Tag = "Type the name of a new folder here, then click the New Folder button.";
            this.txtNewFolder.Text = "Type Here";
            this.txtNewFolder.WordWrap = false;
            this.txtNewFolder.TextChanged += new System.EventHandler(this.txtNewFolder_TextChanged);
            this.txtNewFolder.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest3);
            // 
            // btnCreateFolder
            // 
            this.btnCreateFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCreateFolder.ImageList = this.imageList1;
            this.btnCreateFolder.Location = new System.Drawing.Point(16, 416);
            this.btnCreateFolder.Name = "btnCreateFolder";
            this.btnCreateFolder.Size = new System.Drawing.Size(96, 23);
            this.btnCreateFolder.TabIndex = 5;
            this.btnCreateFolder.Tag = "Click this to make a new folder within the selected folder.";
            this.btnCreateFolder.Text = "New Folder";
            this.btnCreateFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCreateFolder.Click += new System.EventHandler(this.btnCreateFolder_Click);
            this.btnCreateFolder.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest1);
            // 
            // lblImageCount
            // 
            this.lblImageCount.Location = new System.Drawing.Point(328, 312);
            this.lblImageCount.Name = "lblImageCount";
            this.lblImageCount.Size = new System.Drawing.Size(184, 23);
            this.lblImageCount.TabIndex = 6;
            this.lblImageCount.Text = "lblImageCount";
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(328, 344);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(88, 40);
            this.lblStatus.TabIndex = 7;
            this.lblStatus.Text = "label1";
            // 
            // lblThumbCount
            // 
            this.lblThumbCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThumbCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblThumbCount.Location = new System.Drawing.Point(432, 344);
            this.lblThumbCount.Name = "lblThumbCount";
            this.lblThumbCount.Size = new System.Drawing.Size(72, 32);
            this.lblThumbCount.TabIndex = 8;
            this.lblThumbCount.Text = "lblThumbCount";
            // 
            // btnGetSelections
            // 
            this.btnGetSelections.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGetSelections.ImageList = this.imageList1;
            this.btnGetSelections.Location = new System.Drawing.Point(424, 432);
            this.btnGetSelections.Name = "btnGetSelections";
            this.btnGetSelections.Size = new System.Drawing.Size(88, 23);
            this.btnGetSelections.TabIndex = 9;
            this.btnGetSelections.Tag = "When you have checked the drawings you want to copy, click here and they will be" +
                " copied to your folder.";
            this.btnGetSelections.Text = "Copy";
            this.btnGetSelections.Click += new System.EventHandler(this.btnGetSelections_Click);
            this.btnGetSelections.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest2);
            // 
            // lblCopying
            // 
            this.lblCopying.Location = new System.Drawing.Point(328, 416);
            this.lblCopying.Name = "lblCopying";
            this.lblCopying.Size = new System.Drawing.Size(88, 40);
            this.lblCopying.TabIndex = 10;
            this.lblCopying.Text = "lblCopying";
            // 
            // lblBrowseAgain
            // 
            this.lblBrowseAgain.Location = new System.Drawing.Point(144, 480);
            this.lblBrowseAgain.Name = "lblBrowseAgain";
            this.lblBrowseAgain.Size = new System.Drawing.Size(168, 23);
            this.lblBrowseAgain.TabIndex = 11;
            this.lblBrowseAgain.Text = "label1";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.ImageList = this.imageList1;
            this.btnOK.Location = new System.Drawing.Point(328, 480);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 12;
            this.btnOK.Tag = "If you want to look through another folder for images, just click here to start a" +
                "gain.";
            this.btnOK.Text = "More";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest4);
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNo.ImageList = this.imageList1;
            this.btnNo.Location = new System.Drawing.Point(424, 480);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(88, 23);
            this.btnNo.TabIndex = 13;
            this.btnNo.Tag = "Click here when you\'re finished!";
            this.btnNo.Text = "DONE!";
            this.btnNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            this.btnNo.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest2);
            // 
            // label1
            // 
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.ImageList = this.imageList1;
            this.label1.Location = new System.Drawing.Point(16, 344);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 32);
            this.label1.TabIndex = 14;
            this.label1.Tag = "You can make a new folder to copy images to. Type the name below, then click the " +
                "New Folder button.";
            this.label1.Text = "Make a New Folder";
            this.label1.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest4);
            // 
            // lblMouseIcon
            // 
            this.lblMouseIcon.ImageList = this.imageList1;
            this.lblMouseIcon.Location = new System.Drawing.Point(480, 8);
            this.lblMouseIcon.Name = "lblMouseIcon";
            this.lblMouseIcon.Size = new System.Drawing.Size(16, 16);
            this.lblMouseIcon.TabIndex = 15;
            // 
            // lblCopyTo
            // 
            this.lblCopyTo.Location = new System.Drawing.Point(16, 312);
            this.lblCopyTo.Name = "lblCopyTo";
            this.lblCopyTo.Size = new System.Drawing.Size(56, 23);
            this.lblCopyTo.TabIndex = 16;
            this.lblCopyTo.Text = "Copy To :";
            // 
            // btnLoadMore
            // 
            this.btnLoadMore.Enabled = false;
            this.btnLoadMore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLoadMore.Location = new System.Drawing.Point(424, 392);
            this.btnLoadMore.Name = "btnLoadMore";
            this.btnLoadMore.Size = new System.Drawing.Size(88, 23);
            this.btnLoadMore.TabIndex = 17;
            this.btnLoadMore.Tag = "Click here to load the rest of the drawings and images!";
            this.btnLoadMore.Text = "Load More!";
            this.btnLoadMore.Click += new System.EventHandler(this.btnLoadMore_Click);
            this.btnLoadMore.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest2);
            // 
            // ImportImage
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(536, 518);
            this.Controls.Add(this.btnLoadMore);
            this.Controls.Add(this.lblCopyTo);
            this.Controls.Add(this.lblMouseIcon);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblBrowseAgain);
            this.Controls.Add(this.lblCopying);
            this.Controls.Add(this.btnGetSelections);
            this.Controls.Add(this.lblThumbCount);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblImageCount);
            this.Controls.Add(this.btnCreateFolder);
            this.Controls.Add(this.txtNewFolder);
            this.Controls.Add(this.treeFolderView);
            this.Controls.Add(this.lblSelectedFolder);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.lblFolderPath);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportImage";
            this.Text = "Import Images";
            this.Load += new System.EventHandler(this.ImportImage_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
