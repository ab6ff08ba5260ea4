/*
 * Opens the project file named on the command line and prints its version, drawing name, header
 * and drawing frame. It then prints one tab-separated line per feature with its ID, class,
 * formatted text, value, tolerances, stamp text and the frame field the stamp lies in. The
 * optional second argument names the format file for GetFormattedText. Without it the empty name
 * makes every feature print its plain text.
 */
using System;
using TELVATEC.infraCONVERT.ProjectFileReader;

namespace ReadProjectFile
{
	/// <summary>
	/// Beispiel: ReadProjectFile FILE.icp [FORMAT.xml] gibt Kopf, Rahmen und Merkmale einer Projektdatei aus.
	/// </summary>
	class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.WriteLine("ReadProjectFile FILE.icp [FORMAT.xml]");
				return 1;
			}
			string strFormatFile = args.Length > 1 ? args[1] : "";

			ProjectFileReader reader = new ProjectFileReader();
			reader.Open(args[0]);
			Console.WriteLine("Version {0}, Zeichnung {1}, {2} Merkmale", reader.FileVersion, reader.DrawingFileName, reader.FeatureCount);
			if (reader.Header != null)
			{
				IQSHeader header = reader.Header;
				Console.WriteLine("Teil {0} {1} Rev. {2}, Zeichnung {3} Rev. {4}, {5}", header.PartNo, header.PartLabel, header.PartRevision, header.DrawingNo, header.DrawingRevision, header.Comment);
			}
			IQSDrawingFrameData frame = reader.DrawingFrameData;
			if (frame != null)
			{
				Console.WriteLine("Rahmen {0}: {1} x {2} ({3} / {4})", frame.Selected, frame.Columns, frame.Rows, frame.ColumnLabels, frame.RowLabels);
			}

			for (int intIndex = 0; intIndex < reader.FeatureCount; intIndex++)
			{
				IQSFeature feature = reader.GetFeatureByIndex(intIndex);
				string strStamp = "";
				string strField = "";
				if (feature.Stamp != null)
				{
					string strRow, strColumn;
					strStamp = feature.Stamp.Text;
					// The field is written column first, so column C and row 2 give "C2". It stays
					// empty when the stamp lies outside the frame or the frame is not selected.
					if (frame != null && frame.GetCoordinate(feature.Stamp.Position, out strRow, out strColumn))
					{
						strField = strColumn + strRow;
					}
				}
				Console.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}", feature.ID, feature.Class, feature.GetFormattedText(strFormatFile, "Format"),
					feature.Value, feature.ToleranceHigh, feature.ToleranceLow, strStamp, strField);
			}
			reader.Close();
			return 0;
		}
	}
}
