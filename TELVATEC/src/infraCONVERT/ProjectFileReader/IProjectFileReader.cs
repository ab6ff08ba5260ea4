/*
 * COM-visible contract for reading a project file: Open by file name, with IsOpen, Close, header
 * and drawing frame data, and features. Features are fetched by index, by stamp caption, or by
 * text and position within an offset and radius. SearchFeatures and
 * SearchFeaturesWithNoCADEntities return an int, and GetResultFeatureByIndex reads results by
 * index. Late-bound COM clients call members by the fixed DispIds, so renumbering them breaks
 * those clients.
 */
using System;
using System.Runtime.InteropServices;

namespace TELVATEC.infraCONVERT.ProjectFileReader
{
	[Guid("275760AC-971F-4f6a-85F4-8BF2121F05AC")]
	[ComVisible(true)]
	public interface IProjectFileReader
	{
		[DispId(1)]
		int FileVersion
		{
			get;
		}
		[DispId(2)]
		string FileName
		{
			get;
		}
		[DispId(3)]
		string DrawingFileName
		{
			get;
		}
		[DispId(4)]
		bool IsOpen
		{
			get;
		}
		[DispId(5)]
		int FeatureCount
		{
			get;
		}
		[DispId(6)]
		int LastUsedID
		{
			// The ID crosses COM as an unsigned 32-bit value even though the property is declared
			// int.
			[return: MarshalAs(UnmanagedType.U4)]
			get;
		}
		[DispId(7)]
		void Open(string fileName);
		[DispId(8)]
		void Close();
		[DispId(9)]
		IQSFeature GetFeature(string originalText, Point3D position, Point3D maxOffset, double maxRadius);
		[DispId(10)]
		IQSFeature GetFeatureByStamp(string stampCaption);

		[DispId(11)]
		IQSHeader Header
		{
			get;
		}
		[DispId(12)]
		IQSDrawingFrameData DrawingFrameData
		{
			get;
		}
		[DispId(13)]
		IQSFeature GetFeatureByIndex(int index);
		[DispId(14)]
		int SearchFeatures(string originalText, Point3D position, Point3D maxOffset, double maxRadius);
		[DispId(15)]
		IQSFeature GetResultFeatureByIndex(int index);
		[DispId(16)]
		double LastUsedStampIndex
		{
			get;
		}
		[DispId(17)]
		IQSFeature SearchFeature(String dimValue, FeatureClass featureClass, Point3D position, Point3D maxOffset, double maxRadius);
		[DispId(18)]
		int SearchFeaturesWithNoCADEntities();
		[DispId(19)]
		string GraphicFileName
		{
			get;
		}
		[DispId(20)]
		bool DemoFlag
		{
			get;
		}

	}
}
