namespace AriaGUI
{
    partial class FormUninstall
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUninstall));
            this.ChkBxKeepPreference = new System.Windows.Forms.CheckBox();
            this.BtnContinue = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ChkBxKeepPreference
            // 
            this.ChkBxKeepPreference.AutoSize = true;
            this.ChkBxKeepPreference.Checked = true;
            this.ChkBxKeepPreference.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkBxKeepPreference.Location = new System.Drawing.Point(12, 12);
            this.ChkBxKeepPreference.Name = "ChkBxKeepPreference";
            this.ChkBxKeepPreference.Size = new System.Drawing.Size(173, 17);
            this.ChkBxKeepPreference.TabIndex = 0;
            this.ChkBxKeepPreference.Text = "Keep settings and preferences.";
            this.ChkBxKeepPreference.UseVisualStyleBackColor = true;
            // 
            // BtnContinue
            // 
            this.BtnContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnContinue.Location = new System.Drawing.Point(174, 55);
            this.BtnContinue.Name = "BtnContinue";
            this.BtnContinue.Size = new System.Drawing.Size(75, 23);
            this.BtnContinue.TabIndex = 2;
            this.BtnContinue.Text = "Continue";
            this.BtnContinue.UseVisualStyleBackColor = true;
            this.BtnContinue.Click += new System.EventHandler(this.BtnContinue_Click);
            // 
            // FormUninstall
            // 
            this.AcceptButton = this.BtnContinue;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(261, 90);
            this.ControlBox = false;
            this.Controls.Add(this.BtnContinue);
            this.Controls.Add(this.ChkBxKeepPreference);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormUninstall";
            this.ShowInTaskbar = false;
            this.Text = "Keep preferences?";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox ChkBxKeepPreference;
        private System.Windows.Forms.Button BtnContinue;
    }
}
