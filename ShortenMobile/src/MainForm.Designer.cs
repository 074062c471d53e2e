namespace ShortenMobile
{
    partial class MainForm
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnuHide;
        private System.Windows.Forms.MenuItem mnuMenu;
        private MichyPrima.ManilaDotNetSDK.ManilaHeader manilaHeader1;
        private MichyPrima.ManilaDotNetSDK.KListControl lstManilaUserInterfaceItems;
        private System.Windows.Forms.MenuItem mnuAbout;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem mnuClose;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuHide = new System.Windows.Forms.MenuItem();
            this.mnuMenu = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuClose = new System.Windows.Forms.MenuItem();
            this.manilaHeader1 = new MichyPrima.ManilaDotNetSDK.ManilaHeader();
            this.lstManilaUserInterfaceItems = new MichyPrima.ManilaDotNetSDK.KListControl();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuHide);
            this.mainMenu1.MenuItems.Add(this.mnuMenu);
            // 
            // mnuHide
            // 
            this.mnuHide.Text = "Hide";
            this.mnuHide.Click += new System.EventHandler(this.mnuMinimize_Click);
            // 
            // mnuMenu
            // 
            this.mnuMenu.MenuItems.Add(this.mnuAbout);
            this.mnuMenu.MenuItems.Add(this.menuItem3);
            this.mnuMenu.MenuItems.Add(this.mnuClose);
            this.mnuMenu.Text = "Menu";
            // 
            // mnuAbout
            // 
            this.mnuAbout.Text = "About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // mnuClose
            // 
            this.mnuClose.Text = "Close";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // manilaHeader1
            // 
            this.manilaHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.manilaHeader1.Location = new System.Drawing.Point(0, 0);
            this.manilaHeader1.Name = "manilaHeader1";
            this.manilaHeader1.Size = new System.Drawing.Size(240, 27);
            this.manilaHeader1.TextSize = 12F;
            // 
            // lstManilaUserInterfaceItems
            // 
            this.lstManilaUserInterfaceItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstManilaUserInterfaceItems.Location = new System.Drawing.Point(0, 27);
            this.lstManilaUserInterfaceItems.MaxVelocity = 10;
            this.lstManilaUserInterfaceItems.Name = "lstManilaUserInterfaceItems";
            this.lstManilaUserInterfaceItems.Size = new System.Drawing.Size(240, 241);
            this.lstManilaUserInterfaceItems.TabIndex = 11;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.lstManilaUserInterfaceItems);
            this.Controls.Add(this.manilaHeader1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "MainForm";
            this.Text = "ShortenMobile";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
