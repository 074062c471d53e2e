namespace ShortenMobile
{
    partial class AboutForm
    {
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblCurrentTextInClipboard;
        private System.Windows.Forms.TextBox txtCurrentTextInClipboard;
        private System.Windows.Forms.Button btnOk;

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

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblCurrentTextInClipboard = new System.Windows.Forms.Label();
            this.txtCurrentTextInClipboard = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(224, 24);
            this.lblTitle.Text = "ShortenMobile";
            // 
            // lblCurrentTextInClipboard
            // 
            this.lblCurrentTextInClipboard.Location = new System.Drawing.Point(8, 40);
            this.lblCurrentTextInClipboard.Name = "lblCurrentTextInClipboard";
            this.lblCurrentTextInClipboard.Size = new System.Drawing.Size(224, 20);
            this.lblCurrentTextInClipboard.Text = "Last text in the clipboard:";
            // 
            // txtCurrentTextInClipboard
            // 
            this.txtCurrentTextInClipboard.Location = new System.Drawing.Point(8, 62);
            this.txtCurrentTextInClipboard.Multiline = true;
            this.txtCurrentTextInClipboard.Name = "txtCurrentTextInClipboard";
            this.txtCurrentTextInClipboard.ReadOnly = true;
            this.txtCurrentTextInClipboard.Size = new System.Drawing.Size(224, 60);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(82, 132);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(76, 26);
            this.btnOk.Text = "OK";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 168);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtCurrentTextInClipboard);
            this.Controls.Add(this.lblCurrentTextInClipboard);
            this.Controls.Add(this.lblTitle);
            this.Name = "AboutForm";
            this.Text = "About";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
