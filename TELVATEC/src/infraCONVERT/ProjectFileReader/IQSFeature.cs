/*
 * COM-visible read-only view of one feature, as returned by the lookup methods of
 * IProjectFileReader. It combines classification (FeatureType, FeatureClass, FeatureState),
 * identifiers, a dimension value with tolerances, original text and position, and nested data: an
 * IQSFeatureStamp, a QSFeatureView and a QSFeatureText. DispIds fix the member numbers used by
 * late-bound callers.
 */
using System;
using System.Runtime.InteropServices;

namespace TELVATEC.infraCONVERT.ProjectFileReader
{
	[ComVisible(true)]
	[Guid("2D028F4D-4134-443d-B394-950C0D1AE13F")]
	public interface IQSFeature
	{
		[DispId(1)]
		FeatureType Type
		{
			get;
		}
		[DispId(2)]
		FeatureClass Class
		{
			get;
		}
		[DispId(3)]
		int ID
		{
			get;
		}
		[DispId(4)]
		FeatureState State
		{
			get;
		}
		[DispId(5)]
		string GUID
		{
			get;
		}
		[DispId(6)]
		string Label
		{
			get;
		}
		[DispId(7)]
		string DimensionText
		{
			get;
		}
		[DispId(8)]
		string Comment
		{
			get;
		}
		[DispId(9)]
		double Value
		{
			get;
		}
		[DispId(10)]
		double ToleranceHigh
		{
			get;
		}
		[DispId(11)]
		double ToleranceLow
		{
			get;
		}
		[DispId(12)]
		bool ToleranceTableUsed
		{
			get;
		}
		[DispId(13)]
		string ToleranceTableName
		{
			get;
		}
		[DispId(14)]
		string ToleranceTableColumn
		{
			get;
		}
		[DispId(15)]
		string TextOriginal
		{
			get;
		}
		[DispId(16)]
		Point3D TextPosition
		{
			get;
		}
		[DispId(17)]
		IQSFeatureStamp Stamp
		{
			get;
		}
		/// <summary>
		/// View and Text are structs, so callers receive copies of their fields, not live
		/// references.
		/// </summary>
		[DispId(18)]
		QSFeatureView View
		{
			get;
		}
		[DispId(19)]
		QSFeatureText Text
		{
			get;
		}
		[DispId(20)]
		String GetFormattedText(String fileName, String section);
		[DispId(21)]
		uint FeatureTypeId
		{
			get;
		}
		[DispId(22)]
		bool HasCadElements
		{
			get;
		}
		[DispId(23)]
		string GraphicFileName
		{
			get;
		}
		[DispId(24)]
		uint MultiFeatureCount
		{
			get;
		}
	}
}
