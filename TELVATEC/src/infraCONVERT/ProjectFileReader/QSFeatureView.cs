/*
 * View settings returned by IQSFeature.View: flags, position, target and up vector, field width
 * and height, and a perspective flag.
 */
using System;
using System.Runtime.InteropServices;

namespace TELVATEC.infraCONVERT.ProjectFileReader
{
	[ComVisible(true)]
	[Guid("3B99F840-0DBE-4a79-877A-A67AEA1F9597")]
	public struct QSFeatureView
	{
		//QSView Daten
		public int flags;
		public Point3D ptPosition;
		public Point3D ptTarget;
		public Point3D vecUp;
		public Double fieldWidth;
		public Double fieldHeight;
		public Boolean isPespective;
	}
}
