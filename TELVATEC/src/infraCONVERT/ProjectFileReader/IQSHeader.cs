/*
 * COM-visible read-only header returned by IProjectFileReader.Header: part number, label and
 * revision, drawing number and revision, a comment, and an Edited flag.
 */
using System;
using System.Runtime.InteropServices;

namespace TELVATEC.infraCONVERT.ProjectFileReader
{
	[ComVisible(true)]
	[Guid("7EB1ECF9-2ED2-4a32-A9F4-AFED684F2EB7")]
	public interface IQSHeader
	{
		[DispId(1)]
		bool Edited
		{
			get;
		}
		[DispId(2)]
		string PartNo
		{
			get;
		}
		[DispId(3)]
		string PartLabel
		{
			get;
		}
		[DispId(4)]
		string PartRevision
		{
			get;
		}
		[DispId(5)]
		string DrawingNo
		{
			get;
		}
		[DispId(6)]
		string DrawingRevision
		{
			get;
		}
		[DispId(7)]
		string Comment
		{
			get;
		}

	}
}
