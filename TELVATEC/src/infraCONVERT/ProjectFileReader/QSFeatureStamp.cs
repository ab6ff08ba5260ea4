/*
 * Reads a feature's stamp record from the binary project file in the exact order the file stores
 * it. Numbers are read directly, and strings and points go through the ProjectFileReader helpers.
 * QSFeature builds it only when its presence flag is set, and the reader ends just past the
 * record. fileVersion is taken, but no field here depends on it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace TELVATEC.infraCONVERT.ProjectFileReader
{
	/// <summary>
	/// Stempel eines Merkmals, in der Reihenfolge der DispIds von IQSFeatureStamp gelesen.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class QSFeatureStamp : IQSFeatureStamp
	{
		public QSFeatureStamp(BinaryReader reader, int fileVersion)
		{
			// Type and TextHeightOption are two-byte values, unlike the four-byte integers nearby;
			// reading either at another width would misalign every later field.
			Type = reader.ReadInt16();
			Radius = reader.ReadDouble();
			Angle = reader.ReadDouble();
			TextHeightOption = reader.ReadInt16();
			TextHeightFactor = reader.ReadDouble();
			Text = ProjectFileReader.ReadString(reader);
			Name = ProjectFileReader.ReadString(reader);
			Position = ProjectFileReader.ReadPoint3D(reader);
			Form = reader.ReadUInt32();
			FeatureTypeId = reader.ReadUInt32();
			Color = reader.ReadUInt32();
			FeaturePosition = ProjectFileReader.ReadPoint3D(reader);
		}

		public short Type { get; private set; }
		public double Radius { get; private set; }
		public double Angle { get; private set; }
		public short TextHeightOption { get; private set; }
		public double TextHeightFactor { get; private set; }
		public string Text { get; private set; }
		public string Name { get; private set; }
		public Point3D Position { get; private set; }
		public uint Form { get; private set; }
		public uint FeatureTypeId { get; private set; }
		public uint Color { get; private set; }
		public Point3D FeaturePosition { get; private set; }
	}
}
