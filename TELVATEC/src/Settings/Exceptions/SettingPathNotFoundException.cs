using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace TELVATEC.Settings.Exceptions
{
	/// <summary>
	/// Ausnahme, wenn der Pfad einer Einstellung nicht gefunden wurde
	/// </summary>
	[ComVisible(false)]
	public class SettingPathNotFoundException : SettingException
	{
		private string settingPath = string.Empty;

		public SettingPathNotFoundException() : base() {}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="settingPath">Der Pfad, der nicht gefunden wurde</param>
		public SettingPathNotFoundException(string settingPath) : base()
		{
			this.settingPath = settingPath;
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="settingPath">Der Pfad, der nicht gefunden wurde</param>
		/// <param name="message">Die Fehlermeldung</param>
		public SettingPathNotFoundException(string settingPath, string message) : base(message)
		{
			this.settingPath = settingPath;
		}

		/// <summary>
		/// Konstruktor für die Serialization
		/// </summary>
		/// <param name="info">Serialization-Infofeld</param>
		/// <param name="context">Serialization-Infofeld</param>
		public SettingPathNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="settingPath">Der Pfad, der nicht gefunden wurde</param>
		/// <param name="message">Die Fehlermeldung</param>
		/// <param name="innerException">Die innere Ausnahme</param>
		public SettingPathNotFoundException(string settingPath, string message, Exception innerException) : base(message, innerException)
		{
			this.settingPath = settingPath;
		}

		/// <summary>
		/// Liefert den Pfad der Einstellung
		/// </summary>
		public string SettingPath
		{
			get { return this.settingPath; }
		}

		/// <summary>
		/// Stellt Meldungstext und Pfad dar
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0} Path={1}", base.ToString(), this.SettingPath);
		}
	}
}
