/*
 * Builds every file and folder path the program uses, starting from the executable's folder. Init
 * fixes a timestamp once, so each run gets its own Work_ folder beside the executable. The
 * properties are recomputed on every access, and without Init the work folder name ends in 0.
 */
using System;
using System.IO;
using System.Reflection;
using Alphaleonis.Win32.Filesystem;

namespace DfliConv2Gui
{
	public static class Paths
	{
		private static long _tick;

		public static void Init()
		{
			_tick = DateTime.Now.Ticks;
		}

		public static string WorkFolder => Alphaleonis.Win32.Filesystem.Path.Combine(Directory, @"Work_" + _tick);

		public static string InputImage => Alphaleonis.Win32.Filesystem.Path.Combine(WorkFolder, @"input.bmp");

		public static string OutputImageBase => Alphaleonis.Win32.Filesystem.Path.Combine(WorkFolder, @"output");

		public static string OutputImage => OutputImageBase + "_preview.png";

		public static string Executable => Assembly.GetExecutingAssembly().Location;

		public static string Directory => Alphaleonis.Win32.Filesystem.Path.GetDirectoryName(Executable);

		public static string DfliConv2Folder => Alphaleonis.Win32.Filesystem.Path.Combine(Directory, @"dfliconv2");

		public static string Palettes => Alphaleonis.Win32.Filesystem.Path.Combine(DfliConv2Folder, @"pal");
	}
}
