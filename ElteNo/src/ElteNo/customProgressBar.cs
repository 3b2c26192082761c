/*
 * A user control that draws a gradient bar whose filled share is (Value - Minimum) / (Maximum -
 * Minimum), filling from the left when horizontal or from the bottom when vertical. Two colour
 * sets are kept, an active one and a disabled one. The Enable setter copies one of them into the
 * "current" fields that OnPaint reads, and it shows the centred pause label only while disabled.
 * The Minimum, Maximum and Value setters clamp so that min <= val <= max holds and then request a
 * repaint. Value repaints only the changed strip when the bar is horizontal.
 */
using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElteNo
{
	/// <summary>
	/// This class handles the trend progress bar
	/// </summary>
	public class customProgressBar : System.Windows.Forms.UserControl
	{
		#region Progressbar stuff
		/// <summary>
		/// Starts true in the constructor, so an early Enable = true is a no-op.
		/// </summary>
		private bool enabled;
		
		private int min				 = 0;
		private int max				 = 100;
		private int val				 = 0;

		/// <summary>
		/// The active colours are kept apart from the current ones, so a colour set while the
		/// control is disabled is remembered and applied when it is re-enabled.
		/// </summary>
		private Color BarColorUpper      = Color.Lime;
		private Color BarColorLower      = Color.Green;
		private Color thisBorderColor    = Color.Black;
		private Color BackgroundColor    = Color.Black;

		/// <summary>
		/// OnPaint reads only these fields, which hold either the active or the disabled set.
		/// </summary>
		private Color currentBarColorUpper;
		private Color currentBarColorLower;
		private Color currentBackgroundColor;
		private Color currentBorderColor;

		private Color DisabledBarColorUpper          = Color.PaleGreen;
		private Color DisabledBarColorLower          = Color.MediumSeaGreen;
		private Color DisabledBackgroundColor        = Color.FromArgb(160, 160, 160);
		private Color DisabledBorderColor            = Color.Gray;

		private string pausedString = SapsCommonResources.Translator.gettextTranslate("Paused", false);
		private string frozenString = SapsCommonResources.Translator.gettextTranslate("Frozen", false);

		public enum OrientationEnum{Vertical, Horizontal};

		private OrientationEnum orientation;
		public OrientationEnum Orientation
		{
			get{return this.orientation;}
			set{this.orientation = value;}
		}
		#endregion

		public customProgressBar()
		{
			InitializeComponent();

			// Setting enabled true here makes the active colours below the ones in use, and it
			// means the Enable setter's early return fires for true.
			enabled = true; // Draw rectangle
			currentBarColorUpper = BarColorUpper;
			currentBarColorLower = BarColorLower;
			currentBackgroundColor = BackgroundColor;

			currentBorderColor = thisBorderColor;

			this.orientation = OrientationEnum.Horizontal;
		}

		/// <summary>
		/// The fill size is computed from ClientRectangle, so any resize must repaint the whole
		/// control.
		/// </summary>
		protected override void OnResize(EventArgs e) 
		{
			this.Invalidate();
		}

		// draw of progress bar status
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			// The unfilled area shows BackColor, so it is reset on each paint to follow the
			// enabled or disabled background.
			this.BackColor = currentBackgroundColor;
			
			// For example, min 0, max 200 and val 50 give 0.25.
			float xPercent = (float) (val - min) / (float) (max - min);


			Rectangle rect = this.ClientRectangle;

			System.Drawing.Drawing2D.LinearGradientBrush brush;
			if(this.orientation == OrientationEnum.Vertical)
			{
				// The brush spans the full client rectangle before rect is shrunk, so the fill
				// shows only its share of a gradient laid across the whole control.
				brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, currentBarColorUpper, 
                    currentBarColorLower, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

				// The bar fills from the bottom: with height 100 and 0.25, Y moves down by 75 and
				// the height becomes 25.
				rect.Y = rect.Y + (int)(rect.Height * (1-xPercent));
				rect.Height = (int) (rect.Height * xPercent);
			}
			else
			{
				brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect,currentBarColorUpper,
																		currentBarColorLower,
																		System.Drawing.Drawing2D.LinearGradientMode.Horizontal);

				// The bar fills from the left: width 200 at 0.25 becomes 50.
				rect.Width = (int)(rect.Width * xPercent);
			}
			
			g.FillRectangle(brush, rect);   

			// The border is drawn after the fill, on the full rectangle, so it lies on top.
			ControlPaint.DrawBorder(g, this.ClientRectangle, this.currentBorderColor, ButtonBorderStyle.Solid);

			brush.Dispose();
		}

		public Color progressBarUpperColor {
			get {return currentBarColorUpper;}
			// The active colour is always stored, but it becomes visible only while enabled; the
			// getter returns the current colour, which is the disabled one while disabled.
			set {BarColorUpper = value; if (enabled) currentBarColorUpper = value; this.Invalidate();}
		}

		public Color progressBarLowerColor {
			get {return currentBarColorLower;}
			set {BarColorLower = value; if (enabled) currentBarColorLower = value; this.Invalidate();}
		}

		/// <summary>
		/// Only stores the colours and does not touch the current ones, so if the control is
		/// already disabled they take effect at the next disable.
		/// </summary>
		public void setDisabledColors(Color DisabledBarColorUpper, Color DisabledBarColorLower, Color DisabledBackgroundColor, Color DisabledBorderColor)
		{
			this.DisabledBackgroundColor = DisabledBackgroundColor;
			this.DisabledBarColorLower = DisabledBarColorLower;
			this.DisabledBarColorUpper = DisabledBarColorUpper;
			this.DisabledBorderColor = DisabledBorderColor;
		}

		public enum disableString
		{
			paused,
			frozen
		};
		
		/// <summary>
		/// Any other value leaves the label text unchanged.
		/// </summary>
		public void setDisabledLabel(disableString _string)
		{
			switch(_string)
			{
				case disableString.paused:
					pauseLabel.Text = pausedString;
					break;
				case disableString.frozen:
					pauseLabel.Text = frozenString;
					break;
			}					
		}

		public bool Enable
		{
			get{ return enabled;}
			set
			{
				// Setting the same state does nothing, with no repaint and no label change.
				if(value == enabled)
				{
					return;
				}

				enabled = value;
				
				if(enabled)
				{
					currentBarColorUpper = BarColorUpper;
					currentBarColorLower = BarColorLower;
					currentBackgroundColor = BackgroundColor;
					currentBorderColor = thisBorderColor;
				} 
				else 
				{
					currentBarColorUpper = DisabledBarColorUpper;
					currentBarColorLower = DisabledBarColorLower;
					currentBackgroundColor = DisabledBackgroundColor;
					currentBorderColor = DisabledBorderColor;
				}

				pauseLabel.Visible = !enabled;

				this.Invalidate();
			}
		}
		
		public int Minimum 
		{
			get{ return min;}
			set
			{
				// Negatives become 0. A minimum above max drags max up, and val is pulled up as
				// well: with max 100 and val 40, setting 150 gives max 150 and val 150.
				if(value<0){value = 0;}

				if(value>max)
				{
					max = value;
				}

				min = value;

				if(val<min){val = min;}
				
				this.Invalidate();
			}
		}

		public int Maximum 
		{
			get{ return max;}
			set
			{
				// Unlike Minimum, negatives are accepted here; a value below min drags min down,
				// and val is clamped down to the new maximum.
				if(value<min){min = value;}

				max = value;
				
				if(val>max){val = max;}
				
				this.Invalidate();
			}
		}

		public int Value 
		{
			get{ return val;}
			set
			{
				// The old value is kept to work out which strip of the bar changed.
				int oldVal = val;
				
				if (value < min) 
				{
					val = min;
				} 
				else if (value > max) 
				{
					val = max;
				} 
				else 
				{
					val = value;
				}

				// Call redraw
				float percent;

				Rectangle rect = this.ClientRectangle;
				Rectangle oldRect = this.ClientRectangle;
				Rectangle newRectToBeDrawn;

				newRectToBeDrawn = new Rectangle();

				// Only the strip between the old and new fill edges is invalidated. With width
				// 200, range 0..100, going from 30 to 60 makes the old edge 60 and the new edge
				// 120, so X is 60 and Width is 60.
				if(orientation == OrientationEnum.Horizontal)
				{
					percent = (float) (this.val - min) / (float) (max - min);
				
					rect.Width = (int)(rect.Width * percent);

					percent = (float)(oldVal - min) / (float) (max - min);
					
					oldRect.Width = (int)(oldRect.Width * percent);

                    if (rect.Width > oldRect.Width)
                    {
                        newRectToBeDrawn.X = oldRect.Size.Width;
                        newRectToBeDrawn.Width = rect.Width - oldRect.Width;
                    }
                    else
                    {
                        newRectToBeDrawn.X = rect.Size.Width;
                        newRectToBeDrawn.Width = oldRect.Width - rect.Width;
                    }
                    
                    newRectToBeDrawn.Height = this.Height;
				}
				else
				{
					// A vertical bar repaints the whole client area.
					newRectToBeDrawn = this.ClientRectangle;
				}

				this.Invalidate(newRectToBeDrawn);
			}
		}

		#region Windows Form Designer generated code

		private void customProgressBar_SizeChanged(object sender, System.EventArgs e)
		{
			// Re-centres the label horizontally at the top on each size change.
			pauseLabel.Location = new Point((this.Width - pauseLabel.Width)/2, 0);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label pauseLabel;
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(customProgressBar));
			this.pauseLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pauseLabel
			// 
			resources.ApplyResources(this.pauseLabel, "pauseLabel");
			this.pauseLabel.BackColor = System.Drawing.Color.Transparent;
			this.pauseLabel.ForeColor = System.Drawing.Color.DimGray;
			this.pauseLabel.Name = "pauseLabel";
			// 
			// customProgressBar
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.pauseLabel);
			this.Name = "customProgressBar";
			this.SizeChanged += new System.EventHandler(this.customProgressBar_SizeChanged);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
