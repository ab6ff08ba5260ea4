/*
 * Exercises a settings reader that loads an XML file whose top-level elements are paths holding
 * Setting elements with key and value attributes. One test reads every typed value and checks the
 * defaults returned for missing keys. Another covers existence checks, reloading after the file
 * changes on disk, closing, and the three ways a file name is resolved. The last checks the
 * exceptions and German messages for use before opening, bad paths, empty path or key, a second
 * Open, and values that do not parse. Each test writes its XML to its own temporary file.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using TELVATEC.Settings;
using TELVATEC.Settings.Exceptions;
using Xunit;

namespace Tests
{
    public class SettingsReaderTests
    {
        /// <summary>
        /// The document gives each read method a matching value. ReadBool accepts "true", "CHECKED"
        /// and "unchecked" but rejects "True" under key "bad". Numbers use '.' as decimal
        /// separator, point, size and rectangle values are comma-separated integers, and "list"
        /// keeps its entries in child Item elements.
        /// </summary>
        const string Xml = @"<?xml version=""1.0"" encoding=""utf-8""?>
<ApplicationSettings>
  <Paths>
    <Setting key=""s"" value=""Text"" />
    <Setting key=""i"" value=""42"" />
    <Setting key=""f"" value=""1.5"" />
    <Setting key=""d"" value=""0.25"" />
    <Setting key=""b"" value=""true"" />
    <Setting key=""c"" value=""CHECKED"" />
    <Setting key=""u"" value=""unchecked"" />
    <Setting key=""bad"" value=""True"" />
    <Setting key=""col"" value=""Red"" />
    <Setting key=""pt"" value=""10, 20"" />
    <Setting key=""sz"" value=""640, 480"" />
    <Setting key=""rc"" value=""1, 2, 3, 4"" />
    <Setting key=""list"" value=""""><Item value=""a"" /><Item value=""b"" /></Setting>
  </Paths>
</ApplicationSettings>";

        internal static string WriteFile(string xml)
        {
            // A GUID file name gives every call a separate file in the temp folder, so tests never
            // read each other's data.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(file, xml);
            return file;
        }

        [Fact]
        public void ReadsTypedValuesAndDefaults()
        {
            // The constructor that takes a path opens the file itself, since the reads below run
            // without calling Open.
            using (SettingsReader reader = new SettingsReader(WriteFile(Xml)))
            {
                Assert.Equal("Text", reader.ReadString("Paths", "s", "x"));
                // Each typed read returns its default argument when the key is absent, as with
                // "missing".
                Assert.Equal("x", reader.ReadString("Paths", "missing", "x"));
                Assert.Equal(42, reader.ReadLong("Paths", "i", 0));
                Assert.Equal(7, reader.ReadLong("Paths", "missing", 7));
                Assert.Equal(1.5f, reader.ReadFloat("Paths", "f", 0f));
                Assert.Equal(0.25, reader.ReadDouble("Paths", "d", 0.0));
                Assert.True(reader.ReadBool("Paths", "b", false));
                Assert.True(reader.ReadBool("Paths", "c", false));
                Assert.False(reader.ReadBool("Paths", "u", true));
                Assert.Equal(Color.Red.ToArgb(), reader.ReadColor("Paths", "col", Color.Blue).ToArgb());
                Assert.Equal(new Point(10, 20), reader.ReadPoint("Paths", "pt", Point.Empty));
                Assert.Equal(new Size(640, 480), reader.ReadSize("Paths", "sz", Size.Empty));
                Assert.Equal(new Rectangle(1, 2, 3, 4), reader.ReadRectangle("Paths", "rc", Rectangle.Empty));
                Assert.Equal(new[] { "a", "b" }, reader.ReadStringArray("Paths", "list", null));
                // A key with a plain value and no Item children yields an empty array rather than
                // the default, while a missing key yields the default.
                Assert.Empty(reader.ReadStringArray("Paths", "s", new[] { "default" }));
                Assert.Equal(new[] { "default" }, reader.ReadStringArray("Paths", "missing", new[] { "default" }));
                ArrayList values = new ArrayList();
                // Read appends Item values to the given list and adds nothing for a missing key,
                // so the list ends with just "a" and "b".
                reader.Read("Paths", "list", values);
                reader.Read("Paths", "missing", values);
                Assert.Equal(new object[] { "a", "b" }, values.ToArray());
            }
        }

        [Fact]
        public void ExistsUpdateCloseAndOpenModes()
        {
            string file = WriteFile(Xml);
            SettingsReader reader = new SettingsReader();
            // FullPath takes the name as a complete path, unlike AllUsers and LocalUser below.
            reader.Open(file, OptionAccess.FullPath);
            Assert.True(reader.IsOpen);
            // Paths match with surrounding slashes and spaces trimmed, but keys match
            // case-sensitively, so "S" is not found.
            Assert.True(reader.KeyExists("/Paths/", "s"));
            Assert.False(reader.KeyExists("Paths", "S"));
            Assert.True(reader.PathExists(" Paths "));
            Assert.False(reader.PathExists("Other"));

            // The reader keeps the document it loaded, so the changed text shows only after Update
            // reloads the file.
            File.WriteAllText(file, Xml.Replace("\"Text\"", "\"Neu\""));
            Assert.Equal("Text", reader.ReadString("Paths", "s", ""));
            reader.Update();
            Assert.Equal("Neu", reader.ReadString("Paths", "s", ""));

            reader.Close();
            Assert.False(reader.IsOpen);

            // A missing file opens as an empty document.
            reader.Open(file + ".none", OptionAccess.FullPath);
            Assert.False(reader.PathExists("Paths"));
            reader.Close();

            string name = Guid.NewGuid() + ".xml";
            foreach (var mode in new[] { new { Access = OptionAccess.AllUsers, Folder = Environment.SpecialFolder.CommonApplicationData },
                                         new { Access = OptionAccess.LocalUser, Folder = Environment.SpecialFolder.ApplicationData } })
            {
                // AllUsers resolves the bare name into the common application data folder and
                // LocalUser into the user's application data folder, joined with a backslash.
                string folderFile = Environment.GetFolderPath(mode.Folder) + @"\" + name;
                Assert.Equal(folderFile, SettingsBase.GetFileName(name, mode.Access));
                Directory.CreateDirectory(Environment.GetFolderPath(mode.Folder));
                File.WriteAllText(folderFile, Xml);
                try
                {
                    reader.Open(name, mode.Access);
                    Assert.Equal(mode.Access, reader.Access);
                    Assert.Equal(42, reader.ReadLong("Paths", "i", 0));
                    reader.Close();
                }
                finally
                {
                    // The finally block removes the file from the shared folder even when an
                    // assertion fails.
                    File.Delete(folderFile);
                }
            }
        }

        [Fact]
        public void ErrorsOfLookupsOpenAndValues()
        {
            SettingsReader reader = new SettingsReader();
            // Reads, path checks, Close and Update all throw FileNotOpenException before any Open.
            Assert.Throws<FileNotOpenException>(() => reader.ReadString("Paths", "s", ""));
            Assert.Throws<FileNotOpenException>(() => reader.PathExists("Paths"));
            Assert.Throws<FileNotOpenException>(() => reader.Close());
            Assert.Throws<FileNotOpenException>(() => reader.Update());

            // ':' on Windows; Mono on Linux reports '/' as the volume separator.
            Assert.Throws<FilePathException>(() => reader.Open("C" + Path.VolumeSeparatorChar + "x.xml", OptionAccess.AllUsers));

            reader.Open(WriteFile(Xml), OptionAccess.FullPath);
            // A second Open while a file is open fails with error AllReadyOpen instead of
            // switching files.
            FileOpenException open = Assert.Throws<FileOpenException>(() => reader.Open(WriteFile(Xml), OptionAccess.FullPath));
            Assert.Equal(OpenError.AllReadyOpen, open.Error);

            ArgumentException path = Assert.Throws<ArgumentException>(() => reader.ReadString("", "s", ""));
            Assert.StartsWith("Der Pfad darf nicht leer sein.", path.Message);
            // " / / " counts as an empty path because the surrounding slashes and spaces are
            // trimmed away.
            Assert.Throws<ArgumentException>(() => reader.PathExists(" / / "));
            ArgumentException key = Assert.Throws<ArgumentException>(() => reader.KeyExists("Paths", ""));
            Assert.Equal("Der Schlüssel darf nicht leer sein.", key.Message);

            // Values that do not parse throw FormatException instead of falling back to the
            // default, as "True" for a bool and "Text" for a long.
            Assert.Throws<FormatException>(() => reader.ReadBool("Paths", "bad", false));
            Assert.Throws<FormatException>(() => reader.ReadLong("Paths", "s", 0));
            // A null target list is refused with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => reader.Read("Paths", "list", (IList)null));
        }
    }
}
