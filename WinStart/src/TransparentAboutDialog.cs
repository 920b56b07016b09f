/*
 * Shows a borderless about box, built in code, over the distributor's splash image. It has
 * version, build revision and build date labels and an optional web link. So that transparent
 * parts of the image show what lies behind, the first paint copies the screen under the form into
 * bmpForm. Every paint then draws that snapshot first and the image on top. All control positions
 * are fixed pixel coordinates on the image.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using WinStartLibrary;
using Win32PInvoke;

namespace WinStart
{
	/// <summary>
	/// Transparent Form to support transparent images.
	/// </summary>
	public partial class TransparentAboutDialog : System.Windows.Forms.Form
	{
		
		DistributorRecord distributor;
		private Bitmap bmpForm;
		private Image BackImage;
		private Label lblVersion;
		private Label lblBuildNumber;
		private Label lblBuild;
		private Button btnOK;
		private LinkLabel LinkWeb;

		public TransparentAboutDialog(WinStartLibrary.DistributorRecord dr)
		{
		
			distributor=dr;
		
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			FormBorderStyle = FormBorderStyle.None;
			this.StartPosition=FormStartPosition.CenterParent;
			this.AllowTransparency = false; 
			this.ShowInTaskbar =false;
			
			try
			{
				BackImage=dr.SplashImage;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			this.BackgroundImage=BackImage;

			//setup the size
			this.Size=new Size(BackImage.Width,BackImage.Height);

			//set up the OK Button
			btnOK=new Button();
			this.Controls.Add(btnOK);
			btnOK.Text="OK";
			btnOK.Size=new System.Drawing.Size(90,23);
			btnOK.Location=new Point(248,266);
			btnOK.Click += new EventHandler(this.btnOK_Click);

			lblVersion=new Label();
			lblVersion.BackColor=System.Drawing.Color.Transparent;
			this.Controls.Add(lblVersion);
			lblVersion.Location=new Point(194,198);
			lblVersion.AutoSize=true;

			lblBuildNumber=new Label();
			lblBuildNumber.BackColor=System.Drawing.Color.Transparent;
			this.Controls.Add(lblBuildNumber);
			lblBuildNumber.Location=new Point(194,220);
			lblBuildNumber.AutoSize=true;

			lblBuild=new Label();
			lblBuild.BackColor=System.Drawing.Color.Transparent;
			this.Controls.Add(lblBuild);
			lblBuild.Location=new Point(194,242);
			lblBuild.AutoSize=true;
			
			ShowAssemblyInfo();
			
			// The link is created only when the distributor has a web address. LinkWeb stays null
			// otherwise.
			if (dr.Web.Length>0)
			{
				LinkWeb=new LinkLabel();
				LinkWeb.BackColor=System.Drawing.Color.White;
				LinkWeb.Font=new Font("Microsoft Sans Serif", dr.FontSizeLinkAboutDlg, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
				LinkWeb.AutoSize=true;

				
				LinkWeb.Text=dr.Web;
				
				LinkWeb.BackColor=dr.DialogLinkBackColour;
				LinkWeb.LinkColor=dr.DialogLinkTextColour;
				//for some reason this dosn't work in the display designer
				LinkWeb.Location=dr.WebLocationAboutDlg;
				// wire up event
				LinkWeb.LinkClicked+= new LinkLabelLinkClickedEventHandler(this.linkLabelWeb_LinkClicked);
				this.Controls.Add(LinkWeb);
			}
			
			Rectangle rc = ClientRectangle; 
			try
			{
				// With no border the client area equals the form size, so this snapshot bitmap
				// matches the image dimensions.
				bmpForm=new Bitmap(rc.Width, rc.Height,  System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

			
		}

		/// <summary>
		/// Set on the first paint so the screen is captured only once. Later paints reuse the
		/// snapshot instead of capturing the form's own pixels.
		/// </summary>
		bool ScreenCapture;
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) 
		{
		
			Graphics g;

			// capture if not already
			if (!ScreenCapture)
			{
				ScreenCapture=true;
				g=Graphics.FromImage(bmpForm);
				g.CopyFromScreen(RectangleToScreen(this.ClientRectangle).X, 
					this.Location.Y, 
					0, 
					0, 
					this.Size);
				g.Dispose();
			}
			
			// The captured backdrop must go first so that the image's alpha blends over it.
			e.Graphics.DrawImage(bmpForm, 0, 0 );

			if (BackImage!=null)
			{
				e.Graphics.DrawImage(BackImage, 0, 0,BackImage.Width,BackImage.Height);
			}
		} // OnPaint

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
		void btnOK_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void ShowAssemblyInfo()
		{
			
			Version v=Assembly.GetExecutingAssembly().GetName().Version;
			lblVersion.Text=FileManager.ApplicationName + " " + distributor.ApplicationVersionString;

			// The revision is the fourth part of the executing assembly's version number.
			lblBuildNumber.Text="Build Revision: " +  v.Revision.ToString();
			lblBuild.Text="Build Date/Time: " + GetBuildDateTime(v);
		}

		// Launch the weblink, need to prefix "http://" for this to work
		private void linkLabelWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{	
			string text=LinkWeb.Text;
			TopMost=false;
			if (!text.StartsWith("http://") && !text.StartsWith("https://"))
				text="http://"+text;
			if (text.StartsWith("http://") || text.StartsWith("https://"))
			{
				// under Mono the desktop's xdg-open opens it
				if (Type.GetType("Mono.Runtime") != null)
					System.Diagnostics.Process.Start("xdg-open", text);
				else
					System.Diagnostics.Process.Start(text);
			}
		}
	}
}
