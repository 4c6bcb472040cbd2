// Stand-in for the external converter dfliconv2, which these machines cannot have. It takes the
// options that the main window sends and maps every pixel (every pair of pixels in the multicolour
// modes) to the nearest palette entry; dithering, restrictions and -nx are checked for their form
// and printed, not applied.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace DfliConv2Gui.Stubs
{
	internal static class Program
	{
		private static readonly string[] Modes = { "hires", "hires+", "hires-dfli", "multi", "multi+", "multi-dfli" };

		private static readonly string[] DitheringMethods = { "no", "point5", "bayer2x2", "bayer4x4", "ord2x4", "ord3x3", "fs" };

		/// <summary>
		/// Mono's parsing of a command line drops the single quotes, so they are optional here.
		/// </summary>
		private static readonly Regex GeneralFliMode = new Regex(@"^gfli\('?([mh])'?,'?([cl-]{8})'?\)$");

		private static int Main(string[] args)
		{
			try
			{
				Convert(args);
				return 0;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("Error: " + e.Message);
				return 1;
			}
		}

		private static string Value(string[] args, ref int i)
		{
			if (++i >= args.Length)
				throw new ArgumentException($"missing value for {args[i - 1]}");
			return args[i];
		}

		private static void Convert(string[] args)
		{
			string input = null, output = null, mode = null, dithering = "no", paletteFile = null, format = "prg";
			var preview = false;
			for (var i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "-i": input = Value(args, ref i); break;
					case "-o": output = Value(args, ref i); break;
					case "-p": preview = true; break;
					case "-m": mode = Value(args, ref i); break;
					case "-d": dithering = Value(args, ref i); break;
					case "-pal": paletteFile = Value(args, ref i); break;
					case "-nx": Console.WriteLine("X shifts: not optimised"); break;
					case "-f": format = Value(args, ref i); break;
					case "-r":
						var restriction = Value(args, ref i);
						if (!Regex.IsMatch(restriction, @"^\S+=\d+$"))
							throw new ArgumentException($"restriction '{restriction}' is not <variables>=<value>");
						Console.WriteLine($"Restriction: {restriction} (not applied by the stand-in)");
						break;
					default: throw new ArgumentException($"unknown option {args[i]}");
				}
			}
			if (input == null || output == null || mode == null || paletteFile == null)
				throw new ArgumentException("-i, -o, -m and -pal are required");
			var generalFli = GeneralFliMode.Match(mode);
			if (!Modes.Contains(mode) && !generalFli.Success)
				throw new ArgumentException($"unknown mode {mode}");
			if (!DitheringMethods.Contains(dithering))
				throw new ArgumentException($"unknown dithering {dithering}");
			if (format != "prg" && format != "bin")
				throw new ArgumentException($"unknown format {format}");

			var multicolor = mode.StartsWith("multi") || (generalFli.Success && generalFli.Groups[1].Value == "m");
			var step = multicolor ? 2 : 1;
			Console.WriteLine($"Mode: {mode}, {(multicolor ? "multicolour" : "hires")}");
			Console.WriteLine($"Dithering: {dithering} (not applied by the stand-in)");
			Console.WriteLine($"Format: {format}");

			var palette = new Palette(paletteFile, Path.GetFileNameWithoutExtension(paletteFile));
			int width, height;
			var indexes = new List<byte>();
			using (var picture = new Bitmap(input))
			{
				width = picture.Width / step;
				height = picture.Height;
				for (var y = 0; y < height; y++)
				{
					for (var x = 0; x < width; x++)
					{
						// A double-wide pixel takes the average of its two pixels.
						var left = picture.GetPixel(x * step, y);
						var right = picture.GetPixel(x * step + step - 1, y);
						var average = Color.FromArgb((left.R + right.R) / 2, (left.G + right.G) / 2, (left.B + right.B) / 2);
						indexes.Add(palette.GetNearestIndex(average));
					}
				}
			}

			if (format == "prg")
			{
				// The load address $1001 comes first, low byte first.
				Save(output + ".prg", new byte[] { 0x01, 0x10 }.Concat(indexes));
			}
			else
			{
				Save(output + "_luma.bin", indexes.Select(b => (byte)(b >> 4)));
				Save(output + "_chroma.bin", indexes.Select(b => (byte)(b & 0x0f)));
			}

			if (preview)
			{
				using (var image = new Bitmap(width * step, height))
				{
					for (var p = 0; p < indexes.Count; p++)
						for (var s = 0; s < step; s++)
							image.SetPixel(p % width * step + s, p / width, palette[indexes[p]]);
					image.Save(output + "_preview.png", ImageFormat.Png);
				}
				Console.WriteLine($"Saved {output}_preview.png");
			}
		}

		private static void Save(string path, IEnumerable<byte> bytes)
		{
			File.WriteAllBytes(path, bytes.ToArray());
			Console.WriteLine($"Saved {path}");
		}
	}
}
