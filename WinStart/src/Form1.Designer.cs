using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using StarterCalculations;
using WinStartLibrary;

namespace WinStart
{
    public partial class Form1 : Form
    {
        private FileManager FileMngr;
        private ProductManager ProductMngr;
        private System.Drawing.Image SplashImage;
        private CalcSelectDialog CalcSelectDlg;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.LinkLabel linkLabelWeb;
        private System.Windows.Forms.Label lblWinStart;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.ToolStripMenuItem startersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ventilationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpTopicsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calculateEnclosureVentilationMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calculateEnclosureVentilationImperialToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Panel panelBackground;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.ComponentModel.Container components;
        private string helpfile;
        private SplashScreen Splash;

        public Form1()
        {
            this.FileMngr = new FileManager();
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Options.GetSetting(WinStartSetting.Language));
            }
            catch (System.Exception)
            {
                //Ignore, do nothing.
            }
            FileManager.SetUICulture(System.Threading.Thread.CurrentThread.CurrentUICulture);
            if (!this.FileMngr.LoadDatabase())
            {
                Environment.Exit(0);
            }
            this.SplashImage = this.FileMngr.DistributorData.SplashImage;
            if ((this.SplashImage == null))
            {
                this.NonSplashStart();
            }
            else
            {
                string displayStart = FileManager.GetString("dlg_initialising");
                string LoadprData = FileManager.GetString("dlg_loading_prod_data");
                string loadInterface = FileManager.GetString("dlg_loading_user_intrfc");

                // Display the splash screen from a separate thread
                System.Threading.Thread t1 = new System.Threading.Thread(new System.Threading.ThreadStart(ShowSplash));
                t1.IsBackground = true;    // essentially means don't block the application from shutting down if this thread is not complete
                t1.Start();

                //Initialize Splash
                System.Threading.Thread.Sleep(500);
                while (Splash == null) System.Threading.Thread.Sleep(50);    // the splash thread has not made it yet
                if ((Splash != null))
                {
                    Splash.ProgressRate = 100;
                    Splash.StatusText = (displayStart + "...");
                }
                System.Threading.Thread.Sleep(1000);

                //Continue Initializing
                this.InitializeComponent();
                // This is because we're calling methods and accessing controls from a separate thread.
                System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

                Splash.StatusText = (LoadprData + "...");
                Splash.ProgressRate = 60;
                System.Threading.Thread.Sleep(1500);
                this.ProductMngr = new ProductManager(this.FileMngr.LoadProducts());

                if (!this.ProductMngr.ValidateProductData())
                {
                    WinStartMessage.ShowError(FileManager.ApplicationName + " will exit as invalid data was found in a product record.");
                    Environment.Exit(0);
                }
                Splash.ProgressRate = 80;
                Splash.StatusText = (loadInterface + "...");

                if ((this.FileMngr.DistributorData.BackgroundImage != null))
                {
                    this.lblCompany.Hide();
                    this.lblWinStart.Hide();
                    this.panelBackground.Size = new System.Drawing.Size(FileMngr.DistributorData.BackgroundImage.Width, FileMngr.DistributorData.BackgroundImage.Height);
                    this.panelBackground.Location = new System.Drawing.Point(0, this.menuStrip1.Height);
                    this.panelBackground.BackgroundImage = FileMngr.DistributorData.BackgroundImage;

                    if (this.FileMngr.DistributorData.Web.Length > 0)
                    {
                        // show the web site
                        float label_size = FileMngr.DistributorData.FontSizeLinkMainForm;
                        linkLabelWeb.Font = new System.Drawing.Font("Microsoft Sans Serif", label_size, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        linkLabelWeb.Text = FileMngr.DistributorData.Web;
                        linkLabelWeb.BackColor = FileMngr.DistributorData.FormLinkBackColour;
                        linkLabelWeb.LinkColor = FileMngr.DistributorData.FormLinkTextColour;
                        linkLabelWeb.Location = FileMngr.DistributorData.WebLocationMainForm;
                    }
                    else
                    {
                        this.linkLabelWeb.Hide();
                    }
                }
                else
                    this.ShowDistributorInfo();

                this.BuildMenuStrip(this.ProductMngr.GetProductNames());
                this.BuildButtons();

                // There appears to be a combination of threading and short loop times that crashes this
                // software. this is approximately 10% of the load cycle. Resulting in the crashing of the system on load.
                // the result is to pause the current thread until the display update is complete (signified by the progress bar
                // hitting 100%). 
                int SafeExit = 0;
                if (Splash.ProgressPosition < 100)
                {
                    do
                    {
                        SafeExit++;
                        if (SafeExit >= 50)     // approximatley 5 seconds - If it takes any longer then something has crashed.
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(100);
                    } while (Splash.ProgressPosition < 100);
                }
                System.Threading.Thread.Sleep(1500);
                this.SetApplicationText();
            }
            if ((this.FileMngr.GetDistributorIcon() != null))
            {
                this.Icon = this.FileMngr.GetDistributorIcon();
            }
        }

