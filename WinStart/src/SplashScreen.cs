/*
 * Shows a borderless, always-on-top splash image as a layered window that blends with the desktop,
 * with a progress bar and a status line drawn over it. A 50 ms timer drives everything. Each tick
 * advances Progress by ProgressTick, redraws the image into bmpScreen, steps the fade opacity and
 * pushes the result to the screen through UpdateLayeredWindow. Callers set ProgressRate and
 * StatusText while it runs, and call CloseSplash to stop the timer and close the form.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Win32PInvoke;

namespace WinStart
{
	/// <summary>
	/// Summary description for SplashScreen.
	/// </summary>
	public class SplashScreen : System.Windows.Forms.Form
	
	{

		Bitmap bmpScreen;
		Bitmap bmpBackGround;
        
		/// <summary>
		/// Whole-window alpha from 0 to 255, passed to SetBitmap as the blend's constant alpha.
		/// Inside this class it hides Form.Opacity.
		/// </summary>
		int Opacity;
		/// <summary>
		/// Runs from 0 to 1000. ProgressTick is how much it grows on each timer tick.
		/// </summary>
		int Progress;
		int ProgressTick;
		private System.Windows.Forms.Timer RefreshTimer;
		bool FadeIn;
		
		//splash screen options
		
		/// <summary>
		/// The rate at which the splash screen fades in on startup.
		/// </summary>
		static int FADE_IN_RATE;
		/// <summary>
		/// The rate at which the splash screen fades out when the main window opens.
		/// </summary>
		static int FADE_OUT_RATE;
		static int MAX_STEP_SIZE;
		static int SPLASH_TIMEOUT;
		private System.Windows.Forms.Timer ProgressTimer;
		private string statusTxt;
	
		///
		/// setup splash screen options
		/// 
		static SplashScreen()  
		{		
			FADE_OUT_RATE = 10;
			FADE_IN_RATE = 8;
			MAX_STEP_SIZE = 20;
			SPLASH_TIMEOUT = 1000;
		}

		//standard constructor
		public SplashScreen(Image SplashImage)
		{    
			//set initial properties
			Size=new Size(550,360);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.FormBorderStyle = FormBorderStyle.None;  
			this.StartPosition=FormStartPosition.CenterScreen;
			this.ShowInTaskbar =false;
			this.TopMost=true;
			
			try
			{
			    this.bmpBackGround =SplashImage as Bitmap;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			
			
			Progress=0;
			ProgressTick=0;
			Opacity=0;
			FadeIn=true;
			statusTxt="Initialising...";
			
			
			//Create the progress bar timer
			RefreshTimer = new Timer();
			RefreshTimer.Tick += new EventHandler(RefreshTimer_Tick);
			RefreshTimer.Interval=50;
			RefreshTimer.Start();
		}

		public void CloseSplash()
		{
			RefreshTimer.Stop();
			this.Close();
		}

		public int ProgressRate
		{
			set
			{
				// Scales the rate to units per tick. A rate of 50 gives 10 per tick, so 1000 is
				// reached after 100 ticks, about 5 seconds at 50 ms. Rates below 5 round to 0, and
				// the bar then does not move.
				ProgressTick=(value*20/100);
			}
		}

		/// <summary>
		/// The splash screen position may be fed back from an external source to insure sychronisation.
		/// </summary>
		public int ProgressPosition
		{
			get
			{
				// Converts the 0 to 1000 range to a percentage with integer division: 500 gives
				// 50000/1000 = 50, and *10/10 leaves 50.
				return ((Progress *100)/1000*10)/10;
			}
		}

		public string StatusText
		{
			set
			{
				statusTxt=value;
			}
		}

		
		private void RefreshTimer_Tick(object sender, System.EventArgs e)
		{
			int tempOpacity;
			
			//advance the progress bar 
      
			// A step can carry Progress past 1000 once, e.g. 995 + 10 = 1005. The next tick pins
			// it at 1000, and both values read as 100 percent.
			if (Progress<1000)
				Progress+=ProgressTick;
			else
				Progress=1000; 
			this.PaintSplashScreen();

			if (bmpScreen != null)
			{
				tempOpacity=Opacity + SplashScreen.FADE_IN_RATE;
				// Fade-in adds 8 per tick. After 31 ticks the opacity is 248, the next sum of 256
				// fails the test, so opacity is pinned at 255 and fade-in ends.
				if (tempOpacity < 255 && FadeIn==true)
				{
					Opacity = tempOpacity;
				}
				else if (FadeIn==true)
				{
					//we have finished fading in
					Opacity=255;
					FadeIn=false;
				}

				// Fade-out waits for a finished fade-in and a full bar, then drops 10 per tick.
				// 255 falls to 5 after 25 ticks, and the following tick sets 0 and stops the
				// timer.
				if (!FadeIn && ((ProgressPosition) >= 100))
				{
				
					tempOpacity=Opacity - SplashScreen.FADE_OUT_RATE;
					if (tempOpacity > 0)
					{
						Opacity = tempOpacity ;
					}
					else
					{
						//Fading out
						Opacity=0;
						//stop timer
						this.RefreshTimer.Stop();
					}
				}
				SetBitmap(bmpScreen, Opacity);
			}
		}

		private void PaintSplashScreen()
		{
			Bitmap bmpTmpBackGround;
			int tmpWidth=0;
			Graphics g;

			//paint backimage
			bmpTmpBackGround=new Bitmap(bmpBackGround);
			g=Graphics.FromImage(bmpTmpBackGround);
	
			//paint progress bar
			tmpWidth=ProgressPosition*280/100;
	
			if (tmpWidth > 0)
			{
				Rectangle r1=new System.Drawing.Rectangle(126,260,tmpWidth,20);
				Color c2=Color.FromArgb(219,219,219);
				Color c1=Color.FromArgb(128,128,128);
				LinearGradientBrush b1=new LinearGradientBrush(r1,c1,c2,LinearGradientMode.ForwardDiagonal);
				g.FillRectangle(b1,r1);
				b1.Dispose();
			}

			//Check status point
			Font drawFont = new Font("Gill Sans MT", 15, FontStyle.Regular, GraphicsUnit.Pixel);
			PointF startPoint =new Point(126,230);
			g.DrawString(statusTxt, drawFont, Brushes.Black, startPoint);
			drawFont.Dispose();

			//store and clean up
			Bitmap tmpBitmap=bmpScreen;
			// The previous screen bitmap is disposed only after the new one is stored, so
			// bmpScreen never refers to a disposed image.
			bmpScreen=new Bitmap(bmpTmpBackGround);
			
			if (tmpBitmap!=null)
				tmpBitmap.Dispose();
			
			g.Dispose();
			
			bmpTmpBackGround.Dispose();
		}


		private void SetBitmap(Bitmap bitmap, int opacity)
		{
			if (bitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb) 
				throw new ApplicationException("The bitmap must be 32bpp with alpha-channel.");
			IntPtr screenDc = Win32.GetDC(IntPtr.Zero);
			IntPtr memDc = Win32.CreateCompatibleDC(screenDc);
			IntPtr hBitmap = IntPtr.Zero;
			IntPtr oldBitmap = IntPtr.Zero;
			try 
			{
				
				Color blackColour=Color.FromArgb(0);
				hBitmap = bitmap.GetHbitmap(blackColour);
				oldBitmap = Win32.SelectObject(memDc, hBitmap);
				Win32.Size size = new Win32.Size(bitmap.Width, bitmap.Height);
				Win32.Point pointSource = new Win32.Point(0, 0);
				Win32.Point topPos = new Win32.Point(Left, Top);
				Win32.BLENDFUNCTION blend = new Win32.BLENDFUNCTION();
				blend.BlendOp = Win32.AC_SRC_OVER;
				blend.BlendFlags = 0;
				blend.SourceConstantAlpha = (byte)opacity;
				blend.AlphaFormat = Win32.AC_SRC_ALPHA;
				if (Win32.UpdateLayeredWindow(this.Handle, screenDc, ref topPos, ref size, memDc, ref pointSource, 0, ref blend, Win32.ULW_ALPHA) == 0)
				{
					int error = Marshal.GetLastWin32Error();
					throw new ApplicationException("UpdateLayeredWindow fail! Code = " + error );
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				Win32.ReleaseDC(IntPtr.Zero, screenDc);
				if (hBitmap != IntPtr.Zero) 
				{
					// The original bitmap is selected back into the memory DC before hBitmap is
					// deleted, because a GDI object still selected into a DC should not be
					// deleted.
					Win32.SelectObject(memDc, oldBitmap);
					Win32.DeleteObject(hBitmap); 
				}
				Win32.DeleteDC(memDc);
			}
        
		}

        

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override CreateParams CreateParams 
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x80000; 
				cp.ExStyle |= 0x20; // Make it transparent
				return cp;
			}
		}
	}
}
