/*
 * Holds the options for one image conversion and saves them as a plain text file with one
 * Name=Value line per property. SaveToFile writes every property under its own name. LoadFromFile
 * starts from a fresh instance that carries the defaults below, and it overwrites only the
 * properties whose keys it finds, so missing or unknown lines leave those defaults in place. Null
 * nullable values are written as empty text and read back as null. Floats use the invariant
 * culture in both directions, so a file reads the same under any regional settings.
 */
using System;
using System.Linq;
using System.Text;
using DfliConv2Gui.Converter.Enums;
using Alphaleonis.Win32.Filesystem;

namespace DfliConv2Gui
{
	internal class ConversionSettings
	{
		/// <summary>
		/// SaveToFile looks up each raster mode here by its numeric value, so the order of this
		/// array must follow the enum's values. LoadFromFile maps 'c' and 'l' back and treats any
		/// other character, including '-', as NoDma.
		/// </summary>
		internal static readonly string[] RasterModeChars = new[] { "c", "l", "-" };

		public GraphicModes GraphicMode { get; set; } = GraphicModes.MultiDFLI;
		public DitheringMethods DitheringMethod { get; set; } = DitheringMethods.Point5;
		public byte? BorderColor { get; set; } = 0;
		public byte? Color0Colors { get; set; }
		public byte? Color1Colors { get; set; }
		public byte? Color2Colors { get; set; }
		public byte? Color3Colors { get; set; }
		public string PaletteName { get; set; } = "TED-default";
		public bool? OptimizedXShifts { get; set; } = true;
		public bool ExtendCrop { get; set; } = true;
		public GeneralFliColorModes GeneralFliColorMode { get; set; } = GeneralFliColorModes.Multi;
		/// <summary>
		/// Holds eight raster mode entries. LoadFromFile replaces the whole array only when the
		/// stored string has exactly eight characters.
		/// </summary>
		public GeneralFliRasterModes[] GeneralFliRasterModes { get; set; } =
			{
				Converter.Enums.GeneralFliRasterModes.ChromaDma, Converter.Enums.GeneralFliRasterModes.LumaDma, Converter.Enums.GeneralFliRasterModes.LumaDma, Converter.Enums.GeneralFliRasterModes.LumaDma,
				Converter.Enums.GeneralFliRasterModes.ChromaDma, Converter.Enums.GeneralFliRasterModes.LumaDma, Converter.Enums.GeneralFliRasterModes.LumaDma, Converter.Enums.GeneralFliRasterModes.LumaDma
			};
		public string AdditionalParameters { get; set; }
		public float Brightness { get; set; }
		public float Contrast { get; set; } = 1.0f;
		public float Gamma { get; set; } = 1.0f;
		public float Saturation { get; set; } = 1.0f;

		public void SaveToFile(string path)
		{
			// Eight raster modes become one character each, e.g. "clllclll" for the default.
			var grmString = string.Join(string.Empty, GeneralFliRasterModes.Select(s => RasterModeChars[(int)s]));
			var sb = new StringBuilder();
			sb.AppendLine($@"{nameof(GraphicMode)}={GraphicMode}");
			sb.AppendLine($@"{nameof(DitheringMethod)}={DitheringMethod}");
			// A null BorderColor or colour slot interpolates as nothing, giving a line such as
			// "BorderColor=" that LoadFromFile turns back into null.
			sb.AppendLine($@"{nameof(BorderColor)}={BorderColor}");
			sb.AppendLine($@"{nameof(Color0Colors)}={Color0Colors}");
			sb.AppendLine($@"{nameof(Color1Colors)}={Color1Colors}");
			sb.AppendLine($@"{nameof(Color2Colors)}={Color2Colors}");
			sb.AppendLine($@"{nameof(Color3Colors)}={Color3Colors}");
			sb.AppendLine($@"{nameof(PaletteName)}=" + PaletteName);
			sb.AppendLine($@"{nameof(OptimizedXShifts)}={OptimizedXShifts}");
			sb.AppendLine($@"{nameof(ExtendCrop)}={ExtendCrop}");
			sb.AppendLine($@"{nameof(GeneralFliColorMode)}={GeneralFliColorMode}");
			sb.AppendLine($@"{nameof(GeneralFliRasterModes)}=" + grmString);
			sb.AppendLine($@"{nameof(AdditionalParameters)}=" + AdditionalParameters);
			// The invariant culture keeps the decimal point, so 1.5 is stored as "1.5" rather than
			// "1,5".
			sb.AppendLine($@"{nameof(Brightness)}=" + Brightness.ToString(System.Globalization.CultureInfo.InvariantCulture));
			sb.AppendLine($@"{nameof(Contrast)}=" + Contrast.ToString(System.Globalization.CultureInfo.InvariantCulture));
			sb.AppendLine($@"{nameof(Gamma)}=" + Gamma.ToString(System.Globalization.CultureInfo.InvariantCulture));
			sb.AppendLine($@"{nameof(Saturation)}=" + Saturation.ToString(System.Globalization.CultureInfo.InvariantCulture));
			File.WriteAllText(path, sb.ToString());
		}

