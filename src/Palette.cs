/*
 * Holds the 128 colours of one palette, read from a palette image, and finds the entry nearest to
 * any RGB colour.
 */
using System.Drawing;

namespace DfliConv2Gui
{
	internal class Palette
	{
		public string Name { get; }

		private readonly Color[] _colors = new Color[128];

		private static string[] ColorNames { get; } =
		{
			"Black", "White", "Red", "Cyan", "Purple", "Green", "Blue", "Yellow",
			"Orange", "Brown", "Yellow Green", "Pink", "Blue Green", "Light Blue", "Dark Blue", "Light Green"
		};

		public Color this[byte plus4Color] => _colors[plus4Color];

		public static string GetColorName(byte plus4Color)
		{
			return ColorNames[plus4Color & 0b00001111];
		}

		public static string GetFullColorName(byte plus4Color)
		{
			// For 0x23 this gives "23 Cyan #2".
			return $"{plus4Color:X2} {GetColorName(plus4Color)} #{plus4Color >> 4}";
		}

		public Palette(string path, string name)
		{
			Name = name;
			using (var image = new Bitmap(path))
			{
				// The image is read as a grid of 16 columns by 8 rows, taking the top-left pixel
				// of each cell, so index = row * 16 + column. The low four bits of an index give
				// the column, which matches ColorNames, and the upper bits give the row.
				var wStep = image.Width / 16;
				var hStep = image.Height / 8;
				var p = 0;
				for (var h = 0; h < 8; h++)
				{
					for (var w = 0; w < 16; w++)
					{
						var color = image.GetPixel(w * wStep, h * hStep);
						_colors[p] = color;
						p++;
					}
				}
			}
		}

		private byte GetNearest(Color color)
		{
			// Colours are compared by straight-line distance in RGB. An exact match returns at
			// once, and on a tie the lower index is kept because the test is strict.
			byte nearest = 128;
			double nearestDistance = double.MaxValue;
			for (byte i = 0; i < 128; i++)
			{
				var paletteColor = _colors[i];
				var distanceR = System.Math.Pow(paletteColor.R - color.R, 2.0);
				var distanceG = System.Math.Pow(paletteColor.G - color.G, 2.0);
				var distanceB = System.Math.Pow(paletteColor.B - color.B, 2.0);

				var distance = System.Math.Sqrt(distanceR + distanceG + distanceB);

				if (distance == 0.0)
					return i;

				if (distance < nearestDistance)
				{
					nearestDistance = distance;
					nearest = i;
				}
			}
			return nearest;
		}

		public byte GetNearestIndex(Color color)
		{
			return GetNearest(color);
		}
	}
}
