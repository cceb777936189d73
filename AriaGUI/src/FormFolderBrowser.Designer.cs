namespace AriaGUI
{
    partial class FormFolderBrowser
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("My Documents");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("My Computer");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Desktop", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.TreeFileSystem = new System.Windows.Forms.TreeView();
            this.ImgLstIcons = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // BtnOK
            // 
            this.BtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnOK.Location = new System.Drawing.Point(507, 357);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(75, 23);
            this.BtnOK.TabIndex = 0;
            this.BtnOK.Text = "OK";
            this.BtnOK.UseVisualStyleBackColor = true;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(426, 357);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 1;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // TreeFileSystem
            // 
            this.TreeFileSystem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TreeFileSystem.CheckBoxes = true;
            this.TreeFileSystem.HideSelection = false;
            this.TreeFileSystem.ImageKey = "checked.png";
            this.TreeFileSystem.ImageList = this.ImgLstIcons;
            this.TreeFileSystem.Location = new System.Drawing.Point(12, 12);
            this.TreeFileSystem.Name = "TreeFileSystem";
            treeNode1.Name = "NodeDocuments";
            treeNode1.Text = "My Documents";
            treeNode2.Name = "NodeComputer";
            treeNode2.Text = "My Computer";
            treeNode3.Name = "NodeDesktop";
            treeNode3.Text = "Desktop";
            this.TreeFileSystem.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode3});
            this.TreeFileSystem.SelectedImageKey = "checked";
            this.TreeFileSystem.Size = new System.Drawing.Size(570, 339);
            this.TreeFileSystem.TabIndex = 3;
            this.TreeFileSystem.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeFileSystem_AfterCheck);
            this.TreeFileSystem.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeFileSystem_BeforeExpand);
            // 
            // ImgLstIcons
            // 
            this.ImgLstIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ImgLstIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.ImgLstIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FormFolderBrowser
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(594, 392);
            this.Controls.Add(this.TreeFileSystem);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFolderBrowser";
            this.Text = "Browse For Folders";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.TreeView TreeFileSystem;
        private System.Windows.Forms.ImageList ImgLstIcons;
    }
}
