/*
 * Lets the user edit fifteen header fields kept in the top five rows of the worksheet held in
 * worksheetDatentabelle. Each field is a pair of cells: a caption in column 2, 6 or 9, and its
 * value in the column right after it (3, 7 or 10), giving three blocks of five rows.
 * StartFrmHeaderData copies the captions and values into FormEnterHeaderData and shows it modally.
 * It writes only the values back, and only when the user confirms with OK.
 */
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using TELVATEC.infraCONVERT.ProjectFileReader;


namespace FendeLin
{
    public partial class TELVATECReportRibbon
    {

        private void StartFrmHeaderData()
        {
            // While worksheetDatentabelle is null the method does nothing and shows no message.
            if (worksheetDatentabelle != null)
            {
                // Any failure, including one partway through the write-back, is shown; cells
                // written before it keep their new values.
                try
                {
                        FormEnterHeaderData frmHeadData = new FormEnterHeaderData();

                        // Captions fill Label_1 to Label_15 block by block: Label_1–5 from rows
                        // 1–5 of column 2, Label_6–10 from column 6, and Label_11–15 from column
                        // 9. Text gives the cell's displayed, formatted string, so a date or
                        // number arrives as it is shown in the sheet.
                        frmHeadData.Label_1 = worksheetDatentabelle.Cells[1, 2].Text;
                        frmHeadData.Label_2 = worksheetDatentabelle.Cells[2, 2].Text;
                        frmHeadData.Label_3 = worksheetDatentabelle.Cells[3, 2].Text;
                        frmHeadData.Label_4 = worksheetDatentabelle.Cells[4, 2].Text;
                        frmHeadData.Label_5 = worksheetDatentabelle.Cells[5, 2].Text;
                        frmHeadData.Label_6 = worksheetDatentabelle.Cells[1, 6].Text;
                        frmHeadData.Label_7 = worksheetDatentabelle.Cells[2, 6].Text;
                        frmHeadData.Label_8 = worksheetDatentabelle.Cells[3, 6].Text;
                        frmHeadData.Label_9 = worksheetDatentabelle.Cells[4, 6].Text;
                        frmHeadData.Label_10 = worksheetDatentabelle.Cells[5, 6].Text;
                        frmHeadData.Label_11 = worksheetDatentabelle.Cells[1, 9].Text;
                        frmHeadData.Label_12 = worksheetDatentabelle.Cells[2, 9].Text;
                        frmHeadData.Label_13 = worksheetDatentabelle.Cells[3, 9].Text;
                        frmHeadData.Label_14 = worksheetDatentabelle.Cells[4, 9].Text;
                        frmHeadData.Label_15 = worksheetDatentabelle.Cells[5, 9].Text;

                        // Values use the same numbering one column to the right; for example,
                        // Text_7 comes from row 2, column 7, beside the caption read into Label_7.
                        frmHeadData.Text_1 = worksheetDatentabelle.Cells[1, 3].Text;
                        frmHeadData.Text_2 = worksheetDatentabelle.Cells[2, 3].Text;
                        frmHeadData.Text_3 = worksheetDatentabelle.Cells[3, 3].Text;
                        frmHeadData.Text_4 = worksheetDatentabelle.Cells[4, 3].Text;
                        frmHeadData.Text_5 = worksheetDatentabelle.Cells[5, 3].Text;
                        frmHeadData.Text_6 = worksheetDatentabelle.Cells[1, 7].Text;
                        frmHeadData.Text_7 = worksheetDatentabelle.Cells[2, 7].Text;
                        frmHeadData.Text_8 = worksheetDatentabelle.Cells[3, 7].Text;
                        frmHeadData.Text_9 = worksheetDatentabelle.Cells[4, 7].Text;
                        frmHeadData.Text_10 = worksheetDatentabelle.Cells[5, 7].Text;
                        frmHeadData.Text_11 = worksheetDatentabelle.Cells[1, 10].Text;
                        frmHeadData.Text_12 = worksheetDatentabelle.Cells[2, 10].Text;
                        frmHeadData.Text_13 = worksheetDatentabelle.Cells[3, 10].Text;
                        frmHeadData.Text_14 = worksheetDatentabelle.Cells[4, 10].Text;
                        frmHeadData.Text_15 = worksheetDatentabelle.Cells[5, 10].Text;
                       

                        // Any result other than OK, such as closing or cancelling the dialog,
                        // leaves the sheet unchanged.
                        if (frmHeadData.ShowDialog() == DialogResult.OK)
                        {
                            // Each Text_n goes back to the exact cell it was read from. The
                            // caption cells are never written, so the user can change values but
                            // not their labels.
                            worksheetDatentabelle.Cells[1, 3].Value2 = frmHeadData.Text_1;
                            worksheetDatentabelle.Cells[2, 3].Value2 = frmHeadData.Text_2;
                            worksheetDatentabelle.Cells[3, 3].Value2 = frmHeadData.Text_3;
                            worksheetDatentabelle.Cells[4, 3].Value2 = frmHeadData.Text_4;
                            worksheetDatentabelle.Cells[5, 3].Value2 = frmHeadData.Text_5;
                            worksheetDatentabelle.Cells[1, 7].Value2 = frmHeadData.Text_6;
                            worksheetDatentabelle.Cells[2, 7].Value2 = frmHeadData.Text_7;
                            worksheetDatentabelle.Cells[3, 7].Value2 = frmHeadData.Text_8;
                            worksheetDatentabelle.Cells[4, 7].Value2 = frmHeadData.Text_9;
                            worksheetDatentabelle.Cells[5, 7].Value2 = frmHeadData.Text_10;
                            // The third block mirrors the reads above: Text_11 to Text_15 return
                            // to rows 1–5 of column 10.
                            worksheetDatentabelle.Cells[1, 10].Value2 = frmHeadData.Text_11;
                            worksheetDatentabelle.Cells[2, 10].Value2 = frmHeadData.Text_12;
                            worksheetDatentabelle.Cells[3, 10].Value2 = frmHeadData.Text_13;
                            worksheetDatentabelle.Cells[4, 10].Value2 = frmHeadData.Text_14;
                            worksheetDatentabelle.Cells[5, 10].Value2 = frmHeadData.Text_15; 

                        }
                }
                catch (System.Exception ex)
                {
                    // Only ex.Message is shown, so no stack trace or inner exception reaches the
                    // user; the method then returns normally without rethrowing.
                    MessageBox.Show(string.Format("Die Kopfdaten konnten nicht übernommen werden.\r\n{0}", ex.Message), "TELVATECReportAddIn");
                }
            }

        }

    }
}
