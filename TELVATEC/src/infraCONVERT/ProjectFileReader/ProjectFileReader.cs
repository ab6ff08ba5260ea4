/*
 * Reads a binary .icp project file into memory and lets callers look up its features by text,
 * stamp caption, index and position. Open checks the file, clears earlier state through Close,
 * then reads the header fields in file order, with each optional field gated by the stored file
 * version, and builds one QSFeature per stored record. QSHeader, QSDrawingFrameData and QSFeature
 * each consume their own part of the same BinaryReader, so the order of reads must match the file
 * layout. SearchFeatures and SearchFeaturesWithNoCADEntities fill the shared searchResults list,
 * which GetResultFeatureByIndex reads back, while SearchFeature and GetFeature return a single
 * nearest match without touching that list.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Text;

namespace TELVATEC.infraCONVERT.ProjectFileReader
{
    /***********************************************************************************************
     * 
     * Dieses Projekt wird von der IP benötigt das Bezeichnungsprojekt zu öffnen und den Inhalt der 
     * Projektdatei auszulesen.
     * 
     * ACHTUNG: Das Projekt verwendet und benötigt das Setting-Projekt von Projekt_Settings/TELVATEC.Settings
     * 
     *          Das Setting-Projekt muss daher vorab übersetzt werden.
     /**********************************************************************************************/
	[Guid("AAE943DF-2F8B-4dc1-8A0C-2D5C0F117B8E")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
	public class ProjectFileReader : IProjectFileReader 
	{
		#region internal vars
		/// <summary>
		/// Version number read first from the file; it decides which later fields are present, and
		/// Close resets it to 0.
		/// </summary>
		private int						    fileVersion;
        private string                      fileHash;
        /// <summary>
        /// Last feature ID from the file; for versions below 2, where it is not stored, Open sets
        /// it to the number of features read.
        /// </summary>
        private int                         lastUsedFeatureId;
        private double                      lastUsedStampIndex;
        private int                         featureCount;
        private string                      fileName;
        private string                      fileNameDrawing;
        /// <summary>
        /// Features in the order they appear in the file; GetFeatureByIndex indexes this list
        /// directly.
        /// </summary>
        private List<IQSFeature>            features;
        /// <summary>
        /// Results of the last SearchFeatures or SearchFeaturesWithNoCADEntities call; each of
        /// those calls and Close clear it first, so results never pile up across searches.
        /// </summary>
        private List<IQSFeature>            searchResults;
        private IQSHeader                   header = null;
        private IQSDrawingFrameData         drawingFrameData = null;
        private string                      graphicFileName;
        private bool                        demoFlag;
		#endregion

		[ComRegisterFunction()]
		public static void RegisterFunction(Type t)
		{
			try
			{
				// Adds the Programmable subkey under the class's CLSID in HKEY_CLASSES_ROOT when
				// the assembly is registered for COM; any exception is swallowed so registration
				// itself goes on.
				Registry.ClassesRoot.CreateSubKey("CLSID\\{" + t.GUID.ToString().ToUpper() + "}" + "\\Programmable");
			}
			catch(Exception)
			{
			}
		}
		[ComUnregisterFunction()]
		public static void UnregisterFunction(Type t)
		{
			try
			{
				// Removes that subkey on unregistration; a missing key or any other error is
				// ignored.
				Registry.ClassesRoot.DeleteSubKey("CLSID\\{" + t.GUID.ToString().ToUpper() + "}" + "\\Programmable");
			}
			catch(Exception)
			{
			}
		}


        #region Construction
		/// <summary>
		/// Starts with no file: zero counts, empty names, empty lists and null header and frame
		/// data, the same state Close leaves.
		/// </summary>
		public ProjectFileReader()
		{
            fileVersion = 0;
            lastUsedFeatureId = 0;
            lastUsedStampIndex = 0;
            featureCount = 0;
            fileName = "";
            fileNameDrawing = "";
            graphicFileName = "";
            demoFlag = false;

            features = new List<IQSFeature>();
            features.Clear();
            searchResults = new List<IQSFeature>();
            searchResults.Clear();
		}
        #endregion

        #region properties
        public IQSHeader Header
        {
            get { return header; }
        }

        public IQSDrawingFrameData DrawingFrameData
        {
            get { return drawingFrameData; }
        }

        public int FileVersion
        {
            get { return fileVersion; }
        }

        public string FileName
        {
            get { return fileName; }
        }

        public string DrawingFileName
        {
            get { return fileNameDrawing; }
        }

        /// <summary>
        /// True only while at least one feature was read, so a file that holds zero features counts
        /// as not open.
        /// </summary>
        public bool IsOpen
        {
            get { return featureCount > 0; }
        }

        public int FeatureCount
        {
            get { return featureCount; }
        }

        public int LastUsedID
        {
            get { return lastUsedFeatureId; }
        }

        public double LastUsedStampIndex
        {
            get { return lastUsedStampIndex; }
        }
        public string GraphicFileName
        {
            get { return graphicFileName; }
        }
        public bool DemoFlag
        {
            get { return demoFlag; }
        }
        #endregion

        public void Open(string fileName)
        {
            // Only an existing file with the extension .icp in any letter case is accepted; both
            // checks run before Close, so a rejected name leaves the currently loaded file in
            // place.
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException();
            }

            FileInfo fileInfo = new FileInfo(fileName);
            if (fileInfo.Extension.ToLower() != ".icp")
            {
                throw new InvalidDataException();
            }

            // close actual
            Close();


            // FileShare.Read lets other readers open the file at the same time but refuses writers
            // while it is being read.
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);	// share read is important!!!
            BinaryReader reader = new BinaryReader(fileStream);


            try
            {
                // Fields must be read in exactly this order, since each gated block exists only in
                // files of at least the given version; a version 7 file, for example, holds
                // drawing name, hash, header, frame data and last used ID, but no demo flag,
                // discarded double, graphic file name or stamp index.
                fileVersion = (int)reader.ReadUInt32();
                fileNameDrawing = ReadString(reader);


                if (fileVersion >= 10)
                {
                    demoFlag = reader.ReadBoolean();
                }
                if (fileVersion >= 7)
                {
                    fileHash = ReadString(reader);
                }


                if (fileVersion >= 9)
                {

                    // The double is read only to move the reader past it; leaving out this read
                    // would shift every later field.
                    reader.ReadDouble(); // Versionsnummer, wurde in End Version 4.1.x.y aufgegeben!
                }

                if (fileVersion >= 5)
                {
                    // QSHeader reads its own fields from the same reader, so the position after it
                    // is where the frame data starts.
                    header = new QSHeader(reader, fileVersion);
                }

                if (fileVersion >= 6)
                {
                    drawingFrameData = new QSDrawingFrameData(reader, fileVersion);
                }


                if (fileVersion >= 10)
                {

                    graphicFileName = ReadString(reader);
                }

                if (fileVersion >= 2)
                {
                    lastUsedFeatureId = (int)reader.ReadUInt32();
                }


                if (fileVersion >= 8)
                {
                    lastUsedStampIndex = reader.ReadDouble();
                }

                // Count of feature records that follow; each QSFeature constructor reads one
                // record.
                featureCount = (int)reader.ReadUInt32();

                int tmpId = 0;
                for (int i = 0; i < featureCount; i++)
                {
                    // Files below version 2 store no IDs, so the counter tracks how many features
                    // were read; with three features lastUsedFeatureId ends as 3.
                    if (fileVersion < 2)
                    {
                        tmpId++;
                    }
                    QSFeature feature = new QSFeature(reader, fileVersion);
                    features.Add(feature);
                    if (fileVersion < 2)
                    {
                        lastUsedFeatureId = tmpId;
                    }
                }
                // The name is stored only after every feature was read, so FileName stays empty if
                // reading fails.
                this.fileName = fileName;
            }
            catch
            {
                // A file that ends early or cannot be parsed leaves nothing of itself behind.
                Close();
                // Rethrows the original exception with its stack trace after the state is cleared.
                throw;
            }
            finally
            {
                // Runs on success and failure alike, so the file handle is released even when
                // parsing throws.
                reader.Close();
                fileStream.Dispose();
            }
        }

        /// <summary>
        /// Clears the features, the search results and all values read from the file, so nothing of
        /// it is reported for the next file.
        /// </summary>
        public void Close()
        {
            features.Clear();
            featureCount = 0;
            searchResults.Clear();
            fileVersion = 0;
            fileHash = null;
            lastUsedFeatureId = 0;
            lastUsedStampIndex = 0;
            fileName = "";
            fileNameDrawing = "";
            header = null;
            drawingFrameData = null;
            graphicFileName = "";
            demoFlag = false;
        }

        /// <summary>
        /// Returns the feature nearest to position whose Text.value equals dimValue after both are
        /// trimmed and commas turned into dots, so "12,5 " matches "12.5"; null if none qualifies.
        /// Unlike SearchFeatures it leaves searchResults alone.
        /// </summary>
        public IQSFeature SearchFeature(string dimValue, FeatureClass featureClass, Point3D position, Point3D maxOffset, double maxRadius)
        {
            // find feature with that dimvalue
            IQSFeature foundFeature = null;

            List<IQSFeature> tempFeatures = new List<IQSFeature>();

            string txt = dimValue;
            txt = txt.TrimStart();
            txt = txt.TrimEnd();
            txt = txt.Replace(",", ".");
            string orgTxt;
            foreach (IQSFeature feature in features)
            {
                orgTxt = feature.Text.value;
                orgTxt = orgTxt.TrimStart();
                orgTxt = orgTxt.TrimEnd();
                orgTxt = orgTxt.Replace(",", ".");
                // CompareTo compares by the current culture, so equality here follows culture
                // rules rather than a plain ordinal match.
                if (orgTxt.CompareTo(txt) == 0)
                {
                    tempFeatures.Add(feature);
                }
            }

            double minDist = -1.0;

            double dX = -1.0;
            double dY = -1.0;
            double dist = -1.0;
            // max. verschiebung in x und y
            if (maxOffset.x < 0.0)
                maxOffset.x = 0.01;
            // As for x above, a negative y offset becomes 0.01; Point3D is a struct (ReadPoint3D
            // fills one without new), so this changes only the copy passed to this call.
            if (maxOffset.y < 0.0)
                maxOffset.y = 0.01;
            foreach (IQSFeature feature in tempFeatures)
            {
                dX = Math.Abs(position.x - feature.TextPosition.x);
                dY = Math.Abs(position.y - feature.TextPosition.y);
                dist = Math.Sqrt(dX * dX + dY * dY);
                // A negative maxRadius switches to a box test where dX and dY must both be
                // strictly below the offsets; otherwise the straight distance must be strictly
                // below maxRadius. Example: position (10,10), candidates at (10.3,10.4) with
                // distance 0.5 and (10,10.2) with distance 0.2, maxRadius 1: both pass and the
                // second wins as nearer.
                if (maxRadius < 0.0)
                {
                    if (dX < maxOffset.x && dY < maxOffset.y)
                    {
                        // radius nicht angegeben -> dx, dy
                        if (minDist < 0)
                        {
                            // erst
                            minDist = dist;
                            foundFeature = feature;
                        }
                        else if (dist < minDist)
                        {
                            // Only a strictly smaller distance replaces the match, so among
                            // equally near features the first in file order is kept.
                            minDist = dist;
                            foundFeature = feature;
                        }
                    }
                }
                else if (dist < maxRadius)
                {
                    // im radius
                    if (minDist < 0)
                    {
                        // erst
                        minDist = dist;
                        foundFeature = feature;
                    }
                    else if (dist < minDist)
                    {
                        minDist = dist;
                        foundFeature = feature;
                    }
                }

            }

            return foundFeature;
        }

        /// <summary>
        /// Fills searchResults with every feature that has no CAD elements and returns their count;
        /// read them back through GetResultFeatureByIndex.
        /// </summary>
        public int SearchFeaturesWithNoCADEntities()
        {
            // Clear latest search results
            searchResults.Clear();

            // find other features
            foreach (IQSFeature feature in features)
            {
                if (!feature.HasCadElements)
                {
                    searchResults.Add(feature);
                }
            }
            return searchResults.Count;
        }

        public int SearchFeatures(string originalText, Point3D position, Point3D maxOffset, double maxRadius)
        {


            // The search text is trimmed and runs of spaces are collapsed to one, so splitting on
            // single spaces yields no empty words; the feature texts get no such cleanup, only the
            // comma replacement.
            originalText = originalText.Trim();
         

            while(originalText.Contains("  "))
            {
                originalText = originalText.Replace("  ", " ");
            }
           

            // Clear latest search results
            searchResults.Clear();

            // find other features
            List<IQSFeature> tempFeatures = new List<IQSFeature>();

            string txt = originalText;
            txt = txt.Replace(",", ".");

            // Sortieren der searchwords zwecks Vergleich
            string[] searchWords = txt.Split(new char[] { ' ' });        
            // Both word arrays are sorted, so a word-by-word pass over arrays of equal length
            // finds texts with the same words in any order: "M8 x 1,25" matches a stored "1,25 x
            // M8", while "M8 x" does not, since the word counts differ.
            Array.Sort(searchWords);

            string orgTxt;            
            string[] orgTxtWords;
            foreach (IQSFeature feature in features)
            {                
                orgTxt = feature.TextOriginal;
                orgTxt = orgTxt.Replace(",", ".");
                // An exact match of the whole text is accepted first, without splitting.
                if (orgTxt.CompareTo(txt) == 0)
                {                    
                    tempFeatures.Add(feature);
                }
                else
                {
                    // Sortieren der Features.Oberflächentext zwecks Vergleich
                    orgTxtWords = orgTxt.Split(new char[] { ' ' });
                    Array.Sort(orgTxtWords);                                        
                                                            
                    if (orgTxtWords.Length == searchWords.Length)
                    {
                        int iEqualWordsCounter = 0;
                        for (int jSearchWordsCounter = 0; jSearchWordsCounter < orgTxtWords.Length; jSearchWordsCounter++)
                        {
                            if (orgTxtWords[jSearchWordsCounter].CompareTo(searchWords[jSearchWordsCounter]) != 0)
                            {
                                break;
                            }
                            else
                            {
                                iEqualWordsCounter++;
                            }
                        }
                        // The counter reaches the array length only when no pair differed, since
                        // the loop stops at the first mismatch.
                        if(iEqualWordsCounter == orgTxtWords.Length)
                        {
                            tempFeatures.Add(feature);
                        }
                    }
                }

            }

            double dX = -1.0;
            double dY = -1.0;
            double dist = -1.0;
            // max. verschiebung in x und y
            if (maxOffset.x < 0.0)
                maxOffset.x = 0.01;
            if (maxOffset.y < 0.0)
                maxOffset.y = 0.01;
            // Unlike SearchFeature, every candidate within the box or radius is kept, in file
            // order, instead of only the nearest.
            foreach (IQSFeature feature in tempFeatures)
            {
                dX = Math.Abs(position.x - feature.TextPosition.x);
                dY = Math.Abs(position.y - feature.TextPosition.y);
                dist = Math.Sqrt(dX * dX + dY * dY);
                if (maxRadius < 0.0)
                {
                    if (dX < maxOffset.x && dY < maxOffset.y)
                    {
                        searchResults.Add(feature);
                    }
                }
                else if (dist < maxRadius)
                {
                    searchResults.Add(feature);
                }
            }
            return searchResults.Count;
        }

        /// <summary>
        /// Returns the entry at index from the last search, or null when index is at or beyond the
        /// result count.
        /// </summary>
        public IQSFeature GetResultFeatureByIndex(int index)
        {
            IQSFeature foundFeature = null;
            if (index < searchResults.Count)
            {
                foundFeature = searchResults[index];
            }
            return foundFeature;
        }

        /// <summary>
        /// Uses the word-order-insensitive text match of SearchFeatures and the nearest-match
        /// choice of SearchFeature; the local list shadows the field of the same name, so earlier
        /// search results stay untouched.
        /// </summary>
        public IQSFeature GetFeature(string originalText, Point3D position, Point3D maxOffset, double maxRadius)
        {
            // Clear latest search results
            List<IQSFeature> searchResults = new List<IQSFeature>();

            originalText = originalText.TrimStart();
            originalText = originalText.TrimEnd();

            while(originalText.Contains("  "))
            {
                originalText = originalText.Replace("  ", " ");
            }
         

            // find feature
            IQSFeature foundFeature = null;


            // find other features

            string txt = originalText;
            txt = txt.Replace(",", ".");
            // Sortieren der searchwords zwecks Vergleich
            string[] searchWords = txt.Split(new char[] { ' ' });
            Array.Sort(searchWords);


            string orgTxt;
            string[] orgTxtWords;
            foreach (IQSFeature feature in features)
            {
                orgTxt = feature.TextOriginal;
                orgTxt = orgTxt.Replace(",", ".");
                if (orgTxt.CompareTo(txt) == 0)
                {
                    searchResults.Add(feature);
                }
                else
                {
                    // Sortieren der Features.Oberflächentext zwecks Vergleich
                    orgTxtWords = orgTxt.Split(new char[] { ' ' });
                    Array.Sort(orgTxtWords);

                    if (orgTxtWords.Length == searchWords.Length)
                    {
                        int iEqualWordsCounter = 0;
                        for (int i = 0; i < orgTxtWords.Length; i++)
                        {
                            if (orgTxtWords[i].CompareTo(searchWords[i]) != 0)
                            {                                
                                break;
                            }
                            else
                            {
                                iEqualWordsCounter++;
                            }
                        }
                        if (iEqualWordsCounter == orgTxtWords.Length)
                        {
                            searchResults.Add(feature);
                        }
                    }
                }

            }

            double minDist = -1.0;

            double dX = -1.0;
            double dY = -1.0;
            double dist = -1.0;
          
            if (maxOffset.x < 0.0)
                maxOffset.x = 0.01;
            if (maxOffset.y < 0.0)
                maxOffset.y = 0.01;
            foreach (IQSFeature feature in searchResults)
            {
                dX = Math.Abs(position.x - feature.TextPosition.x);
                dY = Math.Abs(position.y - feature.TextPosition.y);
                dist = Math.Sqrt(dX * dX + dY * dY);
                if (maxRadius < 0.0)
                {
                    if (dX < maxOffset.x && dY < maxOffset.y)
                    {
                        // radius nicht angegeben -> dx, dy
                        if (minDist < 0)
                        {
                            // erst
                            minDist = dist;
                            foundFeature = feature;
                        }
                        else if (dist < minDist)
                        {
                            minDist = dist;
                            foundFeature = feature;
                        }
                    }
                }
                else if (dist < maxRadius)
                {
                    // im radius
                    if (minDist < 0)
                    {
                        // erst
                        minDist = dist;
                        foundFeature = feature;
                    }
                    else if (dist < minDist)
                    {
                        minDist = dist;
                        foundFeature = feature;
                    }
                }

            }

            return foundFeature;
        }


        public IQSFeature GetFeatureByStamp(string stampCaption)
        {
            // find feature with that dimvalue
            IQSFeature foundFeature = null;
            IQSFeatureStamp stamp;

            // find other features
            foreach (IQSFeature feature in features)
            {
                stamp = feature.Stamp;
                // Features without a stamp are skipped; the first feature whose stamp text equals
                // stampCaption under CompareTo is returned, null if none.
                if (stamp != null && stamp.Text.CompareTo(stampCaption) == 0)
                {
                    foundFeature = feature;
                }
                if (foundFeature != null)
                {
                    break;
                }

            }

            return foundFeature;
        }

		public IQSFeature GetFeatureByIndex(int index)
		{
			// Index runs over all features in file order; an index outside 0 to FeatureCount-1
			// throws ArgumentOutOfRangeException from the list.
			return features[index];
		}

        #region helpers
        /// <summary>
        /// Reads a length-prefixed string: a 32-bit unsigned byte count followed by that many
        /// bytes, decoded with Encoding.Default.
        /// </summary>
        public static string ReadString(BinaryReader reader)
        {
            string text = "";

            uint length = reader.ReadUInt32();

            Stream baseStream = reader.BaseStream;
            if (baseStream.CanSeek)
            {
                long remaining = Math.Max(0L, baseStream.Length - baseStream.Position);
                // On a seekable stream the count is capped at the bytes left, so a damaged length
                // of 500 with 120 bytes remaining reads those 120 instead of asking for more.
                if (length > remaining)
                {
                    length = (uint)Math.Min(remaining, (long)uint.MaxValue);
                }
            }
            // A count above int.MaxValue cannot be passed to ReadBytes, so it is rejected as
            // invalid data; the catch in Open then clears the state.
            if (length > int.MaxValue)
            {
                throw new InvalidDataException();
            }

            if (length > 0)
            {
                byte[] buffer = reader.ReadBytes((int)length);

                // convert
                text = Encoding.Default.GetString(buffer);
                // This marker text is returned as an empty string, the same result as a zero
                // length.
                if (text == "ELIASEMPTY")
                {
                    text = "";
                }
            }

            return text;
        }

        /// <summary>
        /// Reads a point as three doubles x, y, z.
        /// </summary>
        public static Point3D ReadPoint3D(BinaryReader reader)
        {
            Point3D point;
            point.x = reader.ReadDouble();
            point.y = reader.ReadDouble();
            point.z = reader.ReadDouble();
            return point;
        }
        #endregion
    }
}
