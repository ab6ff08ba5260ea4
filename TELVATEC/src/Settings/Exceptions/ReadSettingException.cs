using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace TELVATEC.Settings.Exceptions
{
	/// <summary>
	/// Ausnahme beim Lesen der Einstellungen aus dem Konfigurationsobjekt
	/// </summary>
	[ComVisible(false)]
	public class ReadSettingException : SettingException
	{
		/// <summary>
		/// Defaults to empty, so NodePath is empty rather than null when a constructor without a
		/// path is used.
		/// </summary>
		private string nodePath = string.Empty;
		#region Konstruktoren

		public ReadSettingException() : base() {}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="nodePath">Der Schlüsselpfad, wo der Fehler auftrat</param>
		public ReadSettingException(string nodePath) : base()
		{
			// The path is stored as given, so a null argument stays null.
			this.nodePath = nodePath;
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="nodePath">Der Schlüsselpfad, wo der Fehler auftrat</param>
		/// <param name="message">Die Fehlermeldung</param>
		public ReadSettingException(string nodePath, string message) : base(message)
		{
			this.nodePath = nodePath;
		}

		#region Warum etwas einzeln schreiben, wenn man viel schreiben kann oder so ...
		/// <summary>
		/// Konstruktor für die Serialization
		/// </summary>
		/// <param name="info">Serialization-Infofeld</param>
		/// <param name="context">Serialization-Infofeld</param>
		public ReadSettingException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
		#endregion

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="nodePath">Der Schlüsselpfad, wo der Fehler auftrat</param>
		/// <param name="message">Die Fehlermeldung</param>
		/// <param name="exception">Die innere Ausnahme</param>
		public ReadSettingException(string nodePath, string message, System.Exception exception) : base(message, exception)
		{
			this.nodePath = nodePath;
		}
		#endregion

		#region Eigenschaften

		/// <summary>
		/// Liefert den Schlüsselpfad des Lesefehlers
		/// </summary>
		public string NodePath
		{
			get
			{
				return this.nodePath;
			}
		}
		#endregion

		/// <summary>
		/// Stellt Meldungstext und Ablageort dar
		/// </summary>
		/// <returns>Die aktuelle Ausnahme als String</returns>
		public override string ToString()
		{
			// With an empty message only the node path is shown. Otherwise the full base text
			// (type, message, stack) comes first, then the path on its own line.
			if(this.Message != string.Empty)
				return string.Format("{0}\r\nKnoten: {1}", base.ToString(), this.NodePath);
			return string.Format("Knoten: {0}", this.NodePath);
		}

	}
}