        private void NonSplashStart()
        {
            // just load the main interface
            this.InitializeComponent();
            this.ProductMngr = new ProductManager(this.FileMngr.LoadProducts());

            if (!this.ProductMngr.ValidateProductData())
            {
                WinStartMessage.ShowError(FileManager.ApplicationName + " will exit as invalid data was found in a product record.");
                Environment.Exit(0);
            }

            this.lblCompany.Text = this.FileMngr.DistributorData.DistributorName;
            this.Size = new System.Drawing.Size(600, 530);

            if ((this.FileMngr.DistributorData.BackgroundImage != null))
            {
                this.lblCompany.Hide();
                this.lblWinStart.Hide();
                this.Size = new System.Drawing.Size(800, 632);
                this.BackgroundImage = FileMngr.DistributorData.BackgroundImage;
            }
            else
                this.ShowDistributorInfo();

            this.BuildMenuStrip(this.ProductMngr.GetProductNames());
            this.BuildButtons();
            this.TopMost = false;
            this.SetApplicationText();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ventilationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calculateEnclosureVentilationMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calculateEnclosureVentilationImperialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpTopicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkLabelWeb = new System.Windows.Forms.LinkLabel();
            this.lblWinStart = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.panelBackground = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            this.panelBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.AccessibleDescription = null;
            this.menuStrip1.AccessibleName = null;
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.BackgroundImage = null;
            this.menuStrip1.Font = null;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.fileToolStripMenuItem, this.startersToolStripMenuItem, this.ventilationToolStripMenuItem, this.helpToolStripMenuItem });
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.AccessibleDescription = null;
            this.fileToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.BackgroundImage = null;
            this.fileToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.languageToolStripMenuItem, this.exitToolStripMenuItem });
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.AccessibleDescription = null;
            this.languageToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            this.languageToolStripMenuItem.BackgroundImage = null;
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.languageToolStripMenuItem.Click += new System.EventHandler(this.languageToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.AccessibleDescription = null;
            this.exitToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.BackgroundImage = null;
            this.exitToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // startersToolStripMenuItem
            // 
            this.startersToolStripMenuItem.AccessibleDescription = null;
            this.startersToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.startersToolStripMenuItem, "startersToolStripMenuItem");
            this.startersToolStripMenuItem.BackgroundImage = null;
            this.startersToolStripMenuItem.Name = "startersToolStripMenuItem";
            this.startersToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // ventilationToolStripMenuItem
            // 
            this.ventilationToolStripMenuItem.AccessibleDescription = null;
            this.ventilationToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.ventilationToolStripMenuItem, "ventilationToolStripMenuItem");
            this.ventilationToolStripMenuItem.BackgroundImage = null;
            this.ventilationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.calculateEnclosureVentilationMToolStripMenuItem, this.calculateEnclosureVentilationImperialToolStripMenuItem });
            this.ventilationToolStripMenuItem.Name = "ventilationToolStripMenuItem";
            this.ventilationToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // calculateEnclosureVentilationMToolStripMenuItem
            // 
            this.calculateEnclosureVentilationMToolStripMenuItem.AccessibleDescription = null;
            this.calculateEnclosureVentilationMToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.calculateEnclosureVentilationMToolStripMenuItem, "calculateEnclosureVentilationMToolStripMenuItem");
            this.calculateEnclosureVentilationMToolStripMenuItem.BackgroundImage = null;
            this.calculateEnclosureVentilationMToolStripMenuItem.Name = "calculateEnclosureVentilationMToolStripMenuItem";
            this.calculateEnclosureVentilationMToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.calculateEnclosureVentilationMToolStripMenuItem.Click += new System.EventHandler(this.calcEnclosureVentToolStripMenuItem_Click);
            // 
            // calculateEnclosureVentilationImperialToolStripMenuItem
            // 
            this.calculateEnclosureVentilationImperialToolStripMenuItem.AccessibleDescription = null;
            this.calculateEnclosureVentilationImperialToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.calculateEnclosureVentilationImperialToolStripMenuItem, "calculateEnclosureVentilationImperialToolStripMenuItem");
            this.calculateEnclosureVentilationImperialToolStripMenuItem.BackgroundImage = null;
            this.calculateEnclosureVentilationImperialToolStripMenuItem.Name = "calculateEnclosureVentilationImperialToolStripMenuItem";
            this.calculateEnclosureVentilationImperialToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.calculateEnclosureVentilationImperialToolStripMenuItem.Click += new System.EventHandler(this.calcEnclosureVentImperialToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.AccessibleDescription = null;
            this.helpToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.BackgroundImage = null;
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.helpTopicsToolStripMenuItem, this.toolStripSeparator1, this.aboutToolStripMenuItem });
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // helpTopicsToolStripMenuItem
            // 
            this.helpTopicsToolStripMenuItem.AccessibleDescription = null;
            this.helpTopicsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.helpTopicsToolStripMenuItem, "helpTopicsToolStripMenuItem");
            this.helpTopicsToolStripMenuItem.BackgroundImage = null;
            this.helpTopicsToolStripMenuItem.Name = "helpTopicsToolStripMenuItem";
            this.helpTopicsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.helpTopicsToolStripMenuItem.Click += new System.EventHandler(this.helpTopicsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = null;
            this.toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.AccessibleDescription = null;
            this.aboutToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.BackgroundImage = null;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // linkLabelWeb
            // 
            this.linkLabelWeb.AccessibleDescription = null;
            this.linkLabelWeb.AccessibleName = null;
            resources.ApplyResources(this.linkLabelWeb, "linkLabelWeb");
            this.linkLabelWeb.BackColor = System.Drawing.Color.White;
            this.linkLabelWeb.Name = "linkLabelWeb";
            this.linkLabelWeb.TabStop = true;
            this.linkLabelWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWeb_LinkClicked);
            // 
            // lblWinStart
            // 
            this.lblWinStart.AccessibleDescription = null;
            this.lblWinStart.AccessibleName = null;
            resources.ApplyResources(this.lblWinStart, "lblWinStart");
            this.lblWinStart.Name = "lblWinStart";
            // 
            // lblCompany
            // 
            this.lblCompany.AccessibleDescription = null;
            this.lblCompany.AccessibleName = null;
            resources.ApplyResources(this.lblCompany, "lblCompany");
            this.lblCompany.Name = "lblCompany";
            // 
            // panelBackground
            // 
            this.panelBackground.AccessibleDescription = null;
            this.panelBackground.AccessibleName = null;
            resources.ApplyResources(this.panelBackground, "panelBackground");
            this.panelBackground.BackgroundImage = null;
            this.panelBackground.Controls.Add(this.lblCompany);
            this.panelBackground.Controls.Add(this.linkLabelWeb);
            this.panelBackground.Controls.Add(this.lblWinStart);
            this.panelBackground.Font = null;
            this.panelBackground.Name = "panelBackground";
            // 
            // Form1
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.panelBackground);
            this.Controls.Add(this.menuStrip1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panelBackground.ResumeLayout(false);
            this.panelBackground.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private void calcEnclosureVentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CalculateVent calcform = new CalculateVent();
            calcform.ShowDialog(false, FileMngr.DistributorData);
        }
        private void calcEnclosureVentImperialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CalculateVent calcform = new CalculateVent();
            calcform.ShowDialog(true, FileMngr.DistributorData);
        }
        private void helpTopicsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fullpath = Assembly.GetExecutingAssembly().Location;
            string header = FileManager.ApplicationName + ".exe";
            int cutpoint = fullpath.IndexOf(header);
            fullpath = fullpath.Remove(cutpoint);
            fullpath += "help";
            string helpFile = null;

            if (Directory.Exists(fullpath))
            {
                var cult = Thread.CurrentThread.CurrentUICulture;
                // Search for appropriate language file (<app-name>-<language>.chm)
                var files = Directory.GetFiles(fullpath);
                foreach (string file in files)
                {
                    // Try to find perfect match
                    if (Path.GetFileName(file).Contains("-" + cult.Name))
                    {
                        helpFile = file;
                    }
                }
                if (helpFile == null)
                {
                    // Try to find default file...
                    foreach (string file in files)
                    {
                        // Try to find low-level language...
                        if (Path.GetFileName(file).Contains("-" + cult.TwoLetterISOLanguageName))
                        {
                            helpFile = file;
                        }
                    }
                }
            }

            // ...and if not exists then try english
            if (helpFile == null)
            {
                if (File.Exists(fullpath + @"\winstart-en.chm"))
                {
                    helpFile = fullpath + @"\winstart-en.chm";
                }
            }

            // Display help file for proper language
            if (helpFile != null)
            {
                Help.ShowHelp(this, helpFile);
            }
        }
        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Transparent background option
            WinStartLibrary.DistributorRecord ddata = FileMngr.DistributorData;

            if (ddata.SplashImage != null)
            {
                TransparentAboutDialog dlg = new TransparentAboutDialog(ddata);
                dlg.TopMost = true;
                dlg.ShowDialog();
                dlg.Dispose();
            }
            else
            {
                AboutDialog dlg;
                if (ddata.Web.Length > 0)
                {
                    dlg = new AboutDialog(ddata.DistributorName, ddata.Web);
                }
                else
                {
                    dlg = new AboutDialog(ddata.DistributorName);
                }
                dlg.ShowDialog();
                dlg.Dispose();
            }
        }
        private void BuildMenuStrip(string[] ProductNames)
        {
            this.startersToolStripMenuItem.DropDownOpening += fileToolStripMenuItem_DropDownOpening;
            this.ventilationToolStripMenuItem.DropDownOpening += fileToolStripMenuItem_DropDownOpening;
            this.helpToolStripMenuItem.DropDownOpening += fileToolStripMenuItem_DropDownOpening;

            string ProductName;
            foreach (string s in ProductNames)
            {
                int pos = s.IndexOf("[");
                ProductName = s.Remove(pos);
                ProductName = ProductName.Trim();
                ProductName = ProductName + "...";

                System.Windows.Forms.ToolStripMenuItem mnu_item = new System.Windows.Forms.ToolStripMenuItem(ProductName);
                mnu_item.Name = s;
                mnu_item.Click += new System.EventHandler(this.prodBtn_Click);
                this.startersToolStripMenuItem.DropDownItems.Add(mnu_item);
            }
        }
        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem mnu_item = (ToolStripMenuItem)sender;
            System.Windows.Forms.ToolStripDropDownMenu drop_down = (System.Windows.Forms.ToolStripDropDownMenu)mnu_item.DropDown;
            drop_down.ShowImageMargin = false;
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void ShowDistributorInfo()
        {
            // Resize and place the displayed labels

            int SplitPoint = Width / 2;
            System.Drawing.Point dist_pos;
            int Xpos;

            Xpos = lblWinStart.Width;
            dist_pos = lblWinStart.Location;
            dist_pos.X = SplitPoint - (Xpos / 2);
            lblWinStart.Location = dist_pos;

            Xpos = lblCompany.Width;
            dist_pos = lblCompany.Location;
            dist_pos.X = SplitPoint - (Xpos / 2);
            lblCompany.Location = dist_pos;

        }
        private void linkLabelWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string link = linkLabelWeb.Text;
            if (!link.StartsWith("http://") && !link.StartsWith("https://"))
            {
                link = "http://" + link;
            }

            if ((link.StartsWith("http://") || link.StartsWith("https://")))
            {
                // it's a valid web site URL; under Mono the desktop's xdg-open opens it
                if (Type.GetType("Mono.Runtime") != null)
                    System.Diagnostics.Process.Start("xdg-open", link);
                else
                    System.Diagnostics.Process.Start(link);
            }
        }
        private void linkLabelEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }
        private void BuildButtons()
        {
            string[] ProdNames = ProductMngr.GetProductNames();

            PictureButton prod_button;
            ProductRecord product;
            ProductImageRecord button_prefs;

            int ButtonsStart = 160;
            bool ColumnSwap = true;
            int ButtonPositionRightColumnX = 180;
            int ButtonPositionDoubleColumnX = 427;

            foreach (string s in ProdNames)
            {
                //Recalculating product to call new data record
                product = ProductMngr.GetProduct(s);
                prod_button = new PictureButton();
                prod_button.ForeColor = System.Drawing.Color.Transparent;
                prod_button.BackColor = System.Drawing.Color.Transparent;

                button_prefs = product.ProductImages;

                if (button_prefs != null)
                {
                    if (button_prefs.ManualBtnPos)
                    {
                        prod_button.Bounds = new System.Drawing.Rectangle(button_prefs.ButtonPos.X, button_prefs.ButtonPos.Y, 220, 66);
                    }
                    else
                    {
                        if (ColumnSwap == true)
                        {
                            //Start Postion (180, ButtonsStart)
                            ColumnSwap = false;
                            prod_button.Bounds = new System.Drawing.Rectangle(ButtonPositionRightColumnX, ButtonsStart, 220, 66);
                        }
                        else
                        {
                            //Start Postion (427, ButtonsStart)
                            ColumnSwap = true;
                            prod_button.Bounds = new System.Drawing.Rectangle(ButtonPositionDoubleColumnX, ButtonsStart, 220, 66);
                            ButtonsStart += 80;
                        }
                    }

                    if (button_prefs.DefaultButtonImage != null)
                    {
                        prod_button.BackgroundImage = button_prefs.DefaultButtonImage;
                        if (button_prefs.MouseOverButtonImage != null)
                        {
                            prod_button.MouseOverImage = button_prefs.MouseOverButtonImage;
                        }
                        else
                        {
                            prod_button.MouseOverImage = button_prefs.DefaultButtonImage;
                        }
                        if (button_prefs.PressedButtonImage != null)
                        {
                            prod_button.PressedImage = button_prefs.PressedButtonImage;
                        }
                        else if (button_prefs.MouseOverButtonImage != null)
                        {
                            prod_button.PressedImage = button_prefs.MouseOverButtonImage;
                        }
                        else
                        {
                            prod_button.PressedImage = button_prefs.DefaultButtonImage;
                        }

                        prod_button.Name = s;
                        prod_button.Click += new EventHandler(prodBtn_Click);
                        prod_button.Parent = this.panelBackground;
                    }
                }
            }
        }
        private void prodBtn_Click(object sender, EventArgs e)
        {
            string btn_name = null;
            //Get the button product type, create the new dialog
            //and display it
            try
            {
                PictureButton btn = (PictureButton)sender;
                btn_name = btn.Name;
            }
            catch (Exception)
            {

            }

            //try again (context menu)
            if (btn_name == null)
            {
                try
                {
                    System.Windows.Forms.ToolStripMenuItem btn = (System.Windows.Forms.ToolStripMenuItem)sender;
                    btn_name = btn.Name;
                }
                catch (Exception)
                {
                    MessageBox.Show("Invalid product click sender!");
                }
            }

            CalcSelectDlg = new CalcSelectDialog(ProductMngr.GetProduct(btn_name), FileMngr.DistributorData);
            CalcSelectDlg.ShowDialog();
            CalcSelectDlg.Dispose();
        }
        private void ShowSplash()
        {
            Splash = new SplashScreen(SplashImage);
            Splash.ShowDialog();
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            this.BringToFront();

            if (Splash != null)
            {
                Splash.Invoke(new MethodInvoker(Splash.CloseSplash));    // on the splash's own thread
            }
            // Bringing the form to the front increases focus
            // you then have to push it to the back to restore stacking order
            this.TopMost = true;
            this.WindowState = FormWindowState.Normal;
            this.Focus();
            this.TopMost = false;
        }
        private void languageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var optionsform = new OptionsDialog(FileMngr.GetLanguageCultureList());
            if (optionsform.ShowDialog() == DialogResult.OK)
            {
                this.SetApplicationText();
            }
            optionsform.Dispose();
        }

        private void SetApplicationText()
        {
            // File
            this.Text = FileManager.ApplicationName;
            fileToolStripMenuItem.Text = FileManager.GetString("menu_file");
            languageToolStripMenuItem.Text = FileManager.GetString("dlg_options");// "Language";
            exitToolStripMenuItem.Text = FileManager.GetString("menu_exit"); //"Exit";
            startersToolStripMenuItem.Text = FileManager.GetString("menu_starters"); // "Starters";
            ventilationToolStripMenuItem.Text = FileManager.GetString("menu_ventilation"); // "Ventilation";
            calculateEnclosureVentilationMToolStripMenuItem.Text = FileManager.GetString("menu_vent_metric"); // "Calculate Enclosure Ventilation (m, min)...";
            calculateEnclosureVentilationImperialToolStripMenuItem.Text = FileManager.GetString("menu_vent_imperial"); // "Calculate Enclosure Ventilation (ft, min)...";
            helpToolStripMenuItem.Text = FileManager.GetString("menu_help"); // "Help";
            helpTopicsToolStripMenuItem.Text = FileManager.GetString("dlg_help_topics"); // "Help Topics...";
            aboutToolStripMenuItem.Text = FileManager.GetString("dlg_about"); // "About...";
        }
    }
}
