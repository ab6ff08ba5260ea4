using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace TELVATEC.Settings.Exceptions
{
	/// <summary>
	/// Ausnahme wenn die Settingbezeichnung ungültig ist
	/// </summary>
	[ComVisible(false)]
	public class InvalidSettingNameException : SettingException
	{
		/// <summary>
		/// Both default to empty, so the properties return empty rather than null after the
		/// parameterless or serialization constructor.
		/// </summary>
		private string settingName = string.Empty;
		private string category = string.Empty;
		#region Konstruktoren

		public InvalidSettingNameException() : base() {}
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="settingName">Der Name des Settings</param>
		/// <param name="category">Der Name der Kategorie des vollen Settings</param>
		public InvalidSettingNameException(string settingName, string category) : base()
		{
			this.settingName = settingName;
			this.category = category;
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="settingName">Der Name des Settings</param>
		/// <param name="category">Der Name der Kategorie des vollen Settings</param>
		/// <param name="message">Die Fehlermeldung</param>
		public InvalidSettingNameException(string settingName, string category, string message) : base(message)
		{
			this.settingName = settingName;
			this.category = category;
		}

		#region Warum etwas einzeln schreiben, wenn man viel schreiben kann oder so ...
		/// <summary>
		/// Konstruktor für die Serialization
		/// </summary>
		/// <param name="info">Serialization-Infofeld</param>
		/// <param name="context">Serialization-Infofeld</param>
		public InvalidSettingNameException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
		#endregion

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="settingName">Der Name des Settings</param>
		/// <param name="category">Der Kategoriename des vollen Settings</param>
		/// <param name="message">Die Fehlermeldung</param>
		/// <param name="exception">Die innere Ausnahme</param>
		public InvalidSettingNameException(string settingName, string category, string message, System.Exception exception) : base(message, exception)
		{
			this.settingName = settingName;
			this.category = category;
		}
		#endregion

		#region Eigenschaften

		/// <summary>
		/// Liefert den Namen des betroffenen Settingobjektes
		/// </summary>
		public string SettingName
		{
			get
			{
				return this.settingName;
			}
		}

		/// <summary>
		/// Liefert den Kategorienamen des betroffenen Settingobjektes
		/// </summary>
		public string Category
		{
			get
			{
				return this.category;
			}
		}
		#endregion
		/// <summary>
		/// Stellt Meldungstext und Ablageort dar
		/// </summary>
		/// <returns>Die aktuelle Ausnahme als String</returns>
		public override string ToString()
		{
			// Unlike AllReadyExistsException, this checks Message itself. Only an exactly empty
			// message drops the base text; name and category are shown in both cases.
			if(this.Message == string.Empty)
				return string.Format("Name: {0}\r\nKategorie {1}", this.SettingName, this.Category);
			return string.Format("{0}\r\nName: {1}\r\nKategorie {2}", base.ToString(), this.SettingName, this.Category);
		}

	}
}
