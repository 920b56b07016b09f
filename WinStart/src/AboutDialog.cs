using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;

namespace WinStart
{
	/// <summary>
	/// About the WinStart Application
	/// </summary>
    public partial class AboutDialog : Form
	{
		private Button btnOk;
		private LinkLabel linkLblWeb;
        private Label lblBuild;
        private Label lblVersion;
		private Label lblCopyright;
		private System.ComponentModel.Container components;
        private PictureBox pictureBox1;

		/// <summary>
		/// About Dialog box creation
		/// </summary>
        /// <param name="CompanyName">The name of the Product associated to the Distributor</param>
		public AboutDialog(string CompanyName)
		{
			try
			{
				// Required for Windows Form Designer support
                InitializeComponent();
				
				//Show Assembly Manifest Data
				ShowAssemblyInfo(CompanyName);
				
				//Hide website linkLabel
				linkLblWeb.Text = "";
			}
			catch 
			{
				//Clean up resources
				base.Dispose(true);
				// A bare throw passes the original exception and stack trace on to the caller.
				throw;
			}
		}

		/// <summary>
		/// About Dialog box creation
		/// </summary>
        /// <param name="CompanyName">The name of the Product associated to the Distributor</param>
		/// <param name="WebAddress">Company web site address</param>
		public AboutDialog(string CompanyName, string WebAddress)
		{
			try
			{
				// Required for Windows Form Designer support
				InitializeComponent();

                this.Text = "About " + FileManager.ApplicationName;
                // This is only a placeholder, because ShowAssemblyInfo, called next, overwrites
                // lblVersion with the real version.
                this.lblVersion.Text = FileManager.ApplicationName + " Version x.x";

				//Show Assembly Manifest Data
				ShowAssemblyInfo(CompanyName);	
				linkLblWeb.Text = WebAddress;
			}
			catch 
			{
				//Clean up resources
				base.Dispose(true);
				throw;
			}

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            if (disposing)
            {
				// Nothing in this class assigns components, so the null check keeps disposal from
				// failing.
				if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.linkLblWeb = new System.Windows.Forms.LinkLabel();
            this.lblBuild = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(357, 119);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // linkLblWeb
            // 
            this.linkLblWeb.AutoSize = true;
            this.linkLblWeb.BackColor = System.Drawing.SystemColors.Control;
            this.linkLblWeb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLblWeb.Location = new System.Drawing.Point(107, 118);
            this.linkLblWeb.Name = "linkLblWeb";
            this.linkLblWeb.Size = new System.Drawing.Size(102, 15);
            this.linkLblWeb.TabIndex = 4;
            this.linkLblWeb.TabStop = true;
            this.linkLblWeb.Text = "www.zenledor.com";
            this.linkLblWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLblWeb_LinkClicked);
            // 
            // lblBuild
            // 
            this.lblBuild.AutoSize = true;
            this.lblBuild.BackColor = System.Drawing.SystemColors.Control;
            this.lblBuild.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblBuild.Location = new System.Drawing.Point(107, 58);
            this.lblBuild.Name = "lblBuild";
            this.lblBuild.Size = new System.Drawing.Size(84, 13);
            this.lblBuild.TabIndex = 5;
            this.lblBuild.Text = "Build Date/Time";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.SystemColors.Control;
            this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblVersion.Location = new System.Drawing.Point(107, 26);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(102, 13);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.Text = "WinMaster Version x.x";
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.BackColor = System.Drawing.SystemColors.Control;
            this.lblCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblCopyright.Location = new System.Drawing.Point(107, 90);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(51, 13);
            this.lblCopyright.TabIndex = 6;
            this.lblCopyright.Text = "Copyright";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(21, 27);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // AboutDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(457, 155);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblBuild);
            this.Controls.Add(this.linkLblWeb);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About WinMaster";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.White;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		#region Event Handlers
		private void btnOk_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		private void linkLblWeb_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string tempAddress = linkLblWeb.Text;
			if(!tempAddress.StartsWith("http://") && !tempAddress.StartsWith("https://"))
				tempAddress = "http://"+ tempAddress;
			if(tempAddress.StartsWith("http://") || tempAddress.StartsWith("https://"))
			{
				// under Mono the desktop's xdg-open opens it
				if(Type.GetType("Mono.Runtime") != null)
					Process.Start("xdg-open", tempAddress);
				else
					Process.Start(tempAddress);
			}
		}
		#endregion

		#region Private Helper Functions
        private void ShowAssemblyInfo(string CompanyName)
        {
			//Retrieve assembly version
			Version AssemblyVersion	= Assembly.GetExecutingAssembly().GetName().Version;
			
            this.lblVersion.Text = FileManager.ApplicationName + " " + AssemblyVersion.ToString() + " beta";
            this.lblBuild.Text = "Build Date/Time: " + this.GetBuildDateTime(AssemblyVersion);
            // A null CompanyName leaves only the fixed prefix, since string concatenation treats
            // null as empty.
            this.lblCopyright.Text = "Copyright © 2007 - " + CompanyName;
		}
		#endregion

    }
}
