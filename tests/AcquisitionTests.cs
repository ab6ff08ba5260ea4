/*
 * xUnit tests that drive the add-in's ribbon by calling its controls' Perform methods directly, as
 * the stub host does for a user. They then check the workbook cells, the ribbon's fields and the
 * value display form. The acquisition test writes its own measuring equipment list to a temporary
 * .xlsx, loads a sample project file and feeds device lines through the stub device's Receive.
 * Steps that raise a dialog run inside AddIn.Answer, whose result is checked to hold exactly one
 * entry.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FendeLin;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Tests
{
    public class AcquisitionTests
    {
        /// <summary>A measuring equipment list: one gauge, one past its calibration date, the manual entry.</summary>
        static string EquipmentList()
        {
            var book = new ClosedXML.Excel.XLWorkbook();
            var sheet = book.AddWorksheet("Messmittel");
            // The heading row comes first, and the column order matters: the data table's columns
            // 12 to 15 are expected to read back ID, type, calibration date and calibrated flag.
            // Each row's sender ID is what a device line begins with.
            object[][] rows = {
                new object[] { "Messmittelart", "Messmittel-ID", "Sender-ID", "Kalibriert bis", "Kalibriert", "Bemerkung" },
                new object[] { "Messschieber", "MS-01", "A0121000", new DateTime(2030, 12, 31), "Ja", "" },
                new object[] { "Bügelmessschraube", "BM-02", "B0000002", new DateTime(2020, 1, 1), "Nein", "abgelaufen" },
                new object[] { "Handeingabe", "HE", "00000000", new DateTime(2030, 12, 31), "1", "" } };
            for (int row = 0; row < rows.Length; row++)
                for (int column = 0; column < 6; column++)
                    sheet.Cell(row + 1, column + 1).SetValue(rows[row][column]);
            string file = AddIn.Temp(".xlsx");
            book.SaveAs(file);
            return file;
        }

        /// <summary>
        /// Gives the OLE fill colour of column 3 as text, or "" when that cell is blank. 16777215
        /// (0xFFFFFF) means no fill, 65535 is 0x00FFFF in BGR order and so yellow, and 255 is red.
        /// </summary>
        static string Fill(Excel.Worksheet sheet, int row)
        {
            return AddIn.Cell(sheet, row, 3).Length > 0 ? Convert.ToString(sheet.Cells[row, 3].Interior.Color) : "";
        }

        [Fact]
        public void ReadingsLandInTheDataTableUntilItsEnd()
        {
            TELVATECReportRibbon ribbon = AddIn.Start(true);
            ribbon.boolUseProjectFileReader = true;
            ribbon.LoadFile(new[] { IcpFile.Sample() }, false);
            var sheet = AddIn.Sheet("Datentabelle");
            ribbon.strMeasuringEquipmentList = EquipmentList();
            // PerformClick toggles the box, so it is clicked only when unchecked and ends up
            // checked either way.
            if (!ribbon.checkBoxDisplayValues.Checked)
                ribbon.checkBoxDisplayValues.PerformClick();

            ribbon.checkBoxDataAcquisitionActive.PerformClick();
            // There are three equipment rows below the heading, and the second, BM-02, must come
            // out as not calibrated.
            Assert.Equal(3, ribbon.arMeasuringEquipment.Count);
            Assert.False(ribbon.arMeasuringEquipment[1].boolCalibrated);
            Assert.Equal(8, ribbon.intRowNextValue);
            Assert.Equal("65535", Fill(sheet, 8)); // yellow
            Assert.True(ribbon.frmDisplaValues.Visible);

            var device = ribbon.ucSerialPorts.ucFTDIDirekt;
            // A device line is the sender ID, a space and a signed value, ended by CR or CR LF.
            // This one fills row 8, column 10, after which row 8 turns white and the yellow
            // marking moves to row 9.
            device.Receive("A0121000 +10.95\r\n");
            Assert.Equal("10.95", AddIn.Cell(sheet, 8, 10));
            Assert.Equal(new[] { "MS-01", "Messschieber", new DateTime(2030, 12, 31).ToShortDateString(), "Ja" },
                Enumerable.Range(12, 4).Select(column => AddIn.Cell(sheet, 8, column)));
            Assert.Equal("1", AddIn.Cell(sheet, 8, 9));
            Assert.Equal("10.95", ribbon.frmDisplaValues.Controls["labelValue"].Text);
            Assert.True(ribbon.frmDisplaValues.Controls["pictureBoxSmilyGreen"].Visible);
            Assert.Equal("16777215", Fill(sheet, 8));
            Assert.Equal("65535", Fill(sheet, 9));

            device.Receive("B0000002 +A1000.0\r");
            Assert.Equal("i.O.", AddIn.Cell(sheet, 9, 10));
            Assert.Equal("Nein", AddIn.Cell(sheet, 9, 15));

            // A sender not in the list is dropped; its row stays the target.
            device.Receive("C9999999 +1.0\r");
            Assert.Equal("", AddIn.Cell(sheet, 10, 10));
            Assert.Equal(10, ribbon.intRowNextValue);
            Assert.Equal("65535", Fill(sheet, 10));

            // Manual entry is the next value of the manual gauge.
            ribbon.editBoxEnterValue.PerformTextChanged("14.5");
            Assert.Equal("14.5", AddIn.Cell(sheet, 10, 10));
            Assert.Equal("HE", AddIn.Cell(sheet, 10, 12));
            Assert.Equal("", ribbon.editBoxEnterValue.Text);
            Assert.Equal("2", AddIn.Cell(sheet, 10, 9));
            Assert.True(ribbon.frmDisplaValues.Controls["pictureBoxSmilyRed"].Visible);
            device.Receive("A0121000 +12.5\r");
            Assert.Equal("12.5", AddIn.Cell(sheet, 11, 10));

            // Once the sample table's rows are used up, a further reading raises one message,
            // switches acquisition off, marks row 12 red and hides the display.
            var shown = AddIn.Answer(() => device.Receive("A0121000 +1.0\r"), AddIn.Ok);
            Assert.Single(shown);
            Assert.False(ribbon.checkBoxDataAcquisitionActive.Checked);
            Assert.Equal("255", Convert.ToString(sheet.Cells[12, 3].Interior.Color)); // red
            Assert.False(ribbon.frmDisplaValues.Visible);

            // Starting again goes on at the first row without a value.
            sheet.Cells[10, 10] = null;
            ribbon.checkBoxDataAcquisitionActive.PerformClick();
            // Row 10 was cleared just before, so the target falls back from row 12 to it.
            Assert.Equal(10, ribbon.intRowNextValue);
            // The second click switches acquisition off again, and row 10's yellow marking returns
            // to white.
            ribbon.checkBoxDataAcquisitionActive.PerformClick();
            Assert.Equal("16777215", Fill(sheet, 10));
        }

        [Fact]
        public void AcquisitionNeedsLicenceAndDataTable()
        {
            TELVATECReportRibbon ribbon = AddIn.Start(true);
            // No project file is loaded here, so the click is refused with one message, the toggle
            // that PerformClick made is undone and no data sheet is taken.
            var shown = AddIn.Answer(() => ribbon.checkBoxDataAcquisitionActive.PerformClick(), AddIn.Ok);
            Assert.Single(shown);
            Assert.False(ribbon.checkBoxDataAcquisitionActive.Checked);
            Assert.Null(ribbon.worksheetDataIn);

            // With intDemoStatus set to -1, the start is refused in the same way.
            ribbon.intDemoStatus = -1;
            shown = AddIn.Answer(() => ribbon.checkBoxDataAcquisitionActive.PerformClick(), AddIn.Ok);
            Assert.Single(shown);
            Assert.False(ribbon.checkBoxDataAcquisitionActive.Checked);
        }

        [Fact]
        public void SettingControlsAreRemembered()
        {
            AddIn.ResetSettings();
            TELVATECReportRibbon ribbon = AddIn.Start(true);
            // Index 3 must give port name COM3, and a fresh Start must restore both, so the choice
            // outlives the ribbon. ResetSettings above keeps earlier runs from deciding the
            // outcome.
            ribbon.dropDownComPort.PerformSelect(3);
            Assert.Equal("COM3", ribbon.strSerialPortName);
            ribbon = AddIn.Start(true);
            Assert.Equal(3, ribbon.dropDownComPort.SelectedItemIndex);
            Assert.Equal("COM3", ribbon.strSerialPortName);

            // From the reset state one click checks the box, and the next start must show it
            // checked with the display form already created.
            ribbon.checkBoxDisplayValues.PerformClick();
            ribbon = AddIn.Start(true);
            Assert.True(ribbon.checkBoxDisplayValues.Checked);
            Assert.NotNull(ribbon.frmDisplaValues);

            // The reader choice is stored the same way: a fresh start keeps
            // boolUseProjectFileReader true.
            ribbon.checkBoxUsePRFFileReader.PerformClick();
            Assert.True(ribbon.boolUseProjectFileReader);
            Assert.True(AddIn.Start(true).boolUseProjectFileReader);
        }
    }
}
