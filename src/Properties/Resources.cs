using System.Drawing;

namespace LEDControlLibrary.Properties
{
	// The three overlay images are blank, fully transparent placeholders for the missing art.
	internal class Resources
	{
		internal static Bitmap Led16x16
		{
			get
			{
				return new Bitmap(typeof(Resources), "Led16x16.png");
			}
		}

		internal static Bitmap Led20x20
		{
			get
			{
				return new Bitmap(typeof(Resources), "Led20x20.png");
			}
		}

		internal static Bitmap Led32x32
		{
			get
			{
				return new Bitmap(typeof(Resources), "Led32x32.png");
			}
		}
	}
}
