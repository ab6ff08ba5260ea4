/*
 * Reads one feature record from the binary project file, field by field, in the exact order the
 * file stores them. Strings and points go through the shared ProjectFileReader.ReadString and
 * ReadPoint3D helpers, and the reader must stand at the start of the record. It is left just past
 * the record, where the next one can be read. An optional stamp record follows a presence flag,
 * and the view and text blocks are filled in place. Fields added in file version 10 get defaults
 * for older files. GetFormattedText later builds the display text from the stored text parts and a
 * format taken from a settings file.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using TELVATEC.Settings;

namespace TELVATEC.infraCONVERT.ProjectFileReader
{
	/// <summary>
	/// Ein Merkmal der Projektdatei, in der Reihenfolge der DispIds von IQSFeature gelesen.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class QSFeature : IQSFeature
	{
		private QSFeatureView view;
		private QSFeatureText text;

		public QSFeature(BinaryReader reader, int fileVersion)
		{
			Type = (FeatureType)reader.ReadInt32();
			Class = (FeatureClass)reader.ReadInt32();
			ID = reader.ReadInt32();
			State = (FeatureState)reader.ReadInt32();
			GUID = ProjectFileReader.ReadString(reader);
			Label = ProjectFileReader.ReadString(reader);
			DimensionText = ProjectFileReader.ReadString(reader);
			Comment = ProjectFileReader.ReadString(reader);
			Value = reader.ReadDouble();
			ToleranceHigh = reader.ReadDouble();
			ToleranceLow = reader.ReadDouble();
			ToleranceTableUsed = reader.ReadBoolean();
			ToleranceTableName = ProjectFileReader.ReadString(reader);
			ToleranceTableColumn = ProjectFileReader.ReadString(reader);
			TextOriginal = ProjectFileReader.ReadString(reader);
			TextPosition = ProjectFileReader.ReadPoint3D(reader);
			// A true flag means a stamp record follows at once; otherwise Stamp stays null and no
			// stamp bytes are read.
			if (reader.ReadBoolean())
			{
				Stamp = new QSFeatureStamp(reader, fileVersion);
			}

			// The view and text blocks are read for every feature, with or without a stamp, so one
			// field out of place here shifts every later read in the file.
			view.flags = reader.ReadInt32();
			view.ptPosition = ProjectFileReader.ReadPoint3D(reader);
			view.ptTarget = ProjectFileReader.ReadPoint3D(reader);
			view.vecUp = ProjectFileReader.ReadPoint3D(reader);
			view.fieldWidth = reader.ReadDouble();
			view.fieldHeight = reader.ReadDouble();
			view.isPespective = reader.ReadBoolean();

			text.flags = reader.ReadInt32();
			text.text = ProjectFileReader.ReadString(reader);
			text.value = ProjectFileReader.ReadString(reader);
			text.fit = ProjectFileReader.ReadString(reader);
			text.tol1 = ProjectFileReader.ReadString(reader);
			text.tol2 = ProjectFileReader.ReadString(reader);
			text.additionalInfo = ProjectFileReader.ReadString(reader);

			// These are defaults for files below version 10, whose record ends after the text
			// block. For example, a version-9 file gives FeatureTypeId 0, HasCadElements true, an
			// empty GraphicFileName and MultiFeatureCount 1.
			FeatureTypeId = 0;
			HasCadElements = true;
			GraphicFileName = "";
			MultiFeatureCount = 1;
			if (fileVersion >= 10)
			{
				FeatureTypeId = reader.ReadUInt32();
				HasCadElements = reader.ReadBoolean();
				GraphicFileName = ProjectFileReader.ReadString(reader);
				MultiFeatureCount = reader.ReadUInt32();
			}
		}

		public FeatureType Type { get; private set; }
		public FeatureClass Class { get; private set; }
		public int ID { get; private set; }
		public FeatureState State { get; private set; }
		public string GUID { get; private set; }
		public string Label { get; private set; }
		public string DimensionText { get; private set; }
		public string Comment { get; private set; }
		public double Value { get; private set; }
		public double ToleranceHigh { get; private set; }
		public double ToleranceLow { get; private set; }
		public bool ToleranceTableUsed { get; private set; }
		public string ToleranceTableName { get; private set; }
		public string ToleranceTableColumn { get; private set; }
		public string TextOriginal { get; private set; }
		public Point3D TextPosition { get; private set; }
		/// <summary>
		/// null, wenn das Merkmal keinen Stempel hat.
		/// </summary>
		public IQSFeatureStamp Stamp { get; private set; }
		public QSFeatureView View { get { return view; } }
		public QSFeatureText Text { get { return text; } }
		public uint FeatureTypeId { get; private set; }
		public bool HasCadElements { get; private set; }
		public string GraphicFileName { get; private set; }
		public uint MultiFeatureCount { get; private set; }

		/// <summary>
		/// Formatiert den Text mit dem Format aus der Formatdatei: Abschnitt section, Schlüssel der
		/// Merkmalsklasse, sonst "Default", sonst "{0}". Platzhalter {0}..{5}: text, value, fit,
		/// tol1, tol2, additionalInfo. Ohne Formatdatei bleibt der reine Text.
		/// </summary>
		public String GetFormattedText(String fileName, String section)
		{
			// File.Exists is false for a missing file and for an empty or null name, so the
			// settings file is optional and the plain text is returned.
			if (!File.Exists(fileName))
			{
				return text.text;
			}

			string strFormat;
			using (SettingsReader reader = new SettingsReader(fileName))
			{
				// The key is the enum name of Class, and the class key wins over the others. If it
				// is absent, the section's "Default" key is used, and if that is absent too, "{0}"
				// gives text.text alone. The fallback is read even when the class key exists.
				strFormat = reader.ReadString(section, Class.ToString(), reader.ReadString(section, "Default", "{0}"));
			}
			// A format that names a placeholder above {5} or is not well formed makes
			// string.Format throw a FormatException.
			return string.Format(strFormat, text.text, text.value, text.fit, text.tol1, text.tol2, text.additionalInfo);
		}
	}
}
