using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace TELVATEC.Settings.Exceptions
{
	/// <summary>
	/// Ausnahme beim Lesen von Attributen aus dem Konfigurationsobjekt 
	/// </summary>
	[ComVisible(false)]
	public class ReadAttributeException : ReadSettingException
	{
		/// <summary>
		/// Defaults to empty, so the parameterless and serialization constructors leave
		/// AttributeName empty rather than null.
		/// </summary>
		private string attributeName = string.Empty;
		#region Konstruktoren

		public ReadAttributeException() : base() {}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="nodePath">Der Schlüsselpfad, wo der Fehler auftrat</param>
		/// <param name="attributeName">Der Name des problem-verursachenden Attributes</param>
		public ReadAttributeException(string nodePath, string attributeName) : base(nodePath)
		{
			this.attributeName = attributeName;
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="nodePath">Der Schlüsselpfad, wo der Fehler auftrat</param>
		/// <param name="attributeName">Der Name des problem-verursachenden Attributes</param>
		/// <param name="message">Die Fehlermeldung</param>
		public ReadAttributeException(string nodePath, string attributeName, string message) : base(nodePath, message)
		{
			this.attributeName = attributeName;
		}

		#region Warum etwas einzeln schreiben, wenn man viel schreiben kann oder so ...
		/// <summary>
		/// Konstruktor für die Serialization
		/// </summary>
		/// <param name="info">Serialization-Infofeld</param>
		/// <param name="context">Serialization-Infofeld</param>
		public ReadAttributeException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
		#endregion

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="nodePath">Der Schlüsselpfad, wo der Fehler auftrat</param>
		/// <param name="attributeName">Der Name des problem-verursachenden Attributes</param>
		/// <param name="message">Die Fehlermeldung</param>
		/// <param name="exception">Die innere Ausnahme</param>
		public ReadAttributeException(string nodePath, string attributeName, string message, System.Exception exception) : base(nodePath, message, exception)
		{
			this.attributeName = attributeName;
		}
		#endregion

		#region Eigenschaften

		/// <summary>
		/// Voller Name des Attributes
		/// </summary>
		public string AttributeName
		{
			get
			{
				return this.attributeName;
			}
		}
		#endregion
	
		/// <summary>
		/// Stellt Meldungstext und Ablageort dar
		/// </summary>
		/// <returns>Die aktuelle Ausnahme als String</returns>
		public override string ToString()
		{
			// The base here is ReadSettingException.ToString. With a message, its text (including
			// the node line) is followed by the attribute on the same last line. With an empty
			// message only the attribute name is shown and the node path is dropped.
			if(this.Message != string.Empty)
				return string.Format("{0}  Attribute: {1}", base.ToString(), this.AttributeName);
			return string.Format("Attribute: {0}", this.AttributeName);
		}


	}
}
