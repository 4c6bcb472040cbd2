// Stand-in for the AlphaFS package (namespace Alphaleonis.Win32.Filesystem): AlphaFS calls kernel32
// and cannot run off Windows, so these hold only the members the program calls, each handing on to
// System.IO.
namespace Alphaleonis.Win32.Filesystem
{
	public static class Path
	{
		public static string Combine(string path1, string path2) => System.IO.Path.Combine(path1, path2);

		public static string GetDirectoryName(string path) => System.IO.Path.GetDirectoryName(path);

		public static string GetFileName(string path) => System.IO.Path.GetFileName(path);

		public static string GetFileNameWithoutExtension(string path) => System.IO.Path.GetFileNameWithoutExtension(path);
	}

	public static class Directory
	{
		public static string[] GetFiles(string path, string searchPattern) => System.IO.Directory.GetFiles(path, searchPattern);

		public static void CreateDirectory(string path) => System.IO.Directory.CreateDirectory(path);

		public static void Delete(string path, bool recursive) => System.IO.Directory.Delete(path, recursive);
	}

	public static class File
	{
		public static bool Exists(string path) => System.IO.File.Exists(path);

		public static void Delete(string path) => System.IO.File.Delete(path);

		public static void Copy(string sourceFileName, string destFileName, bool overwrite) => System.IO.File.Copy(sourceFileName, destFileName, overwrite);

		public static string[] ReadAllLines(string path) => System.IO.File.ReadAllLines(path);

		public static void WriteAllText(string path, string contents) => System.IO.File.WriteAllText(path, contents);
	}
}