		public static ConversionSettings LoadFromFile(string path)
		{
			var cs = new ConversionSettings();
			foreach (var line in File.ReadAllLines(path))
			{
				// A line such as "Gamma=1.2" splits into exactly two parts. Blank lines, and lines
				// whose value itself contains '=', give a different count and are skipped whole,
				// so such an AdditionalParameters value is not restored.
				var splited = line.Split('=');
				if (splited.Length != 2) 
					continue;
				var value = splited[1];
				// Keys are matched case-sensitively against the property names that SaveToFile
				// wrote.
				switch (splited[0])
				{
					case nameof(GraphicMode):
						// Enum.Parse throws on a name that is not a member, and that exception
						// ends the whole load.
						cs.GraphicMode = (GraphicModes)Enum.Parse(typeof(GraphicModes), value);
						break;
					case nameof(DitheringMethod):
						cs.DitheringMethod = (DitheringMethods)Enum.Parse(typeof(DitheringMethods), value);
						break;
					case nameof(BorderColor):
						// Empty text means null. Convert.ToByte throws on non-numeric text or on a
						// number above 255.
						cs.BorderColor = string.IsNullOrEmpty(value) ? (byte?)null : Convert.ToByte(value);
						break;
					case nameof(Color0Colors):
						cs.Color0Colors = string.IsNullOrEmpty(value) ? (byte?)null : Convert.ToByte(value);
						break;
					case nameof(Color1Colors):
						cs.Color1Colors = string.IsNullOrEmpty(value) ? (byte?)null : Convert.ToByte(value);
						break;
					case nameof(Color2Colors):
						cs.Color2Colors = string.IsNullOrEmpty(value) ? (byte?)null : Convert.ToByte(value);
						break;
					case nameof(Color3Colors):
						cs.Color3Colors = string.IsNullOrEmpty(value) ? (byte?)null : Convert.ToByte(value);
						break;
					case nameof(PaletteName):
						cs.PaletteName = value;
						break;
					case nameof(OptimizedXShifts):
						cs.OptimizedXShifts = string.IsNullOrEmpty(value) ? (bool?)null : Convert.ToBoolean(value);
						break;
					case nameof(ExtendCrop):
						// Unlike OptimizedXShifts, this property is not nullable, so an empty
						// value makes Convert.ToBoolean throw.
						cs.ExtendCrop = Convert.ToBoolean(value);
						break;
					case nameof(GeneralFliColorMode):
						cs.GeneralFliColorMode = (GeneralFliColorModes)Enum.Parse(typeof(GeneralFliColorModes), value);
						break;
					case nameof(GeneralFliRasterModes):
						if (value.Length == 8)
						{
							cs.GeneralFliRasterModes = new GeneralFliRasterModes[8];
							for (var i = 0; i < 8; i++)
							{
								// For example, "clll----" gives ChromaDma, then three LumaDma,
								// then four NoDma.
								cs.GeneralFliRasterModes[i] = value[i] == 'c' ? Converter.Enums.GeneralFliRasterModes.ChromaDma : 
															  value[i] == 'l' ? Converter.Enums.GeneralFliRasterModes.LumaDma : Converter.Enums.GeneralFliRasterModes.NoDma;

							}
						}
						break;
					case nameof(AdditionalParameters):
						cs.AdditionalParameters = value;
						break;
					case nameof(Brightness):
						cs.Brightness = Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);
						break;
					case nameof(Contrast):
						cs.Contrast = Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);
						break;
					case nameof(Gamma):
						cs.Gamma = Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);
						break;
					case nameof(Saturation):
						cs.Saturation = Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);
						break;
				}

			}
			return cs;
		}
	}
}
