/*
 * Finds the palette images in the palette folder and maps each palette name (the file name without
 * its extension) to its path. Initialize must run before Names or either GetFilename overload is
 * used. It also loads the TED-default palette when that file is present.
 */
using System;
using System.Drawing;
using System.Linq;
using Alphaleonis.Win32.Filesystem;

namespace DfliConv2Gui
{
	internal static class Palettes
	{
		private static string[] _filenames;
		public static string[] Names { get; private set; }

		public static Palette Default { get; private set; }

		public static string GetFilename(int index) => _filenames[index];

		public static Color ChangeBrightness(Color baseColor, float factor)
		{
			int IntPercentage(float value)
			{
				// Rounds and clamps each channel to 0..255, keeping alpha as it is. For example, a
				// red of 200 times 1.5 gives 300, which is stored as 255.
				var result = (int)System.Math.Round(value);
				if (result < 0)
					return 0;
				if (result > 255)
					return 255;
				return result;

			}
			var r = IntPercentage(baseColor.R * factor);
			var g = IntPercentage(baseColor.G * factor);
			var b = IntPercentage(baseColor.B * factor);
			return Color.FromArgb(baseColor.A, r, g, b);
		}

		public static string GetFilename(string name)
		{
			// Names and _filenames share one order, so the matching index gives the path. The
			// comparison is exact, and an unknown name returns null.
			for (var i = 0; i < Names.Length; i++)
				if (Names[i] == name)
					return _filenames[i];
			return null;
		}

		public static void Initialize()
		{
			_filenames = Directory.GetFiles(Paths.Palettes, "*.png");
			if (_filenames.Length == 0)
				throw new System.IO.FileNotFoundException("No palette images found.");

			Names = _filenames.Select(s => Path.GetFileNameWithoutExtension(s)).ToArray();

			var defaultFilename = _filenames.SingleOrDefault(s => Path.GetFileName(s).Equals(@"TED-default.png", StringComparison.InvariantCultureIgnoreCase));
			// Default stays null when no file of that name exists.
			if (!string.IsNullOrEmpty(defaultFilename))
			{
				Default = new Palette(defaultFilename, Path.GetFileNameWithoutExtension(defaultFilename));
			}
		}
	}
}
