/*
 * Fills the shared arMeasuringEquipment collection from an Excel workbook, opened read-only
 * through the add-in's host Excel application, with one struct per worksheet row. The collection
 * is emptied first, then columns A to F are read row by row. Before each cell read a step label is
 * set, so any failure is shown in a message box naming the step. Rows added before a failure stay
 * in the collection, and the workbook is closed once it has been opened.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using _Excel = Microsoft.Office.Interop.Excel;


namespace FendeLin
{
    public partial class TELVATECReportRibbon
    {
        /// <summary>
        /// Rebuilds arMeasuringEquipment from the first worksheet of strFile, starting at row 2,
        /// until the first row whose column A shows empty text. An empty strFile falls back to the
        /// list in the data folder.
        /// </summary>
        private void LoadMeasuringEquipmentList(String strFile)
        {
            structMeasuringEquipment structMEInfos;
            String strMsgError = "";
            string strValue;
            int i;
            Workbook mBook = null;
            
            // Discards entries from any earlier load, so a reload never appends duplicates.
            while (arMeasuringEquipment.Count > 0)
            {
                arMeasuringEquipment.RemoveAt(0);
            }

            try
            {
                //Status Parameter der Prüfeinrichtung aus der Excel Tabelle lesen (0)
                if (strFile == "")
                {
                    strFile = strDataPath + @"\ListeMesswerkzeuge.xlsx";
                }

                // The third argument opens the workbook read-only; Type.Missing leaves every other
                // option at Excel's default.
                mBook = Globals.ThisAddIn.Application.Workbooks.Open(strFile, Type.Missing, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                i = 2;
                // The loop tests the displayed text of column A, so a blank row in the middle ends
                // the list there and later rows are ignored.
                while (Convert.ToString(((_Excel.Worksheet)mBook.Worksheets[1]).Cells[i, 1].Text) != "")
                {
                    structMEInfos = new structMeasuringEquipment();
                    strMsgError = "Error read  tool typ";
                    structMEInfos.strTypeTool = Convert.ToString(((_Excel.Worksheet)mBook.Worksheets[1]).Cells[i, 1].Value2);
                    strMsgError = "Error read tool id";
                    structMEInfos.strIDTool = Convert.ToString(((_Excel.Worksheet)mBook.Worksheets[1]).Cells[i, 2].Value2);
                    strMsgError = "Error read transmitter id";
                    structMEInfos.strIDTransmitter = Convert.ToString(((_Excel.Worksheet)mBook.Worksheets[1]).Cells[i, 3].Value2);
                    strMsgError = "Error read date";
                    // The date is parsed from the cell's displayed text in the current culture;
                    // text that does not parse throws and ends the load at this row.
                    structMEInfos.dtCalibratedUntil = DateTime.Parse(((_Excel.Worksheet)mBook.Worksheets[1]).Cells[i, 4].Text);
                    strMsgError = "Error read calibrated";
                    structMEInfos.strCalibrated = Convert.ToString(((_Excel.Worksheet)mBook.Worksheets[1]).Cells[i, 5].Value2);
                    // An empty cell becomes "" and gives false; "ja", "Yes" or 1 are upper-cased
                    // and give true, while anything else, such as "nein", gives false.
                    strValue = Convert.ToString(((_Excel.Worksheet)mBook.Worksheets[1]).Cells[i, 5].Value2);
                    strValue = strValue.ToUpper();
                    if (strValue == "JA" || strValue == "YES" || strValue == "1")
                    {
                        structMEInfos.boolCalibrated = true;
                    }
                    else
                    {
                        structMEInfos.boolCalibrated = false;
                    }

                    structMEInfos.strRemark = Convert.ToString(((_Excel.Worksheet)mBook.Worksheets[1]).Cells[i, 6].Value2);


                    arMeasuringEquipment.Add(structMEInfos);
                    i += 1;
                }
            }
            catch (Exception ex)
            {
                // An open failure has no step label yet, so the message starts with ": ".
                strMsgError += ": " + ex.Message;
                System.Windows.Forms.MessageBox.Show(strMsgError);
            }
            finally
            {
                // The list is closed after a failed read as well.
                if (mBook != null)
                {
                    mBook.Close(Type.Missing, Type.Missing, Type.Missing);
                }
            }
        } // LoadMeasuringEquipmentList
    } // TELVATECReportRibbon
} // Namespace
