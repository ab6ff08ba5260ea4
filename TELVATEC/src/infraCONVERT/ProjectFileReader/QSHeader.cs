/*
 * Reads the project file's header record: an edited flag, then six strings, each through
 * ProjectFileReader.ReadString, in file order. All values are set once in the constructor and are
 * read-only afterwards. fileVersion is taken, but the layout read here does not change with it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace TELVATEC.infraCONVERT.ProjectFileReader
{
	/// <summary>
	/// Kopfdaten der Projektdatei, in der Reihenfolge der DispIds von IQSHeader gelesen.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class QSHeader : IQSHeader
	{
		public QSHeader(BinaryReader reader, int fileVersion)
		{
			Edited = reader.ReadBoolean();
			PartNo = ProjectFileReader.ReadString(reader);
			PartLabel = ProjectFileReader.ReadString(reader);
			PartRevision = ProjectFileReader.ReadString(reader);
			DrawingNo = ProjectFileReader.ReadString(reader);
			DrawingRevision = ProjectFileReader.ReadString(reader);
			Comment = ProjectFileReader.ReadString(reader);
		}

		public bool Edited { get; private set; }
		public string PartNo { get; private set; }
		public string PartLabel { get; private set; }
		public string PartRevision { get; private set; }
		public string DrawingNo { get; private set; }
		public string DrawingRevision { get; private set; }
		public string Comment { get; private set; }
	}
}
