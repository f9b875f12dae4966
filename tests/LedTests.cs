/*
 * Tests the LED controls by drawing each one to a bitmap and sampling pixels. The checks cover the
 * fixed size for each type, a transparent background and a lime default colour, and how far the
 * status colour reaches. They also check that blinking alternates colours while messages are
 * pumped and stops when turned off.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using LEDControlLibrary;
using Xunit;

namespace LEDControlLibrary.Tests
{
	public class LedTests
	{
		private static Bitmap Draw(Control led)
		{
			Bitmap bitmap = new Bitmap(led.Width, led.Height);
			led.DrawToBitmap(bitmap, led.ClientRectangle);
			return bitmap;
		}

		/// <summary>
		/// Reads the middle pixel, so a 16x16 control is sampled at (8, 8).
		/// </summary>
		private static Color Centre(Control led)
		{
			using (Bitmap bitmap = Draw(led))
			{
				return bitmap.GetPixel(led.Width / 2, led.Height / 2);
			}
		}

		/// <summary>
		/// Pumps pending messages so timer ticks can run, and polls the centre pixel for up to five
		/// seconds. Returns false if the expected colour never appears.
		/// </summary>
		private static bool PumpUntil(Control led, Color expected)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (watch.ElapsedMilliseconds < 5000)
			{
				Application.DoEvents();
				// ToArgb compares only the colour values, because Color equality also tells named
				// colours apart from unnamed ones.
				if (Centre(led).ToArgb() == expected.ToArgb())
				{
					return true;
				}
			}
			return false;
		}

		[Theory]
		[InlineData(typeof(Led16), 16, false)]
		[InlineData(typeof(Led20), 20, false)]
		[InlineData(typeof(Led32), 32, true)]
		public void ShowsStatusColourAtOverlaySize(Type type, int size, bool leavesMargin)
		{
			using (Control led = (Control)Activator.CreateInstance(type))
			{
				// The control must ignore the requested 50x50 and keep its own fixed size.
				led.Size = new Size(50, 50);
				Assert.Equal(new Size(size, size), led.Size);
				Assert.Equal(Color.Transparent, led.BackColor);
				Assert.Equal(Color.Lime.ToArgb(), Centre(led).ToArgb());

				type.GetProperty("StatusColor").SetValue(led, Color.Red);
				using (Bitmap bitmap = Draw(led))
				{
					Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(size / 2, size / 2).ToArgb());
					// Two pixels in from the right edge: red for the 16 and 20 sizes, but not for
					// the 32 size, which leaves a margin.
					Assert.Equal(!leavesMargin, bitmap.GetPixel(size - 2, size / 2).ToArgb() == Color.Red.ToArgb());
				}
			}
		}

		[Theory]
		[InlineData(typeof(Led16))]
		[InlineData(typeof(Led20))]
		[InlineData(typeof(Led32))]
		public void BlinksBetweenStatusAndBlinkColour(Type type)
		{
			using (dynamic led = Activator.CreateInstance(type))
			{
				led.BlinkColor = Color.Red;
				led.BlinkRate = 50;
				led.Blink = true;
				// Going red, lime, red shows the colour keeps alternating rather than switching
				// once.
				Assert.True(PumpUntil(led, Color.Red));
				Assert.True(PumpUntil(led, Color.Lime));
				Assert.True(PumpUntil(led, Color.Red));

				led.Blink = false;
				Stopwatch watch = Stopwatch.StartNew();
				// For 300 ms after blinking is turned off, every sample must stay lime.
				while (watch.ElapsedMilliseconds < 300)
				{
					Application.DoEvents();
					Assert.Equal(Color.Lime.ToArgb(), Centre(led).ToArgb());
				}

				Assert.Throws<ArgumentOutOfRangeException>(() => led.BlinkRate = 0);
			}
		}
	}
}
