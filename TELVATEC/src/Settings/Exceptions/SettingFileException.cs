using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace TELVATEC.Settings.Exceptions
{
	/// <summary>
	/// Ausnahmenfehler, die beim öffnen oder schließen der Einstellungsdateien auftreten.
	/// </summary>
    [ComVisible(false)]
	public class SettingFileException : SettingException
	{
		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="SettingFileException"/> Klasse.
		/// </summary>
		public SettingFileException()
		{}

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="SettingFileException"/> Klasse.
		/// </summary>
		/// <param name="message">Das Message Feld mit dem Text, für die Meldung.</param>
		public SettingFileException(string message) : base(message)
		{}

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="SettingFileException"/> Klasse mit serialisierten Daten.
		/// </summary>
		/// <param name="info">Das Objekt, dass die serialisierten Objekt Daten enthält.</param>
		/// <param name="context">Der kontextuelle StreamingContext.</param>
		/// <exception cref="ArgumentNullException"><paramref name="info"/> ist <see langword="null"/>.</exception>
		/// <exception cref="SerializationException">Der Klassenname ist <see langword="null"/> oder die <see cref="Exception.HResult"/> ist 0.</exception>
		public SettingFileException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="SettingFileException"/> Klasse, mit einer angegebenen Fehlermeldung und einer Referenz auf die innere Ausnahme, die diese Ausnahme ausgelöst hat.
		/// </summary>
		/// <param name="message">Anzuzeigende Meldung.</param>
		/// <param name="innerException">Die Ausnahme, die die aktuelle Ausnahme ausgelöst hat, oder ein Nullverweis, wenn keine innere Ausnahme angegeben wurde.</param>
		public SettingFileException(string message, Exception innerException) : base(message, innerException)
		{}
	}
}
