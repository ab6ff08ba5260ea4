using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace TELVATEC.Settings.Exceptions
{
	/// <summary>
	/// Ausnahmen der Settingmanager Library
	/// </summary>
	[ComVisible(false)]
	public class SettingException : System.ApplicationException
	{
		/// <summary>
		/// Vorgaben für die Exceptionklasse
		/// </summary>
		public SettingException() : base() {}

		#region Warum etwas einzeln schreiben, wenn man viel schreiben kann oder so ...
		/// <summary>
		/// Vorgaben für die Exceptionklasse
		/// </summary>
		/// <param name="info">Serialization-Infofeld</param>
		/// <param name="context">Serialization-Infofeld</param>
		public SettingException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion

		/// <summary>
		/// Vorgaben für die Exceptionklasse
		/// </summary>
		/// <param name="message">Die eigentliche Fehlermeldung</param>
		public SettingException(string message) : base(message)
		{}

		/// <summary>
		/// Vorgaben für die Exceptionklasse
		/// </summary>
		/// <param name="message">Die eigentliche Fehlermeldung</param>
		/// <param name="exception">Die innere Ausnahme</param>
		public SettingException(string message, System.Exception exception) : base(message, exception)
		{}

	}


}
