/*
 * Holds the ribbon's shared state and fills the sheet "Datentabelle" from feature files. LoadFile
 * finds or creates that sheet, then either clears the old feature rows or finds the first free
 * one, and writes the captions of row 7. It then hands each file to LoadProjectFile or
 * LoadPRFFile, depending on boolUseProjectFileReader. Each loader writes the header block only
 * when it starts at row 8, and writes one row per feature instance through WriteFeatureRow and
 * WriteRow. It returns the next free row, which becomes the starting row for the next file.
 * CreatePathAndFiles and ReadReportList set up and read the lists in the data folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using TELVATEC.infraCONVERT;
using TELVATEC.infraCONVERT.ProjectFileReader;

namespace FendeLin
{
    public partial class TELVATECReportRibbon
    {
        /// <summary>
        /// Data folder of the add-in, where it keeps its settings, lists and log file.
        /// </summary>
        public static readonly string strDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\TELVATEC GmbH\TELVATECExcelReport";

        /// <summary>
        /// The fields follow the six columns of the measuring equipment list that
        /// CreatePathAndFiles creates, with the calibrated state held both as text and as a bool.
        /// </summary>
        public struct structMeasuringEquipment
        {
            public string strTypeTool;
            public string strIDTool;
            public string strIDTransmitter;
            public DateTime dtCalibratedUntil;
            public string strCalibrated;
            public bool boolCalibrated;
            public string strRemark;
        }

        internal List<structMeasuringEquipment> arMeasuringEquipment = new List<structMeasuringEquipment>();
        internal List<string> arReportList = new List<string>();
        internal UserControlSerialPorts ucSerialPorts = new UserControlSerialPorts();
        internal FormDisplayValues frmDisplaValues;
        internal Worksheet worksheetDataIn;
        internal Worksheet worksheetDatentabelle;
        /// <summary>
        /// Row 8 is the first feature row, the same row the loaders treat as the start of an empty
        /// table.
        /// </summary>
        internal int intRowNextValue = 8;

        // 1 until CheckLicense accepts a key: the add-in is a demo.
        internal int intDemoStatus = 1;
        internal int intCustomerVersion;
        internal string strSpecialSettingsFileName = strDataPath + @"\SpecialSettings.txt";
        internal string strSpecialSettingName = "";
        internal string strReportListName = strDataPath + @"\ReportList.txt";
        internal string strLoadMainDrawingImage = "";
        /// <summary>
        /// LoadFile copies this path into the static FeatureTypeText.strFileName on every load.
        /// </summary>
        internal string strFeatureTypesFilePath = strDataPath + @"\FeatureTypes.xml";
        internal string strLanguage;
        internal ResourceManager rm;
        internal Properties.Settings ApplicationSettings = Properties.Settings.Default;
        internal bool boolSaveTestPlanCopy;
        internal string strSaveTestPlanCopyPath;
        internal bool boolUseProjectFileReader;
        internal string strMeasuringEquipmentList;
        internal string strSerialPortName;
        internal string FormatFileName = "";
        internal string strInfraConvertFile = "";

        /// <summary>
        /// Expands the environment variables, such as %USERPROFILE%, in a stored path.
        /// </summary>
        private string ReplaceKeyWords(string strPath)
        {
            // A %NAME% reference to a variable that is not set is left unchanged, so it passes
            // through as literal text.
            return Environment.ExpandEnvironmentVariables(strPath);
        }

        /// <summary>
        /// Creates the data folder and, where missing, the measuring equipment list and the report list.
        /// </summary>
        private void CreatePathAndFiles()
        {
            // CreateDirectory also creates missing parent folders and does nothing when the folder
            // exists, so repeated calls are harmless.
            Directory.CreateDirectory(strDataPath);
            string strListFile = strDataPath + @"\ListeMesswerkzeuge.xlsx";
            if (!File.Exists(strListFile))
            {
                // The new workbook only carries the caption row. SaveCopyAs writes it to the list
                // path, and Close(false) then discards it unsaved.
                Workbook objWorkbook = Globals.ThisAddIn.Application.Workbooks.Add();
                Worksheet objSheet = (Worksheet)objWorkbook.Worksheets[1];
                string[] arCaptions = { "Messmittelart", "Messmittel-ID", "Sender-ID", "Kalibriert bis", "Kalibriert", "Bemerkung" };
                for (int intIndex = 0; intIndex < arCaptions.Length; intIndex++)
                {
                    objSheet.Cells[1, intIndex + 1] = arCaptions[intIndex];
                }
                objWorkbook.SaveCopyAs(strListFile);
                objWorkbook.Close(false, Type.Missing, Type.Missing);
            }
            if (!File.Exists(strReportListName))
            {
                // The new list holds only a comment line, which ReadReportList skips, so it yields
                // no reports.
                File.WriteAllText(strReportListName, "// Ein Bericht je Zeile" + Environment.NewLine);
            }
        }

        /// <summary>
        /// Reads the report list, one report per line; lines starting with "//" are comments.
        /// </summary>
        private void ReadReportList()
        {
            // Clearing first keeps repeated calls from adding each report twice; a missing file
            // leaves the list empty.
            arReportList.Clear();
            if (File.Exists(strReportListName))
            {
                foreach (string strLine in File.ReadAllLines(strReportListName))
                {
                    // Only a line that begins with "//" counts as a comment, so "  // x" and "A //
                    // B" are added. A line of blanks is added too, since only the exact empty
                    // string is skipped.
                    if (strLine != "" && strLine.IndexOf("//") != 0)
                    {
                        arReportList.Add(strLine);
                    }
                }
            }
        }

        /// <summary>
        /// Colours one cell: 0 no fill, 1 the row that awaits the next value, 2 end of data.
        /// </summary>
        private void MarkCell(Worksheet objSheet, int intRow, int intColumn, int intState)
        {
            // A null sheet is ignored, so callers need not check whether a data sheet is loaded.
            if (objSheet == null)
            {
                return;
            }
            // ColorTranslator.ToOle gives the OLE colour value that Interior.Color takes. State 0
            // and any unknown state remove the fill.
            switch (intState)
            {
                case 1:
                    objSheet.Cells[intRow, intColumn].Interior.Color = ColorTranslator.ToOle(Color.Yellow);
                    break;
                case 2:
                    objSheet.Cells[intRow, intColumn].Interior.Color = ColorTranslator.ToOle(Color.Red);
                    break;
                default:
                    objSheet.Cells[intRow, intColumn].Interior.ColorIndex = XlColorIndex.xlColorIndexNone;
                    break;
            }
        }

        /// <summary>
        /// Loads each file into the data table, the sheet "Datentabelle" of the active workbook:
        /// rows 1-5 the header block, row 7 the column captions, from row 8 one row per feature.
        /// With boolAddToSheet the rows go below the last used row, otherwise the old rows are
        /// cleared first.
        /// </summary>
        internal void LoadFile(string[] files, bool boolAddToSheet)
        {
            Workbook objWorkbook = Globals.ThisAddIn.Application.ActiveWorkbook;
            try
            {
                // The indexer throws when no sheet has that name, and the catch then adds and
                // names a new sheet.
                worksheetDatentabelle = (Worksheet)objWorkbook.Worksheets["Datentabelle"];
            }
            catch
            {
                worksheetDatentabelle = (Worksheet)objWorkbook.Worksheets.Add();
                worksheetDatentabelle.Name = "Datentabelle";
            }
            worksheetDataIn = worksheetDatentabelle;
            FeatureTypeText.strFileName = strFeatureTypesFilePath;

            // The scan stops at the first empty cell in column A. With rows 8-12 filled, intRow
            // ends at 13; rows below a gap are neither cleared nor counted.
            int intRow = 8;
            while ((object)worksheetDatentabelle.Cells[intRow, 1].Value2 != null)
            {
                if (!boolAddToSheet)
                {
                    for (int intColumn = 1; intColumn <= 15; intColumn++)
                    {
                        // Clearing resets columns 1-15 and only the fill of column 3.
                        worksheetDatentabelle.Cells[intRow, intColumn] = null;
                    }
                    MarkCell(worksheetDatentabelle, intRow, 3, 0);
                }
                intRow++;
            }
            if (!boolAddToSheet)
            {
                // Replacing restarts at row 8, which also makes the first loader rewrite the
                // header block.
                intRow = 8;
            }

            string[] arCaptions = { "ID", "Bezeichnung", "Text", "Nennmaß", "Obere Toleranz", "Untere Toleranz", "Merkmalsart", "Kommentar", "Bewertung", "Messwert", "", "Prüfmittel-ID", "Prüfmittelart", "Kalibriert bis", "Kalibriert" };
            // The captions are rewritten on every load, and column 11 gets an empty caption.
            WriteRow(7, arCaptions);

            foreach (string strFile in files)
            {
                try
                {
                    if (boolUseProjectFileReader)
                    {
                        // intRow changes only when a loader returns, so after a file throws, the
                        // next file starts at the same row as the failed one.
                        intRow = LoadProjectFile(strFile, intRow);
                    }
                    else
                    {
                        intRow = LoadPRFFile(strFile, intRow);
                    }
                }
                catch (Exception ex)
                {
                    // A failing file is logged and reported, and the loop goes on with the next
                    // file.
                    LogFileClass.Instance.WriteToFile(string.Format("LoadFile {0} - {1}", strFile, ex.Message));
                    MessageBox.Show(string.Format("Die Datei {0} konnte nicht gelesen werden.\r\n{1}", strFile, ex.Message), "TELVATECReportAddIn");
                }
            }
        }

        private int LoadProjectFile(string strFile, int intRow)
        {
            ProjectFileReader objReader = new ProjectFileReader();
            objReader.Open(strFile);
            // Only a load starting at row 8 writes the header. A later file in the same call
            // starts below the earlier rows and keeps that header, unless those files added no
            // rows.
            if (intRow == 8)
            {
                IQSHeader objHeader = objReader.Header;
                // Without a header, the six fields are nulls and their value cells are emptied;
                // the drawing file name is written regardless.
                WriteHeader(strFile, objReader.DrawingFileName, objHeader == null ? new string[6] : new string[] { objHeader.PartNo, objHeader.PartLabel, objHeader.PartRevision, objHeader.DrawingNo, objHeader.DrawingRevision, objHeader.Comment });
            }

            FeatureTypeText objFeatureTypeText = new FeatureTypeText();
            // An empty not-found text turns a type ID missing from the feature types file into an
            // empty column 7. Each lookup opens that file again.
            objFeatureTypeText.IDNotFoundText = "";
            for (int intIndex = 0; intIndex < objReader.FeatureCount; intIndex++)
            {
                IQSFeature objFeature = objReader.GetFeatureByIndex(intIndex);
                if (objFeature.State == FeatureState.Deleted)
                {
                    continue;
                }
                // A feature gives MultiFeatureCount identical rows, and a count of 0 writes none.
                // The values fill columns 1-8 in caption order.
                for (int intCount = 0; intCount < objFeature.MultiFeatureCount; intCount++)
                {
                    WriteFeatureRow(intRow++, objFeature.ID, objFeature.Label, objFeature.GetFormattedText(FormatFileName, "Format"), objFeature.Value,
                        objFeature.ToleranceHigh, objFeature.ToleranceLow, objFeatureTypeText.GetFeatureTypeText(objFeature.FeatureTypeId), objFeature.Comment);
                }
            }
            objReader.Close();
            return intRow;
        }

        private int LoadPRFFile(string strFile, int intRow)
        {
            // The using block disposes the reader even when reading throws. A PRF file gives no
            // header fields and no drawing file name.
            using (UserControlPRFFileReader objReader = new UserControlPRFFileReader())
            {
                objReader.ReadPRFFile(strFile);
                if (intRow == 8)
                {
                    WriteHeader(strFile, "", new string[6]);
                }
                for (int intIndex = 0; intIndex < objReader.FeatureCount; intIndex++)
                {
                    UserControlPRFFileReader.structFeature objFeature = objReader.GetFeatureByIndex(intIndex);
                    for (int intCount = 0; intCount < objFeature.intMultiFeatureCount; intCount++)
                    {
                        WriteFeatureRow(intRow++, objFeature.strID, objFeature.strLabel, objFeature.strText, objFeature.strValue,
                            objFeature.strToleranceHigh, objFeature.strToleranceLow, objFeature.strFeatureTypeText, objFeature.strComment);
                    }
                }
            }
            return intRow;
        }

        /// <summary>
        /// Header block: captions in columns 2, 6 and 9 of rows 1-5, values one column to the right.
        /// arHeader: part number, part label, part revision, drawing number, drawing revision, comment.
        /// </summary>
        private void WriteHeader(string strFile, string strDrawingFile, string[] arHeader)
        {
            string[] arCaptions = { "Teilenummer", "Teilebezeichnung", "Teilerevision", "Projektdatei", "Zeichnungsdatei",
                "Zeichnungsnummer", "Zeichnungsrevision", "Kommentar", "Auftrag", "Stückzahl",
                "Prüfer", "Datum", "Uhrzeit", "Prüfplatz", "Bemerkung" };
            // Only the file name of strFile is kept. Entries 8-14 are empty strings, so each
            // header write blanks the values from Auftrag to Bemerkung.
            string[] arValues = { arHeader[0], arHeader[1], arHeader[2], Path.GetFileName(strFile), strDrawingFile,
                arHeader[3], arHeader[4], arHeader[5], "", "", "", "", "", "", "" };
            // Index i fills row i % 5 + 1 of column arColumns[i / 5]. For example, index 7
            // ("Kommentar") goes to row 3, column 6, with its value in column 7.
            int[] arColumns = { 2, 6, 9 };
            for (int intIndex = 0; intIndex < arCaptions.Length; intIndex++)
            {
                worksheetDatentabelle.Cells[intIndex % 5 + 1, arColumns[intIndex / 5]] = arCaptions[intIndex];
                worksheetDatentabelle.Cells[intIndex % 5 + 1, arColumns[intIndex / 5] + 1] = arValues[intIndex];
            }
        }

        /// <summary>
        /// One feature row; column 9 gives 1 when column 10 holds "i.O." or a value within the
        /// tolerance, 2 otherwise, and nothing while column 10 is empty.
        /// </summary>
        private void WriteFeatureRow(int intRow, params object[] arValues)
        {
            WriteRow(intRow, arValues);
            // The tolerances are added to the nominal, so the lower one is expected signed. With D
            // = 10, E = 0.2 and F = -0.1, values 9.9 to 10.2 pass: J = 10.1 gives 1, while J =
            // 10.3, or any text other than "i.O.", gives 2.
            worksheetDatentabelle.Cells[intRow, 9] = string.Format("=IF(J{0}=\"\",\"\",IF(J{0}=\"i.O.\",1,IF(ISNUMBER(J{0}),IF(AND(J{0}>=D{0}+F{0},J{0}<=D{0}+E{0}),1,2),2)))", intRow);
        }

        private void WriteRow(int intRow, object[] arValues)
        {
            for (int intIndex = 0; intIndex < arValues.Length; intIndex++)
            {
                // Entry i goes to column i + 1 of the row, and a null entry empties the cell.
                worksheetDatentabelle.Cells[intRow, intIndex + 1] = arValues[intIndex];
            }
        }
    }
}
