using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace TELVATEC.Settings.Exceptions
{
	/// <summary>
	/// Fehler, die auftreten, wenn ein Pfad übergeben wird, der nicht für den angegebenen Modus gültig ist.
	/// </summary>
    [ComVisible(false)]
	public class FilePathException : SettingFileException
	{
		/// <summary>
		/// Only the constructors that take a path set this. After the other constructors, including
		/// the serialization one, it stays null.
		/// </summary>
		private string path;
		/// <summary>
		/// It is set together with path; otherwise it keeps the default value of OptionAccess.
		/// </summary>
		private OptionAccess access;

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="FilePathException"/> Klasse.
		/// </summary>
		public FilePathException()
		{}

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="FilePathException"/> Klasse.
		/// </summary>
		/// <param name="path">Der angegebene Pfad.</param>
		/// <param name="access">Der Zugriffs Modus.</param>
		public FilePathException(string path, OptionAccess access) : base(String.Format("Der Pfad \"{0}\" ist für den Zugriffsmodus {1} ungültig.", path, access))
		{
			// The message was already formatted from the same arguments, so Path and Access match
			// the text shown for this constructor.
			this.path = path;
			this.access = access;
		}
	
		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="FilePathException"/> Klasse mit serialisierten Daten.
		/// </summary>
		/// <param name="info">Das Objekt, dass die serialisierten Objekt Daten enthält.</param>
		/// <param name="context">Der kontextuelle StreamingContext.</param>
		/// <exception cref="ArgumentNullException"><paramref name="info"/> ist <see langword="null"/>.</exception>
		/// <exception cref="SerializationException">Der Klassenname ist <see langword="null"/> oder die <see cref="Exception.HResult"/> ist 0.</exception>
		public FilePathException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="FilePathException"/> Klasse, mit einer angegebenen Fehlermeldung und einer Referenz auf die innere Ausnahme, die diese Ausnahme ausgelöst hat.
		/// </summary>
		/// <param name="message">Anzuzeigende Meldung.</param>
		/// <param name="innerException">Die Ausnahme, die die aktuelle Ausnahme ausgelöst hat, oder ein Nullverweis, wenn keine innere Ausnahme angegeben wurde.</param>
		public FilePathException(string message, Exception innerException) : base(message, innerException)
		{}
	
		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="FilePathException"/> Klasse.
		/// </summary>
		/// <param name="path">Der angegebene Pfad.</param>
		/// <param name="access">Der Zugriffs Modus.</param>
		/// <param name="innerException">Die Ausnahme, die die aktuelle Ausnahme ausgelöst hat, oder ein Nullverweis, wenn keine innere Ausnahme angegeben wurde.</param>
		public FilePathException(string path, OptionAccess access, Exception innerException) : base(String.Format("Der Pfad \"{0}\" ist für die Zugriff {1} ungültig.", path, access), innerException)
		{
			// The inner exception is kept as the cause. Path and Access are stored the same way as
			// in the two-argument constructor.
			this.path = path;
			this.access = access;
		}

		/// <summary>
		/// Ruft den Pfad ab.
		/// </summary>
		public string Path
		{
			get { return path; }
		}

		/// <summary>
		/// Ruft den Zugriffs Modus ab.
		/// </summary>
		public OptionAccess Access
		{
			get { return access; }
		}
	}
}
