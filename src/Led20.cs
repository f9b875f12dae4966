/*
 * The same round LED control as Led16, but built around the Led20x20 bitmap. A Timer toggles the
 * painted color between BlinkColor and StatusColor, and OnPaint fills an ellipse in that color
 * under the bitmap. Setting Blink to false stops the timer and resets to the status color.
 * OnResize forces the size to the bitmap's size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LEDControlLibrary.Properties;

namespace LEDControlLibrary
{
	public class Led20 : Panel
	{
		/// <summary>
		/// Holds whichever color is currently shown; only OnPaint reads it.
		/// </summary>
		private Color _draw_color;
		private Color _status_color;
		private Color _blink_color;
		private Timer _timer;
		private bool _blinked;

		private System.ComponentModel.IContainer components;

		public Led20()
		{
			this._draw_color = Color.Lime;
			this._status_color = Color.Lime;
			this._blink_color = Color.Transparent;
			this._blinked = false;

			this.components = new System.ComponentModel.Container();
			// The container owns the timer, so disposing components stops and releases it.
			this._timer = new Timer(this.components);
			this._timer.Interval = 500;
			this._timer.Enabled = false;
			this._timer.Tick += this.OnTimerTick;

			// The transparent BackColor set at the end of the constructor is only accepted because
			// this style is enabled first.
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
			// The flag flips before the color is chosen, so true means the blink color is showing.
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
				// The color is shown at once even while blinking, and the next tick carries on
				// from the current phase.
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
				// Only disabling needs the reset below; stopping the timer in the blink phase
				// would otherwise freeze BlinkColor on screen.
				this._timer.Enabled = value;
				if (!value)
				{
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
				// Values below 1 make the WinForms Timer throw ArgumentOutOfRangeException.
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
				this._blink_color = value;
			}
		}

		protected override void OnResize(EventArgs eventargs)
		{
			// Any size a caller or designer sets is overridden here by the bitmap's dimensions.
			this.Size = Resources.Led20x20.Size;
			base.OnResize(eventargs);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle ellipse = this.ClientRectangle;
			using (SolidBrush brush = new SolidBrush(this._draw_color))
			{
				e.Graphics.FillEllipse(brush, ellipse);
			}
			e.Graphics.DrawImageUnscaledAndClipped(Resources.Led20x20, ellipse);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Led20
			// 
			this.Size = new System.Drawing.Size(22, 22);
			this.ResumeLayout(false);

		}
	}
}
