/*
 * A custom control that paints one of three images depending on whether it is pressed or hovered.
 * The mouse overrides only flip the pressed and MouseOver flags and call Invalidate, which leaves
 * the choice of image to OnPaint. A pressed image wins when one is set, then the hover image, then
 * the background image. Every image is stretched to 220 by 66 pixels whatever the control's size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace WinStart
{
	/// <summary>
	/// Create a new Control derived from the standard Windows Control class that we can customise with
	/// our own features, not available with the standard button.
	/// </summary>
	public class PictureButton : System.Windows.Forms.Control
	{
		private Image backgroundImage;
		private System.Drawing.Image  mouseOverImage;
		private System.Drawing.Image  pressedImage;
		
		// state variables
		private bool pressed;
		private bool MouseOver;
		
		public PictureButton()
		{
			// initialize the state
			this.pressed=false;
			this.MouseOver=false;

			// set the styles to use
			this.SetStyle(ControlStyles.SupportsTransparentBackColor,true);
			// Double buffering keeps the image swaps that follow each Invalidate from flickering.
			this.SetStyle(ControlStyles.DoubleBuffer,true);		
		}

		#region properties

		/// <summary>
		/// Stores the image in a private field without calling the base setter, so the base class
		/// never paints it. It appears only through OnPaint.
		/// </summary>
		public override Image BackgroundImage
		{
			set { this.backgroundImage=value; }
			
			get { return this.backgroundImage; }
		}

		public System.Drawing.Image PressedImage
		{
			set { this.pressedImage=value; }
			
			get { return this.pressedImage; }

		}

		public System.Drawing.Image MouseOverImage
		{
			set { this.mouseOverImage=value; }
			
			get { return this.mouseOverImage; }
		}

		#endregion

		protected override void OnMouseDown(MouseEventArgs e)
		{
			pressed=true;
			Invalidate();
			
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			pressed=false;
			Invalidate();
			
			base.OnMouseUp (e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			MouseOver=true;
			Invalidate();
			
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			MouseOver=false;
			Invalidate();
			
			base.OnMouseLeave (e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (pressed && pressedImage!=null)
			{
				e.Graphics.DrawImage( pressedImage, 0 , 0 ,220, 66);
			}
			else if (MouseOver)
			{
				e.Graphics.DrawImage( this.mouseOverImage , 0 , 0,220,66 );
			}
			else
			{
				e.Graphics.DrawImage( this.backgroundImage , 0 , 0 ,220, 66);
			}

			base.OnPaint (e);
		}
	}
}
