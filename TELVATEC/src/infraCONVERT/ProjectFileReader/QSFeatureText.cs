/*
 * Text parts of a feature returned by IQSFeature.Text, laid out for COM as an int flags field and
 * six strings.
 */
using System;

using System.Runtime.InteropServices;

namespace TELVATEC.infraCONVERT.ProjectFileReader
{
	[ComVisible(true)]
	[Guid("D9A7DB26-36F2-496c-84DE-C37A6BEE9D07")]
	public struct QSFeatureText
	{
		//QSFeatureText Daten
		[MarshalAs(UnmanagedType.I4)]
		public int flags;
		/// <summary>
		/// Each string field marshals as a COM BSTR.
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public String text;
		[MarshalAs(UnmanagedType.BStr)]
		public String value;
		[MarshalAs(UnmanagedType.BStr)]
		public String fit;
		[MarshalAs(UnmanagedType.BStr)]
		public String tol1;
		[MarshalAs(UnmanagedType.BStr)]
		public String tol2;
		[MarshalAs(UnmanagedType.BStr)]
		public String additionalInfo;
	}
}
