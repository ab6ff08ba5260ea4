using System;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Collections;
using System.Xml.Schema;
using System.Runtime.InteropServices;

namespace TELVATEC.Settings
{
    /// <summary>
    /// SettingsReader provides a reader for settings file.
    /// This component stores various information of application in XML.
    /// Since you need not write a file reader and writer by yourself,
    /// you can implement this easily.
    /// If you want to access a XML file more universally,
    /// you may use XmlDocument class which is defined in .NET Framework.
    /// </summary>
    [ComVisible(false)]
    public class SettingsReader : SettingsBase
    {

        /// <summary>
        /// SettingsReader creates a reader with the default settings of the base class.
        /// </summary>
        public SettingsReader() : base()
        {

        }

        /// <summary>
        /// SettingsReader reads a settings file at the designated path.
        /// In this constructor, you can specify a way to interpret a filepath.
        /// </summary>
        /// <param name="path">Path is a string which identifies a file to read.</param>
        /// <param name="access">
        /// This value determins how to interpret a 'fileName'.
        /// 'FullPath' is to interpret a 'fileName' as an absolute filepath.
        /// 'Compatible' is to interpret a 'fileName as an compatible with this component.
        /// Ex: ASSEMBLIYNAME\\fileName
        /// If this parameter is not necessary, please use another contractor.
        /// </param>
        public SettingsReader(string path, OptionAccess access) : base(path, access)
        {

        }

        /// <summary>
        /// SettingsReader reads a settings file at the designated path.
        /// In this constructor, file path is interpreted by absolute filepath.
        /// </summary>
        /// <param name="path">Path is a string which identifies a file to read.</param>
        public SettingsReader(string path) : base(path, OptionAccess.FullPath)
        {

        }

        public override void Update()
        {
            // ValidateDocument runs before the load. If it throws, Load is never reached and
            // Document keeps its previous content.
            ValidateDocument();

            // The file is re-read from FileName on every call, so later Read calls see the file's
            // content as of this moment.
            Document.Load(FileName);
        }

        /// <summary>
        /// Read method is to read a string from a specified key (under the current path).
        /// Path should starts with '/'.
        /// If you call this methods on the condition that the specified key doesn't exist
        /// and that the default value is empty, this method returns default value which equals empty.
        /// So you can check writing 'result == String.Empty', etc.
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public string Read(string path, string key, string defaultValue)
        {
            string value = defaultValue;
            // A null result means the key is missing; only then is defaultValue used, so a null
            // default comes back as null. When the key exists, its node must carry the
            // AttrValueName attribute. Without it the attribute indexer yields null and reading
            // Value throws.
            XmlNode node = GetNode(path, key);
            if (node == null)  // If a specified key doesn't exist
            {
                return defaultValue;
            }

            // If a specified key exists
            value = node.Attributes[AttrValueName].Value;

            return value;
        }

        /// <summary>
        /// Read method is to read a value from a specified key (under the current path)
        /// and convert it to int.
        /// If the key doesn't exist, this method returns defaultValue.
        /// Path should starts with '/'.
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public int Read(string path, string key, int defaultValue)
        {
            // The default goes through XmlConvert text and back, so the stored value must use the
            // same culture-invariant XML format. For example, the default 5 becomes "5" and then 5
            // again. A stored "1,000" throws FormatException, and "3000000000" throws
            // OverflowException because it is outside the int range.
            string value = Read(path, key, XmlConvert.ToString(defaultValue));
            return XmlConvert.ToInt32(value);
        }


        /// <summary>
        /// Read method is to read a value from a specified key (under the current path)
        /// and convert it to float.
        /// If the key doesn't exist, this method returns defaultValue.
        /// Path should starts with '/'.
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public float Read(string path, string key, float defaultValue)
        {
            // XmlConvert writes a float with round-trip precision and writes infinities as "INF"
            // and "-INF", so any default, including infinities and NaN, survives the trip. Stored
            // text must use "." as the decimal point whatever the current culture.
            string value = Read(path, key, XmlConvert.ToString(defaultValue));
            return XmlConvert.ToSingle(value);
        }

        /// <summary>
        /// Read method is to read a value from a specified key (under the current path)
        /// and convert it to double.
        /// If the key doesn't exist, this method returns defaultValue.
        /// Path should starts with '/'.
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public double Read(string path, string key, double defaultValue)
        {
            // Same rule as float: the default survives exactly, and stored text must be invariant,
            // for example "0.25", not "0,25".
            string value = Read(path, key, XmlConvert.ToString(defaultValue));
            return XmlConvert.ToDouble(value);
        }

