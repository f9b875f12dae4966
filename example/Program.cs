/*
 * Builds a 120x50 window with three LED controls side by side: the 16-pixel one keeps its
 * defaults, the 20-pixel one blinks between red and yellow, and the 32-pixel one shows blue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LEDControlLibrary;

namespace LEDExample
{
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			Form form = new Form();
			form.Text = "LEDControlLibrary";
			form.ClientSize = new Size(120, 50);

			Led16 led16 = new Led16();
			led16.Location = new Point(10, 10);

			Led20 led20 = new Led20();
			led20.Location = new Point(40, 10);
			led20.StatusColor = Color.Red;
			led20.BlinkColor = Color.Yellow;
			led20.Blink = true;

			Led32 led32 = new Led32();
			led32.Location = new Point(75, 10);
			led32.StatusColor = Color.Blue;

			form.Controls.Add(led16);
			form.Controls.Add(led20);
			form.Controls.Add(led32);
			Application.Run(form);
		}
	}
}
