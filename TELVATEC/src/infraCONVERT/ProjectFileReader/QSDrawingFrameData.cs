using System;
using System.IO;
using System.Runtime.InteropServices;

namespace TELVATEC.infraCONVERT.ProjectFileReader
{
	/// <summary>
	/// Zeichnungsrahmen der Projektdatei: Spalten ab PointMin.x, Zeilen ab PointMax.y nach unten
	/// (Zeile A oben, wie auf dem Zeichnungsrahmen).
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class QSDrawingFrameData : IQSDrawingFrameData
	{
		public QSDrawingFrameData(BinaryReader reader, int fileVersion)
		{
			Selected = reader.ReadBoolean();
			Columns = reader.ReadInt32();
			Rows = reader.ReadInt32();
			ColumnLabels = ProjectFileReader.ReadString(reader);
			RowLabels = ProjectFileReader.ReadString(reader);
			PointMin = ProjectFileReader.ReadPoint3D(reader);
			PointMax = ProjectFileReader.ReadPoint3D(reader);
		}

		public bool Selected { get; private set; }
		public int Columns { get; private set; }
		public int Rows { get; private set; }
		public string ColumnLabels { get; private set; }
		public string RowLabels { get; private set; }
		public Point3D PointMin { get; private set; }
		public Point3D PointMax { get; private set; }

		/// <summary>
		/// Liefert die Zeilen- und Spaltenbezeichnung des Feldes, in dem der Punkt liegt.
		/// </summary>
		public bool GetCoordinate(Point3D ptStamp, out string strRow, out string strColumn)
		{
			strRow = "";
			strColumn = "";
			if (!Selected || ptStamp.x < PointMin.x || ptStamp.x > PointMax.x || ptStamp.y < PointMin.y || ptStamp.y > PointMax.y)
			{
				return false;
			}

			int intColumn = (int)((ptStamp.x - PointMin.x) * Columns / (PointMax.x - PointMin.x));
			int intRow = (int)((PointMax.y - ptStamp.y) * Rows / (PointMax.y - PointMin.y));
			strColumn = ColumnLabels.Split(',')[Math.Min(intColumn, Columns - 1)];
			strRow = RowLabels.Split(',')[Math.Min(intRow, Rows - 1)];
			return true;
		}
	}
}
