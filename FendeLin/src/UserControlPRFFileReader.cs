/*
 * Reads a tab-separated PRF file into a list of feature records held by the control, and lets
 * callers read them back by count and index. ReadPRFFile replaces the list, then builds one
 * structFeature per line by splitting off fields at each tab in a fixed column order. It takes a
 * multiple count from the comment column through ParsMultiFeatureCount and turns the feature type
 * ID into text through a FeatureTypeText helper. FeatureCount and GetFeatureByIndex show only what
 * the latest ReadPRFFile call left; before any read the list is empty.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace FendeLin
{
    public partial class UserControlPRFFileReader : UserControl
    {
        /// <summary>
        /// The value is handed to the FeatureTypeText helper at the start of each read and is also
        /// used as the fallback text, so it must be set before ReadPRFFile; changing it later does
        /// not alter records already read.
        /// </summary>
        public string IDNotFoundText { get { return strIDNotFound; } set { strIDNotFound = value; } }

        /// <summary>
        /// struct for the attributes saved in the PRF file
        /// </summary>
        public struct structFeature
        {
            /// <summary>
            /// Fields up to strFeatureTypeID follow the column order of a PRF line and are kept as
            /// raw strings without any numeric conversion.
            /// </summary>
            public string strID;
            public string strAttributType;
            public string strClass;
            public string strLabel;
            public string strText;
            public string strValue;
            public string strToleranceHigh;
            public string strToleranceLow;
            public string strPassung;
            public string strStampText;
            public string strGraphicFile;
            public string strComment;
            public string strToleranceTable;
            public string strToleranceTableColumn;
            public string strDrawingQuadrant;
            public string strPositionX ;
            public string strPositionY ;
            public string strDestinationPointX ;
            public string strDestinationPointY ;
            public string strDiameterStampCircle ;
            public string strFeatureTypeID;
            /// <summary>
            /// Not a file column; it is looked up from strFeatureTypeID while reading.
            /// </summary>
            public string strFeatureTypeText;
            /// <summary>
            /// Taken from the comment column: 1 for parsed rows without a count, but 0 in the
            /// default struct that GetFeatureByIndex returns for a bad index.
            /// </summary>
            public int intMultiFeatureCount;          
        };

        
        /// <summary>
        /// Default fallback text, used when a feature type ID cannot be parsed or looked up.
        /// </summary>
        string strIDNotFound = "ID nicht gefunden!";


        /// <summary>
        /// Replaced by a new list on every ReadPRFFile call rather than cleared.
        /// </summary>
        List<structFeature> arFeatureList = new List<structFeature>();

        public UserControlPRFFileReader()
        {          
            InitializeComponent();
        }

        /// <summary>
        /// get the feature count
        /// </summary>
        public int FeatureCount
        {
            get {return arFeatureList.Count(); }
        }

        /// <summary>
        /// return the feature at the indexed position or the default value wenn the index doesn't exists
        /// </summary>
        /// <param name="intIndex"></param>
        /// <returns></returns>
        public structFeature GetFeatureByIndex(int intIndex)
        {
            structFeature structRet;

            // An out-of-range index does not throw; the caller gets a default struct whose strings
            // are null and whose count is 0, unlike parsed rows, which hold empty strings and a
            // count of 1.
            if (intIndex<0 || intIndex>=arFeatureList.Count)
            {
                structRet = new structFeature();
                return structRet;
            }

            return arFeatureList[intIndex];
        }

        /// <summary>
        /// if comment englosed in parentheses it is tried to parse the value as an integer value
        /// if the parse fail one is returned
        /// </summary>
        /// <param name="strSringToPars"></param>
        /// <returns></returns>
        public int ParsMultiFeatureCount(string strSringToPars)
        {
            // Only the last "(" and the last "x)" are looked at, so "(2x) (3x)" yields 3.
            int intMult = 1;
            int intTestIndex = strSringToPars.LastIndexOf("x)");
            int intIndex = strSringToPars.LastIndexOf("(");

            try
            {
                // The number must lie strictly between "(" and "x". For "Bohrung (4x)", "(" is at
                // 8 and "x)" at 10, so Substring(9, 1) gives "4" and 4 is returned. For "(x)", 1 >
                // 0 + 1 fails, and 1 is kept.
                if (intTestIndex > intIndex + 1 && intIndex >= 0)
                {
                    // TryParse sets intMult to 0 when it fails, so it is reset to 1 here. For
                    // example, "(ax)" gives 1, not 0.
                    if (!int.TryParse(strSringToPars.Substring(intIndex + 1, intTestIndex - intIndex - 1), out intMult)) intMult = 1;
                }
            }
            catch
            {
                intMult = 1;
            }

            return intMult;
        }


        public void ReadPRFFile(string strFile)
        {        
            // The old list is dropped before the file is opened, so if opening fails, the control
            // is left with no features rather than the earlier ones.
            arFeatureList = new List<structFeature>();
             
            using (System.IO.StreamReader objFileReader = new System.IO.StreamReader(strFile))
            {
                string strTemp = "";

                // One lookup helper per read, given the current fallback text so that its own
                // not-found result matches the text used below.
                FeatureTypeText objFeatureTypeText = new FeatureTypeText();
                objFeatureTypeText.IDNotFoundText = strIDNotFound;


                while ((strTemp = objFileReader.ReadLine()) != null)
                {
                    // Every field starts as an empty string and the count as 1, so columns missing
                    // from a short line stay empty instead of null.
                    structFeature structRow = new structFeature
                    {
                        strID = "",
                        strAttributType = "",
                        strClass = "",
                        strLabel = "",
                        strText = "",
                        strValue = "",
                        strToleranceHigh = "",
                        strToleranceLow = "",
                        strPassung = "",
                        strStampText = "",
                        strGraphicFile = "",
                        strComment = "",
                        strToleranceTable = "",
                        strToleranceTableColumn = "",
                        strDrawingQuadrant = "",
                        strPositionX = "",
                        strPositionY = "",
                        strDestinationPointX = "",
                        strDestinationPointY = "",
                        strDiameterStampCircle = "",
                        strFeatureTypeID = "",
                        strFeatureTypeText = "",
                        intMultiFeatureCount = 1
                    };
                

                    // Each block below finds the next tab, stores the text before it in one field,
                    // and removes that text and the tab. A field is filled only if a tab follows
                    // it, so text after the last tab is dropped. For "12\tA\tB", strID is "12",
                    // strAttributType is "A", and "B" is lost, leaving strClass and all later
                    // fields empty.
                    int intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strID = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strAttributType = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strClass = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strLabel = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strText = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strValue = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strToleranceHigh  = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strToleranceLow = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strPassung   = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strStampText = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strGraphicFile = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strComment = strTemp.Substring(0, intIndex);
                        // The count comes only from the comment column; if that column has no tab
                        // after it, the count stays at 1.
                        structRow.intMultiFeatureCount = ParsMultiFeatureCount(structRow.strComment); //get count if any was given

                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }
                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strToleranceTable = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strToleranceTableColumn = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strDrawingQuadrant = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strPositionX = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strPositionY = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strDestinationPointX  = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strDestinationPointY = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strDiameterStampCircle  = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);
                    }

                    intIndex = strTemp.IndexOf('\t');
                    if (intIndex >= 0)
                    {
                        structRow.strFeatureTypeID  = strTemp.Substring(0, intIndex);
                        strTemp = strTemp.Remove(0, intIndex + 1);

                        // uint.Parse throws on an empty, non-numeric or negative ID, and the
                        // lookup may throw as well. Either case is caught per line, so one bad row
                        // does not stop the read.
                        try
                        {
                            structRow.strFeatureTypeText = objFeatureTypeText.GetFeatureTypeText(uint.Parse(structRow.strFeatureTypeID));
                        }
                        catch (Exception ex)
                        {
                            // The row gets the fallback text and the message is logged. If the ID
                            // column itself was missing, this block is skipped, and
                            // strFeatureTypeText stays empty instead of holding the fallback.
                            structRow.strFeatureTypeText = strIDNotFound;
                            LogFileClass.Instance.WriteToFile(string.Format("UserControlPRFFileReader.IDTOFeatureTypeText - {0}", ex.Message));
                        }
                    }

                    // Every line is added, blank ones included, which become rows of empty fields
                    // with a count of 1, so FeatureCount equals the number of lines read.
                    arFeatureList.Add(structRow);
                 }

                objFileReader.Close();
                objFileReader.Dispose();
            }
        }
         
    }
}
