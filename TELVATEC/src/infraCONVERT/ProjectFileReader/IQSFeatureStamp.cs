/*
 * COM-visible read-only description of a feature's stamp: type, form, radius and angle, text
 * height option and factor, text and name, colour, feature type id, and two points, Position and
 * FeaturePosition.
 */
using System;
using System.Runtime.InteropServices;

namespace TELVATEC.infraCONVERT.ProjectFileReader
{
	[ComVisible(true)]
	[Guid("0B3CC91C-9AF5-4359-923D-E4BA3D92EF28")]
	public interface IQSFeatureStamp
	{
		[DispId(1)]
		short Type
		{
			get;
		}
		[DispId(2)]
		double Radius
		{
			get;
		}
		[DispId(3)]
		double Angle
		{
			get;
		}
		[DispId(4)]
		short TextHeightOption
		{
			get;
		}
		[DispId(5)]
		double TextHeightFactor
		{
			get;
		}
		[DispId(6)]
		string Text
		{
			get;
		}
		[DispId(7)]
		string Name
		{
			get;
		}
		[DispId(8)]
		Point3D Position
		{
			get;
		}
		[DispId(9)]
		uint Form
		{
			get;
		}
		[DispId(10)]
		uint FeatureTypeId
		{
			get;
		}
		[DispId(11)]
		uint Color
		{
			get;
		}
		[DispId(12)]
		Point3D FeaturePosition
		{
			get;
		}

	}
}
