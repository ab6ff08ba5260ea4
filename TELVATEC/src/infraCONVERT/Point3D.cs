/*
 * Plain x, y, z coordinate value passed by value through COM interfaces.
 */
using System;
using System.Runtime.InteropServices;

namespace TELVATEC.infraCONVERT
{
	[ComVisible(true)]
	[Guid("C6F81F13-B5CC-4cc5-8E55-B84B6A4155A7")]
	public struct Point3D
	{
		public double x, y, z;
	}
}
