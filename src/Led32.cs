/*
 * A round LED control like Led16 and Led20, using the Led32x32 bitmap. It draws a colored ellipse
 * two pixels smaller than the client area and lays the bitmap over it. A 500 ms timer alternates
 * the painted color between BlinkColor and StatusColor while Blink is true. Disabling Blink
 * restores StatusColor, and every resize snaps the control to the bitmap's size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LEDControlLibrary.Properties;

namespace LEDControlLibrary
{
	public class Led32 : Panel
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// This is the color last chosen by StatusColor, a tick or disabling Blink, and the one
		/// OnPaint paints.
		/// </summary>
		private Color _draw_color;
		private Color _status_color;
		private Color _blink_color;
		private Timer _timer;
		private bool _blinked;

		protected override void Dispose(bool disposing)
		{
			// components holds the blink timer, so disposing it also stops any further ticks.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Led32
			// 
			this.Size = new System.Drawing.Size(38, 38);
			this.ResumeLayout(false);

		}

		public Led32()
		{
			this._draw_color = Color.Lime;
			this._status_color = Color.Lime;
			this._blink_color = Color.Transparent;
			this._blinked = false;

			this.components = new System.ComponentModel.Container();
			this._timer = new Timer(this.components);
			this._timer.Interval = 500;
			this._timer.Enabled = false;
			this._timer.Tick += this.OnTimerTick;

			// Enabling SupportsTransparentBackColor here lets the constructor end by setting
			// BackColor to Transparent.
			this.SetStyle(ControlStyles.UserPaint | 
				ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.DoubleBuffer, true);
			this.UpdateStyles();

			this.InitializeComponent();
			this.BackColor = Color.Transparent;
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			this._blinked = !this._blinked;
			this._draw_color = this._blinked ? this.BlinkColor : this.StatusColor;
			this.Invalidate();
		}

		public Color StatusColor
		{
			get
			{
				return this._status_color;
			}

			set
			{
				// Setting both fields makes the new color visible immediately and used again on
				// every status-phase tick.
				this._draw_color = value;
				this._status_color = value;
				this.Invalidate();
			}
		}

		public bool Blink
		{
			get
			{
				return this._timer.Enabled;
			}

			set
			{
				this._timer.Enabled = value;
				if (!value)
				{
					// This clears the phase so the next enable begins with the blink color, and
					// repaints so the steady color shows.
					this._blinked = false;
					this._draw_color = this.StatusColor;
					this.Invalidate();
				}
			}
		}

		public int BlinkRate
		{
			get
			{
				return this._timer.Interval;
			}

			set
			{
				this._timer.Interval = value;
			}
		}

		public Color BlinkColor
		{
			get
			{
				return this._blink_color;
			}

			set
			{
				// No repaint happens here; the new value is first used when a tick enters the
				// blink phase.
				this._blink_color = value;
			}
		}

		protected override void OnResize(EventArgs eventargs)
		{
			this.Size = Resources.Led32x32.Size;
			base.OnResize(eventargs);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle ellipse = this.ClientRectangle;
			// The ellipse and the bitmap's clip area both shrink by 2 pixels. For example, a 32x32
			// client area gives a 30x30 ellipse at (0,0), and only the top-left 30x30 of the
			// bitmap is drawn.
			ellipse.Height -= 2;
			ellipse.Width -= 2;
			using (SolidBrush brush = new SolidBrush(this._draw_color))
			{
				e.Graphics.FillEllipse(brush, ellipse);
			}
			e.Graphics.DrawImageUnscaledAndClipped(Resources.Led32x32, ellipse);
		}
	}
}
