using System.Runtime.InteropServices;

namespace TELVATEC.Settings
{
	/// <summary>
	/// Zugriffsart des .NET Abschnitts.
	/// (Datei im Common Application Data, im UserAppData oder im vollen Pfad.
	/// </summary>
	[ComVisible(true)]
	public enum OptionAccess
	{
		/// <summary>
		/// All Users
		/// </summary>
		AllUsers = 0,
		/// <summary>
		/// Local User
		/// </summary>
		LocalUser = 1,
		/// <summary>
		/// Full Path
		/// </summary>
		FullPath = 2,
	}
}
