using System;
using System.Xml;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace TELVATEC.Settings
{
	/// <summary>
	/// Abstrakte Basisklasse für Einstellungsklasse, die eine aufzählung von Informationen bereit stellt.
	/// </summary>
    [ComVisible(false)]
	public abstract class SettingsBase : IDisposable
	{
		/// <summary>
		/// Only '/' separates levels of a settings path. An override of PathSeparators must return
		/// at least one character, and its first one is used when the path is rebuilt.
		/// </summary>
		private char[] pathSeparators = new char[]{'/'};
		private string fileName = String.Empty;
		private OptionAccess access;
		private XmlDocument doc;
		private bool displayErrorMessages;
		private bool disposed;

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="SettingsBase"/> Klasse.
		/// </summary>
		public SettingsBase()
		{
			// Nothing is opened here. Every lookup throws FileNotOpenException until Open is
			// called.
			this.access = OptionAccess.LocalUser;
		}

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="SettingsBase"/> Klasse.
		/// </summary>
		/// <param name="path">Der angegebene Pfad, muss für den angegebenen Zugriffsmodus gültig sein.</param>
		/// <param name="access">Der Zugriffsmodus.</param>
		public SettingsBase(string path, OptionAccess access)
		{
			// DisplayErrorMessages can only be set after construction, so it is still false here.
			// No dialog appears unless a subclass overrides DisplayErrorMessage.
			try
			{
				Open(path, access);						
			}
			catch (Exception ex)
			{
				DisplayErrorMessage(ex);
				throw ex;
			}
		}

		/// <summary>
		/// Gibt Ressourcen, die von der <see cref="SettingsBase"/> genutzt werden, frei.
		/// </summary>
		~SettingsBase()
		{ 
			// Even on the finalizer path, an open document is closed.
			Dispose(false);
		}

		#region IsOpen
		/// <summary>
		/// Ruft ein Wert ab, der gibt an, ob die Einstellungsdatei geöffnet ist.
		/// </summary>
		public bool IsOpen
		{
			// Open state depends only on the document reference. Close sets it to null, which is
			// what allows a later Open.
			get { return Document != null; }
		}
		#endregion

		#region PathSeparators
		/// <summary>
		/// Ruft ein Wert ab, der angibt welche Zeichen bei der Pfadangabe innerhalb der Datei als Seperatoren verwendet werden dürfen.
		/// </summary>
		public virtual char[] PathSeparators
		{
			get { return pathSeparators; }
		}
		#endregion

		#region Acces
		/// <summary>
		/// Ruft ein Wert ab, der angibt welchen Verwendungszweck die Einstellungsdatei dient.
		/// </summary>
		public OptionAccess Access
		{
			get { return access; }
		}
		#endregion

		#region DisplayErrorMessages
		/// <summary>
		/// Ruft ein Wert ab, der angibt ob bei einem Fehler eine Fehlermeldung
		/// angezeigt werden soll. Initialwert <c>false</c>
		/// </summary>
		public bool DisplayErrorMessages
		{
			get { return displayErrorMessages; }
			set { displayErrorMessages = value; }
		}
		#endregion

		/// <summary>
		/// Aktualisiert die Einstellungsdatei, damit die alten Einstellungen auch von älteren Programmversionen verwendet werden können.
		/// </summary>
		public abstract void Update();
		
		#region Geschützt

		#region NodeRootName
		/// <summary>
		/// Ruft ein Wert ab, der angibt wie sich die Haupteinstellungsknote der Datei nennt, soll der Name geändert werden muss auch <see cref="Open"/> überschrieben werden.
		/// Standard Wert ist "ApplicationSettings"
		/// </summary>
		protected virtual string NodeRootName
		{
			// Open also uses this name for the root of a new document. A loaded file with a
			// different root is not rejected, but every lookup in it returns null.
			get { return "ApplicationSettings"; }
		}
		#endregion

		#region NodeCollectionItem
		/// <summary>
		/// Ruft ein Wert ab, der angibt wie sich die Elemente der Einstellungssammlung nennen.
		/// Standard Wert ist "Item".
		/// </summary>
		protected virtual string NodeCollectionItem
		{
			get { return "Item"; }
		}
		#endregion

		#region NodeSettingName
		/// <summary>
		/// Ruft ein Wert ab, der angibt wie sich die Einstellungsknote für sich nennt.
		/// Standard Wert ist "Setting"
		/// </summary>
		protected virtual string NodeSettingName
		{
			// GetNode(path, key) looks only at direct children of the collection element that have
			// this name.
			get { return "Setting"; }
		}
		#endregion

		#region AttrKeyName
		/// <summary>
		/// Ruft ein Wert ab, der angibt wie sich die Schlüssel Attribute der Einstellungen nennt.
		/// Standard Wert ist "key".
		/// </summary>
		protected virtual string AttrKeyName
		{
			get { return "key"; }
		}
		#endregion

		#region AttrValueName
		/// <summary>
		/// Ruft ein Wert ab, der angibt wie sich die Wert Attribute der Einstellungen nennt.
		/// Standard Wert ist "value".
		/// </summary>
		protected virtual string AttrValueName
		{
			get { return "value"; }
		}
		#endregion

		#region FileName
		/// <summary>
		/// Ruft ein Wert ab, der angibt mit welchem Dateinamen und Pfad die Einstellungsdatei bei einem Aufruf von <see cref="Open"/> geöffnet wurde.
		/// </summary>
		protected virtual string FileName
		{
			get { return fileName; }
		}
		#endregion

		#region Document
		/// <summary>
		/// Ruft ein Wert ab, der angibt ob das <see cref="System.Xml.XmlDocument"/> Objekt, der Einstellungsdatei.
		/// </summary>
		protected virtual XmlDocument Document
		{
			get { return doc; }
		}
		#endregion

		#region ValidatePath
		/// <summary>
		/// Überprüft ob der Pfad für den angegebenen Zugriffsmodus gültig ist.
		/// </summary>
		/// <param name="path">Der anzugebende Pfad.</param>
		/// <param name="access">Der angegebene Zugriffsmodus.</param>
		/// <exception cref="InvalidEnumArgumentException">Der Wert von <paramref name="access"/> ist kein gültiger Wert der <see cref="Access"/> Aufzählung.</exception>
		/// <exception cref="FilePathException">Wenn der Zugriffsmodus <see cref="OptionAccess.AllUsers"/> oder <see cref="OptionAccess.LocalUser"/> ist, darf der Pfad keine ungültigen Zeichen enthalten.</exception>
		/// <exception cref="ArgumentException">Wenn der Zugriffs Modus <see cref="OptionAccess.FullPath"/> ist muss der Pfad vollständig sein.</exception>
		protected virtual void ValidatePath(string path, OptionAccess access)
		{
			switch (access)
			{
				case OptionAccess.AllUsers:
				case OptionAccess.LocalUser:
					// The path is later appended to a special folder, so it must be relative. A
					// volume separator such as in "C:\x" is rejected along with invalid path
					// characters.
					if (path.IndexOf(Path.VolumeSeparatorChar) >= 0 || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
						throw new Settings.Exceptions.FilePathException(path, access);
					break;
				case OptionAccess.FullPath:
					// This call is made only for its exceptions. The result is discarded, and an
					// unusable path throws here before any file is touched.
					Path.GetFullPath(path);
					break;
				default:
					throw new InvalidEnumArgumentException("access", Convert.ToInt32(access), Type.GetType("TELVATEC.Settings.OptionAccess"));
			}
		}
		#endregion

		#region ValidateDocument
		/// <summary>
		/// Überprüft ob die Einstellungsdatei geöffnet ist.
		/// </summary>
		/// <exception cref="Exceptions.FileNotOpenException">Die Einstellungsdatei ist nicht geöffnet.</exception>
		protected virtual void ValidateDocument()
		{
			if (!IsOpen)
				throw new Settings.Exceptions.FileNotOpenException();
		}
		#endregion

		#region GetXmlPath
		/// <summary>
		/// Konvertiert den Pfad in ein gültigen Pfad für die Einstellungsdatei.
		/// </summary>
		/// <param name="path">Anzugebender Pfad.</param>
		/// <returns>Ein neuer Pfad der gültig für die Einstellungsdatei ist.</returns>
		/// <exception cref="ArgumentException">Der Pfad ist leer oder null.</exception>
		protected virtual string GetXmlPath(string path)
		{
			StringBuilder result = new StringBuilder();
			// Only the empty string is caught here. A path of only separators or spaces, such as "
			// / / ", passes this test and fails the length check below.
			if (path == String.Empty)
				throw new ArgumentException(Lang.Messages.EmptyXmlPath, "path");

			string[] nodes = path.Split(PathSeparators);
			for (int i = 0; i < nodes.Length; i++)
			{
				// Each segment is trimmed and encoded into a valid XML name, and empty segments
				// from doubled or trailing separators are skipped. Example: " Paths// Last Files "
				// becomes "Paths/Last_x0020_Files".
				nodes[i] = nodes[i].Trim();
				if (nodes[i] != String.Empty)
				{
					if (result.Length > 0)
						result.Append(PathSeparators[0]);
					result.Append(XmlConvert.EncodeName(nodes[i]));
				}
			}

			if (result.Length == 0)
				throw new ArgumentException(Lang.Messages.EmptyXmlPath, "path");

			return result.ToString();
		}
		#endregion

		#region Finde Einstellung
		/// <summary>
		/// Findet die XML Knote mit dem angegebenen Pfad.
		/// </summary>
		/// <param name="path">Der anzugebende Pfad.</param>
		/// <returns>Eine XML Knote oder <c>null</c> wenn die XML Knote nicht gefunden wurde.</returns>
		/// <exception cref="FileNotOpenException">Die Einstellungsdatei ist nicht geffnet.</exception>
		protected virtual XmlNode GetNode(string path)
		{
			XmlNode result = null;
			ValidateDocument();

			path = GetXmlPath(path);
			// This is an absolute expression from the root, e.g. "/ApplicationSettings/Paths".
			// Only the first match is returned.
			string key = "/" + NodeRootName + "/" + path;
			result = Document.SelectSingleNode(key);

			return result;
		}

		/// <summary>
		/// Findet die Einstellungsknote mit dem angegebenen Pfad und Schlüssel.
		/// </summary>
		/// <param name="path">Der anzugebende Pfad zur Sammlung.</param>
		/// <param name="key">Der anzugebende Schlüssel innerhalb der Sammlung.</param>
		/// <returns>Eine XML Knote oder <c>null</c> wenn die XML Knote nicht gefunden wurde.</returns>
		/// <exception cref="FileNotOpenException">Die Einstellungsdatei ist nicht geffnet.</exception>
		/// <exception cref="ArgumentException">Der Schlüssel ist leer.</exception>
		protected virtual XmlNode GetNode(string path, string key)
		{
			ValidateDocument();

			// A null key is not rejected here; it simply matches no entry.
			if (key == String.Empty)
				throw new ArgumentException(Lang.Messages.EmptyXmlKey);

			path = GetXmlPath(path);
			string expression = "/" + NodeRootName + "/" + path + "/" + NodeSettingName;
			
			XmlNodeList nodes = Document.SelectNodes(expression);
			if (nodes == null || nodes.Count == 0)
				return null;

			foreach (XmlNode node in nodes)
			{
				XmlAttribute keyAttr = node.Attributes[AttrKeyName];
				XmlAttribute valueAttr = node.Attributes[AttrValueName];

				// Entries lacking either attribute are skipped, and keys compare case-sensitively.
				// With duplicate keys, the first entry in document order wins.
				if (keyAttr != null && valueAttr != null && keyAttr.Value.Equals(key))
				{
					return node;
				}
			}

			return null;
		}
		#endregion

		#region Display Error Message
		/// <summary>
		/// Zeigt die übergebene Ausnahme an.
		/// </summary>
		/// <param name="ex">Anzuzeigende Ausnahme.</param>
		protected virtual void DisplayErrorMessage(Exception ex)
		{
			// This only shows a dialog. Callers still decide whether to rethrow.
			if (displayErrorMessages)
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);				
		}
		#endregion

		#endregion

		#region Öffentlich

		#region Open
		/// <summary>
		/// Öffnet die Einstellungsdatei mit des angegebenen Zugriffsmodus.
		/// </summary>
		/// <param name="path">Pfad zu der Einstellungsdatei.</param>
		/// <param name="access">Zugriffsmodus auf die Einstellungsdatei.</param>
		/// <exception cref="InvalidEnumArgumentException">Der Wert von <paramref name="access"/> ist kein gültiger Wert der <see cref="Access"/> Aufzählung.</exception>
		/// <exception cref="FilePathException">Der Pfad erbindet entweder einen ungültigen Verzeichnis "About:" oder enthält ungültige Zeichen in ihrem Pfad. (Nur wenn <see cref="Access"/>
		/// auf <see cref="OptionAccess.AllUsers"/> oder <see cref="OptionAccess.LocalUser"/>
		/// festgelegt ist)</exception>
		/// <exception cref="ArgumentException">Der Pfad ist nicht vollständig angegeben (nur wenn <see cref="Access"/> auf <see cref="OptionAccess.FullPath"/> festgelegt ist).</exception>
		/// <exception cref="FileOpenException">Die Einstellungsdatei die geöffnet werden sollte, ist schon geöffnet.</exception>
		public virtual void Open(string path, OptionAccess access)
		{
			// Path and access are checked before the already-open test, so an invalid path reports
			// its own error even when a document is loaded.
			ValidatePath(path, access);
			string filename = GetFileName(path, access);

			if (doc != null)
				throw new Exceptions.FileOpenException(Exceptions.OpenError.AllReadyOpen);
			this.access = access;

			doc = new XmlDocument();
			// Without a resolver, external DTDs and entities referenced by the file are not
			// fetched while loading.
			doc.XmlResolver = null;
			// A missing file is not created on disk. Only an in-memory document with a
			// declaration, header comments and an empty root is built.
			if (File.Exists(filename))
			{				
				doc.Load(filename);
			}
			else
			{		
				XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0", "utf-8", null);
				doc.AppendChild(declaration);
				XmlComment comment = doc.CreateComment("Telvatec Setting");
				doc.AppendChild(comment);
				comment = doc.CreateComment("Copyright 2006 TELVATEC GmbH. Alle Rechte vorbehalten.");
				doc.AppendChild(comment);
				doc.AppendChild(doc.CreateElement(NodeRootName));
			}

			fileName = filename;
		}
		#endregion

		#region Close
		/// <summary>
		/// Schließt die Einstellungsdatei.
		/// </summary>
		/// <exception cref="FileNotOpenException">Die Einstellungsdatei ist nicht geöffnet.</exception>
		public virtual void Close()
		{
			ValidateDocument();
			// Closing discards the in-memory document without writing it. The stored file name is
			// kept.
			doc = null;
		}
		#endregion

		#region Exists
		/// <summary>
		/// Bestimmt ob die Einstellung mit dem angegebenen Pfad und Schlüssel existiert.
		/// </summary>
		/// <param name="path">Anzugebender Pfad zur Sammlung.</param>
		/// <param name="key">Anzugebender Schlüssel innerhalb der Sammlung.</param>
		/// <returns><c>true</c> wenn die die Einstellung existiert, anderenfalls <c>false</c>.</returns>
		/// <exception cref="FileNotOpenException">Die Einstellungsdatei ist nicht geöffnet.</exception>
		/// <exception cref="ArgumentException">Der Schlüssel ist leer.</exception>
		public bool Exists(string path, string key)
		{
			XmlNode node = GetNode(path, key);
			return node != null;
		}

		/// <summary>
		/// Bestimmt ob die Einstellung mit dem angegebenen Pfad existiert.
		/// </summary>
		/// <param name="path">Anzugebender Pfad.</param>		
		/// <returns><c>true</c> wenn die die Einstellung existiert, anderenfalls <c>false</c>.</returns>		
		/// <exception cref="FileNotOpenException">Die Einstellungsdatei ist nicht geöffnet.</exception>
		/// <exception cref="ArgumentException">Der Pfad ist leer oder null.</exception>			
		public bool Exists(string path)
		{
			XmlNode node = GetNode(path);
			return node != null;
		}		
		#endregion		

		#region GetFilename
		/// <summary>
		/// Bestimmt die Datei zu dem angegebenen Pfad und Zugriffsmodus.
		/// </summary>
		/// <param name="path">Pfad.</param>
		/// <param name="access">Zugriffs Modus.</param>
		/// <returns>Ein neuer Pfad, der für den gültigen Zugriffsmodus ist.</returns>
		/// <exception cref="InvalidEnumArgumentException">Der Wert von <paramref name="access"/> ist kein gültiger Wert der <see cref="Access"/> Aufzählung.</exception>
		public static string GetFileName(string path, OptionAccess access)
		{
			switch (access)
			{
				case OptionAccess.AllUsers:
					// This is plain concatenation: "App\s.xml" with LocalUser becomes the roaming
					// application data folder plus "\App\s.xml". Nothing is checked on disk.
					return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + path;
				case OptionAccess.LocalUser:
					return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + path;
				case OptionAccess.FullPath:
					// FullPath returns the string unchanged.
					return path;
				default:
					throw new InvalidEnumArgumentException("access", Convert.ToInt32(access), Type.GetType("TELVATEC.Settings.OptionAccess"));
			}
		}
		#endregion

		#region IDisposable Member
		/// <summary>
		/// Gibt alle von der <see cref="SettingsBase"/> genutzten Resourcen frei.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Gibt alle von der <see cref="SettingsBase"/> genutzten Ressourcen frei.
		/// </summary>
		/// <param name="disposing">Angabe ob, aktuelle Methode von der Methode <see cref="Dispose()"/> aufgerufen wird.</param>
		private void Dispose(bool disposing)
		{
			// Close runs only once and only when a document is open. A second Dispose, or
			// disposing an unopened instance, does nothing.
			if (!disposed && IsOpen)
				Close();

			disposed = true;
		}
		#endregion
		#endregion
	}
}
