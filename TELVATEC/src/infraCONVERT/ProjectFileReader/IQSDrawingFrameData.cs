/*
 * COM-visible description of a drawing frame grid, with row and column counts, labels and corner
 * points; GetCoordinate returns a bool and hands back row and column labels for a stamp point.
 */
using System;
using System.Runtime.InteropServices;

namespace TELVATEC.infraCONVERT.ProjectFileReader
{
	[ComVisible(true)]
	[Guid("0064DB05-0ECD-4fb3-8F82-A3F422F3F69D")]
	public interface IQSDrawingFrameData
	{
		[DispId(1)]
		bool Selected
		{
			get;
		}
		[DispId(2)]
		int Columns
		{
			get;
		}
		[DispId(3)]
		int Rows
		{
			get;
		}
		[DispId(4)]
		string ColumnLabels
		{
			get;
		}
		[DispId(5)]
		string RowLabels
		{
			get;
		}
		[DispId(6)]
		Point3D PointMin
		{
			get;
		}
		[DispId(7)]
		Point3D PointMax
		{
			get;
		}
		[DispId(8)]
		bool GetCoordinate(Point3D ptStamp, out string strRow, out string strColumn);
	}
}