        /// <summary>
        /// Read method is to read a value from a specified key (under the current path)
        /// and convert it to Color.
        /// If the key doesn't exist, this method returns defaultValue.
        /// Path should starts with '/'.
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public Color Read(string path, string key, Color defaultValue)
        {
            // ToHtml keeps a named colour as its name, so Color.Red becomes "Red". Any other
            // colour becomes "#RRGGBB" and its alpha is dropped. A translucent default therefore
            // comes back opaque when the key is missing. Stored values must be in a form FromHtml
            // accepts, such as a colour name or "#RRGGBB".
            string value = Read(path, key, ColorTranslator.ToHtml(defaultValue));
            return ColorTranslator.FromHtml(value);
        }

        /// <summary>
        /// Read method is to read a value from a specified key (under the current path)
        /// and convert it to Point.
        /// If the key doesn't exist, this method returns defaultValue.
        /// Path should starts with '/'.
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public Point Read(string path, string key, Point defaultValue)
        {
            string value;

            // PointConverter formats and parses with the current culture's list separator, so
            // Point(10, 20) becomes "10, 20" under en-US. A value written under a culture with a
            // different separator may not parse under another. The parse expects exactly two
            // numbers and throws ArgumentException otherwise.
            PointConverter converter = new PointConverter();
            value = Read(path, key, converter.ConvertToString(defaultValue));

            return (Point)converter.ConvertFromString(value);
        }

        /// <summary>
        /// Read method is to read a value from a specified key (under the current path)
        /// and convert it to Size.
        /// If the key doesn't exist, this method returns defaultValue.
        /// Path should starts with '/'.
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public Size Read(string path, string key, Size defaultValue)
        {
            string value;

            // Same culture rule as Point: Size(640, 480) round-trips as "640, 480".
            SizeConverter converter = new SizeConverter();
            value = Read(path, key, converter.ConvertToString(defaultValue));

            return (Size)converter.ConvertFromString(value);
        }

        /// <summary>
        /// Read method is to read a value from a specified key (under the current path)
        /// and convert it to Rectangle.
        /// If the key doesn't exist, this method returns defaultValue.
        /// Path should starts with '/'.
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public Rectangle Read(string path, string key, Rectangle defaultValue)
        {
            string value;

            // Rectangle text is "x, y, width, height" in the current culture, for example "0, 0,
            // 640, 480". Exactly four numbers are required.
            RectangleConverter converter = new RectangleConverter();
            value = Read(path, key, converter.ConvertToString(defaultValue));

            return (Rectangle)converter.ConvertFromString(value);
        }

        /// <summary>
        /// Read method is to read a value from a specified key (under the current path)
        /// and convert it to an array of string.
        /// If the key doesn't exist, this method returns defaultValues.
        /// Path should starts with '/'.
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValues">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public string[] Read(string path, string key, string[] defaultValues)
        {
            XmlNode node;
            XmlNodeList nodes;
            // This empty array is returned only when SelectNodes gives null. A key without items
            // normally gives a zero-length array from the loop below.
            string[] array = new string[0];

            node = GetNode(path, key);

            if (node == null)  // If a specified key doesn't exist
            {
                return defaultValues;
            }

            // If a specified key exists
            nodes = node.SelectNodes(NodeCollectionItem);

            // SelectNodes returns an empty list when nothing matches, so a key with no item
            // children gives a zero-length array, not defaultValues. defaultValues is returned
            // only when the key node itself is missing. Items keep their document order.
            if (nodes == null)
            {
                // If a specified key exists and its value is empty
                return array;
            }
            else
            {
                //If a specified key exists and its value exists
                array = new string[nodes.Count];// allocate array memory
                for (int i = 0; i < nodes.Count; i++)
                {
                    XmlNode n = nodes[i];
                    array[i] = n.Attributes[AttrValueName].Value;
                }

                return array;
            }

        }

        /// <summary>
        /// Read method is to read a value from a specified key (under the current path)
        /// and add its items to a list of string.
        /// If the key doesn't exist, the list is left unchanged.
        /// Path should starts with '/'.
        /// </summary>
        /// <param name="path">Argument 'path' is to show the path you want to read</param>
        /// <param name="key">Argument 'key' is to show the key you want to read</param>
        /// <param name="values">Argument 'value' is an output value.
        /// That's array list which is you want to receive.</param>
        public void Read(string path, string key, IList values)
        {
            // The null check comes before the lookup, so a null list throws even when the key does
            // not exist.
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            XmlNode node = GetNode(path, key);

            if (node == null)  // If a specified key doesn't exist
            {
                return;
            }

            // If a specified key exists
            XmlNodeList nodes = node.SelectNodes(NodeCollectionItem);
            if (nodes == null)
            {
                return;
            }
            else
            {
                // Items are appended; the list is never cleared. Calling this twice with the same
                // list adds every item twice. Each item needs the AttrValueName attribute, as in
                // the string Read.
                foreach (XmlNode n in nodes)
                {
                    values.Add(n.Attributes[AttrValueName].Value);
                }
            }

        }

