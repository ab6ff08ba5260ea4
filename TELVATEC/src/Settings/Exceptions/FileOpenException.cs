using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace TELVATEC.Settings.Exceptions
{
	/// <summary>
	/// Fehler, die auftreten , wenn die Datei nicht geöffnet werden kann.
	/// </summary>
    [ComVisible(false)]
	public class FileOpenException : SettingFileException
	{
		/// <summary>
		/// It keeps the default OpenError value when a constructor without an error argument, or
		/// the serialization one, is used.
		/// </summary>
		private OpenError error;

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="FileOpenException"/> Klasse.
		/// </summary>
		public FileOpenException()
		{}

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="FileOpenException"/> Klasse.
		/// </summary>
		/// <param name="error">Fehlerwert.</param>
		public FileOpenException(OpenError error) : base(String.Format("Beim öffnen der Einstellungsdatei ist folgender Fehler aufgetreten:\r\n{0}", error))
		{
			// The message embeds the enum name through String.Format. For OpenError.AllReadyOpen,
			// the second line reads "AllReadyOpen".
			this.error = error;
		}

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="FileOpenException"/> Klasse.
		/// </summary>
		/// <param name="message">Das Message Feld mit dem Text, für die Meldung.</param>
		/// <param name="error">Fehlerwert.</param>
		public FileOpenException(OpenError error, string message) : base(message)
		{
			// Here the caller's message replaces the formatted text, so Error is the only
			// machine-readable cause.
			this.error = error;
		}

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="FileOpenException"/> Klasse mit serialisierten Daten.
		/// </summary>
		/// <param name="info">Das Objekt, dass die serialisierten Objekt Daten enthält.</param>
		/// <param name="context">Der kontextuelle StreamingContext.</param>
		/// <exception cref="ArgumentNullException"><paramref name="info"/> ist <see langword="null"/>.</exception>
		/// <exception cref="SerializationException">Der Klassenname ist <see langword="null"/> oder die <see cref="Exception.HResult"/> ist 0.</exception>
		public FileOpenException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="FileOpenException"/> Klasse, mit einer angegebenen Fehlermeldung und einer Referenz auf die innere Ausnahme, die diese Ausnahme ausgelöst hat.
		/// </summary>
		/// <param name="message">Anzuzeigende Meldung.</param>
		/// <param name="error">Fehlerwert.</param>
		/// <param name="innerException">Die Ausnahme, die die aktuelle Ausnahme ausgelöst hat, oder ein Nullverweis, wenn keine innere Ausnahme angegeben wurde.</param>
		public FileOpenException(OpenError error, string message, Exception innerException) : base(message, innerException)
		{
			this.error = error;
		}

		/// <summary>
		/// Ruft den Fehlerwert ab.
		/// </summary>
		public OpenError Error
		{
			// Open throws with AllReadyOpen when a document is already loaded. Test this value
			// rather than the message text.
			get { return error; }
		}
	}
}
