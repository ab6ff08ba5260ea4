using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace TELVATEC.Settings.Exceptions
{
	/// <summary>
	/// Ausnahme für bereits vorliegende Attribute/Settings
	/// </summary>
	[ComVisible(false)]
	public class AllReadyExistsException : SettingException
	{
		/// <summary>
		/// Stays true until a constructor that takes a message runs. ToString checks this flag, not
		/// Message, so the parameterless and serialization constructors also count as "no message".
		/// </summary>
		private bool		emptyMessage = true;
		private string	settingName = string.Empty;
		private string	category = string.Empty;
		#region Konstruktoren

		public AllReadyExistsException() : base() {}
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="settingName">Der Name des vorliegenden settings-Objektes</param>
		/// <param name="category">Der Name der Kategorie des vollen Settings</param>
		public AllReadyExistsException(string settingName, string category) : base()
		{
			this.settingName = settingName;
			this.category = category;
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="settingName">Der Name des vorliegenden settings-Objektes</param>
		/// <param name="category">Der Name der Kategorie des vollen Settings</param>
		/// <param name="message">Die Fehlermeldung</param>
		public AllReadyExistsException(string settingName, string category, string message) : base(message)
		{
			this.settingName = settingName;
			this.category = category;
			this.emptyMessage = false;
		}

		#region Warum etwas einzeln schreiben, wenn man viel schreiben kann oder so ...
		/// <summary>
		/// Konstruktor für die Serialization
		/// </summary>
		/// <param name="info">Serialization-Infofeld</param>
		/// <param name="context">Serialization-Infofeld</param>
		public AllReadyExistsException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
		#endregion

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="settingName">Der Name des vorliegenden settings-Objektes</param>
		/// <param name="category">Der Kategoriename des vollen Settings</param>
		/// <param name="message">Die Fehlermeldung</param>
		/// <param name="exception">Die innere Ausnahme</param>
		public AllReadyExistsException(string settingName, string category, string message, System.Exception exception) : base(message, exception)
		{
			this.settingName = settingName;
			this.category = category;
			this.emptyMessage = false;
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
			// Without an explicit message, the base text is followed by name and category. With a
			// message only the base text is returned, so name and category are then available only
			// through the properties.
			if(this.emptyMessage)
				return string.Format("{0}\r\nName: {1}\r\nKategorie {2}", base.ToString(), this.SettingName, this.Category);
			return base.ToString();
		}
	}
}