        /// <summary>
        /// Read method is to read a value from a specified key (under the current path)
        /// and convert it to bool.
        /// If the key doesn't exist, this method returns defaultValue.
        /// Path should starts with '/'.
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public bool Read(string path, string key, bool defaultValue)
        {
            string value = Read(path, key, XmlConvert.ToString(defaultValue));
            // Besides the XmlConvert forms, the words CHECKED and UNCHECKED are accepted in any
            // letter case. Everything else goes to XmlConvert.ToBoolean, which accepts only
            // "true", "false", "1" and "0" with surrounding whitespace trimmed. It is
            // case-sensitive, so "True", as written by bool.ToString(), throws FormatException. A
            // missing key gives "true" or "false" from XmlConvert.ToString, which always parses
            // back.
            if (value.ToUpper().CompareTo("CHECKED") == 0)
            {
                return true;
            }
            else if (value.ToUpper().CompareTo("UNCHECKED") == 0)
            {
                return false;
            }
            return XmlConvert.ToBoolean(value);
        }


        /// <summary>
        /// ReadString() method is to call Read method and
        /// return the result of 'Read' method (which is a string value).
        /// This method provides an interface which uses a string (Delphi, Pascal, VB style).
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public string ReadString(string path, string key, string defaultValue)
        {
            string value = defaultValue;
            // On any failure the message is shown first and the exception is then thrown again.
            // The caller still has to handle it, and the value is returned only on success. The
            // same pattern is used by every Read... wrapper below and by KeyExists and PathExists.
            try
            {
                value = Read(path, key, defaultValue);
            }
            catch (Exception ex)
            {
                DisplayErrorMessage(ex);
                throw ex;
            }

            return value;
        }

        /// <summary>
        /// ReadLong() method is to call Read method and
        /// return the result of 'Read' method (which is a int value).
        /// This method provides an interface which uses a integer (Delphi, Pascal, VB style).
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public int ReadLong(string path, string key, int defaultValue)
        {
            int value = defaultValue;
            // Conversion errors from the int Read, such as FormatException or OverflowException,
            // reach the user here before being thrown again.
            try
            {
                value = Read(path, key, defaultValue);
            }
            catch (Exception ex)
            {
                DisplayErrorMessage(ex);
                throw ex;
            }

            return value;
        }

        /// <summary>
        /// ReadFloat() method is to call Read method and
        /// return the result of 'Read' method (which is a float value).
        /// This method provides an interface which uses a float (Delphi, Pascal, VB style).
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public float ReadFloat(string path, string key, float defaultValue)
        {
            float value = defaultValue;
            // A stored value that is not invariant float text fails here and is reported before
            // being thrown again.
            try
            {
                value = Read(path, key, defaultValue);
            }
            catch (Exception ex)
            {
                DisplayErrorMessage(ex);
                throw ex;
            }

            return value;
        }

        /// <summary>
        /// ReadDouble() method is to call Read method and
        /// return the result of 'Read' method (which is a double value).
        /// This method provides an interface which uses a double (Delphi, Pascal, VB style).
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public double ReadDouble(string path, string key, double defaultValue)
        {
            double value = defaultValue;
            // Same as ReadFloat; an out-of-range or culture-formatted number is reported and
            // thrown again.
            try
            {
                value = Read(path, key, defaultValue);
            }
            catch (Exception ex)
            {
                DisplayErrorMessage(ex);
                throw ex;
            }

            return value;
        }

        /// <summary>
        /// ReadColor method is to call Read method and
        /// return the result of 'Read' method (which is a Color value).
        /// This method provides an interface which uses a Color (Delphi, Pascal, VB style).
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public Color ReadColor(string path, string key, Color defaultValue)
        {
            Color value = defaultValue;
            // An unrecognised colour string from FromHtml is reported here and thrown again.
            try
            {
                value = Read(path, key, defaultValue);
            }
            catch (Exception ex)
            {
                DisplayErrorMessage(ex);
                throw ex;
            }

            return value;
        }

