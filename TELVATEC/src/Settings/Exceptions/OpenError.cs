using System;
using System.Runtime.InteropServices;

namespace TELVATEC.Settings.Exceptions
{
	/// <summary>
	/// Not exposed to COM, so COM clients only ever see the numeric value of an open failure.
	/// </summary>
	[ComVisible(false)]
	public enum OpenError
	{
		/// <summary>
		/// Legency. Unbekannter Fehler (Exception).
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Legency. Eine Datei gabe es schon
		/// </summary>
		AllReadyOpen = 1
	}
}