        /// <summary>
        /// ReadPoint method is to call Read method and
        /// return the result of 'Read' method (which is a Point value).
        /// This method provides an interface which uses a Point (Delphi, Pascal, VB style).
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public Point ReadPoint(string path, string key, Point defaultValue)
        {
            Point value = defaultValue;

            // Culture-dependent Point text that fails to parse is reported here and thrown again.
            try
            {
                value = Read(path, key, defaultValue);
            }
            catch (Exception ex)
            {
                DisplayErrorMessage(ex);
                throw ex;
            }

            return value;
        }

        /// <summary>
        /// ReadSize method is to call Read method and
        /// return the result of 'Read' method (which is a Size value).
        /// This method provides an interface which uses a Size (Delphi, Pascal, VB style).
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public Size ReadSize(string path, string key, Size defaultValue)
        {
            Size value = defaultValue;
            // Failures from SizeConverter surface here before being thrown again.
            try
            {
                value = Read(path, key, defaultValue);
            }
            catch (Exception ex)
            {
                DisplayErrorMessage(ex);
                throw ex;
            }

            return value;
        }

        /// <summary>
        /// ReadRectangle method is to call Read method and
        /// return the result of 'Read' method (which is a Rectangle value).
        /// This method provides an interface which uses a Rectangle (Delphi, Pascal, VB style).
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public Rectangle ReadRectangle(string path, string key, Rectangle defaultValue)
        {
            Rectangle value = defaultValue;
            // A Rectangle string without exactly four numbers fails in the converter and is
            // reported here.
            try
            {
                value = Read(path, key, defaultValue);
            }
            catch (Exception ex)
            {
                DisplayErrorMessage(ex);
                throw ex;
            }

            return value;
        }

        /// <summary>
        /// ReadStringArray method is to call Read method and
        /// return the result of 'Read' method (which is a string[] value).
        /// This method provides an interface which uses a string[] (Delphi, Pascal, VB style).
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValues">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public string[] ReadStringArray(string path, string key, string[] defaultValues)
        {
            string[] value = defaultValues;
            // An existing key with no items yields an empty array, not defaultValues. Only a
            // missing key returns defaultValues.
            try
            {
                value = Read(path, key, defaultValues);
            }
            catch (Exception ex)
            {
                DisplayErrorMessage(ex);
                throw ex;
            }

            return value;
        }

        /// <summary>
        /// ReadBool() method is to call Read method and
        /// return the result of 'Read' method (which is a bool value).
        /// This method provides an interface which uses a bool (Delphi, Pascal, VB style).
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <param name="defaultValue">This value is returned when the specified key doesn't exist.</param>
        /// <returns>This method returns a value which you want to read.</returns>
        public bool ReadBool(string path, string key, bool defaultValue)
        {
            bool value = defaultValue;
            // Values such as "True" or "yes" throw in the bool Read and are reported here before
            // being thrown again.
            try
            {
                value = Read(path, key, defaultValue);
            }
            catch (Exception ex)
            {
                DisplayErrorMessage(ex);
                throw ex;
            }

            return value;
        }

        /// <summary>
        /// KeyExists method is to call Exists method and
        /// return the result of 'Exists(path, key)' method (which is a bool value).
        /// This method provides an interface which uses a bool (Delphi, Pascal, VB style).
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <param name="key">A key you want to read</param>
        /// <returns>
        /// This value a value which you want to receive.
        /// If a specified key node is exists, the return value is true,
        /// otherwise false.
        /// </returns>
        public bool KeyExists(string path, string key)
        {
            bool value = false;
            try
            {
                // Exists(path, key) belongs to the base class. Any exception it throws is shown to
                // the user and then thrown again, so false always means the key is absent, never
                // that the lookup failed.
                value = Exists(path, key);
            }
            catch (Exception ex)
            {
                DisplayErrorMessage(ex);
                throw ex;
            }

            return value;
        }


        /// <summary>
        /// PathExists method is to call Exists method and
        /// return the result of 'Exists(path)' method (which is a bool value).
        /// This method provides an interface which uses a bool (Delphi, Pascal, VB style).
        /// </summary>
        /// <param name="path">A path you want to read</param>
        /// <returns>
        /// This value is that which you want to receive.
        /// If a specified path is exists, the return value is true,
        /// otherwise false.
        /// </returns>
        public bool PathExists(string path)
        {
            bool value = false;
            try
            {
                // Exists(path) belongs to the base class. Its failures are shown and thrown again
                // rather than turned into false.
                value = Exists(path);
            }
            catch (Exception ex)
            {
                DisplayErrorMessage(ex);
                throw ex;
            }

            return value;
        }

    }
}
