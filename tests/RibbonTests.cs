/*
 * Checks the ribbon after AddIn.Start: the expired demo, the special settings, the customer set
 * file and the files Start creates, the language gallery, how LoadFile lays out the Datentabelle
 * sheet, the header data form and the stored save-copy settings. Settings are saved between
 * Starts, so a second Start shows what the first one stored.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FendeLin;
using Xunit;

namespace Tests
{
    public class RibbonTests
    {
        [Fact]
        public void StartInExpiredDemo()
        {
            TELVATECReportRibbon ribbon = null;
            // An unlicensed Start shows exactly one message, answered with Ok, and leaves the demo
            // status at -1.
            var shown = AddIn.Answer(() => ribbon = AddIn.Start(false), AddIn.Ok);
            Assert.Equal(new[] { "TELVATECReportAddIn" }, shown);
            Assert.Equal(-1, ribbon.intDemoStatus);
            Assert.True(ribbon.btnUnlock.Visible);
            Assert.StartsWith("Demoversion ", ribbon.groupTELVATECReports.Label);
            // Entry 0 is --- and entries 1 to 255 are COM1 to COM255, 256 in all.
            Assert.Equal(256, ribbon.dropDownComPort.Items.Count);
            Assert.Equal("---", ribbon.dropDownComPort.Items[0].Label);
            Assert.Equal("COM255", ribbon.dropDownComPort.Items[255].Label);

            // In the expired demo, adding a file only shows a message and creates no Datentabelle
            // sheet, so looking it up throws.
            shown = AddIn.Answer(() => ribbon.buttonAddFileToSheet.PerformClick(), AddIn.Ok);
            Assert.Single(shown);
            Assert.Throws<ArgumentException>(() => AddIn.Sheet("Datentabelle"));
        }

        [Fact]
        public void StartReadsSpecialSettingsCustomerLayoutAndCreatesFiles()
        {
            string reportList = AddIn.Write(".txt", "// Kommentar\nBericht A\nBericht B\n");
            Directory.CreateDirectory(AddIn.DataPath);
            string setFile = AddIn.DataPath + "/FendeLin.set";
            byte[] set = new byte[1024];
            set[3] = 200;
            set[103] = 57; // (200 + 57) wraps to 1
            File.WriteAllBytes(setFile, set);
            try
            {
                // Each line is key:=value: the // line is ignored, values are lowercased, and only
                // the first := splits, so ja:=nein stays whole.
                TELVATECReportRibbon ribbon = AddIn.Start(true, "// customer:=alt\ncustomer:=KundeX\nunbekannt:=1\nreportlist:=" + reportList
                    + "\nloadmaindrawingimage:=Ja:=Nein\nfeaturetypesfilepath:=/TMP/Typen.xml\n");
                Assert.Equal("kundex", ribbon.strSpecialSettingName);
                Assert.Equal(reportList, ribbon.strReportListName);
                Assert.Equal("ja:=nein", ribbon.strLoadMainDrawingImage);
                Assert.Equal("/tmp/typen.xml", ribbon.strFeatureTypesFilePath);
                // The report list's own // line is skipped, which leaves two reports.
                Assert.Equal(new[] { "Bericht A", "Bericht B" }, ribbon.arReportList);

                // The set file's bytes give customer version 1, which hides the groups and the
                // buttons checked below.
                Assert.Equal(1, ribbon.intCustomerVersion);
                Assert.False(ribbon.groupDataAcquisition.Visible);
                Assert.False(ribbon.groupHeaderData.Visible);
                Assert.False(ribbon.btnEditReportList.Visible);
                Assert.False(ribbon.boxChangeSaveTesPlan.Visible);
                Assert.False(ribbon.groupAttributiv.Visible);
                Assert.StartsWith("TELVATEC Report ", ribbon.groupTELVATECReports.Label);
            }
            finally
            {
                // Removing the set file lets the next Start, and later tests, see the full
                // version.
                File.Delete(setFile);
            }

            // Without a set file or special settings, all groups show, and Start creates the
            // default report list and the ListeMesswerkzeuge workbook in the data folder.
            TELVATECReportRibbon full = AddIn.Start(true);
            Assert.True(full.groupDataAcquisition.Visible);
            Assert.True(full.groupHeaderData.Visible);
            // The path is compared with forward slashes, as DataPath is.
            Assert.Equal(AddIn.DataPath + "/ReportList.txt", full.strReportListName.Replace('\\', '/'));
            Assert.True(File.Exists(AddIn.DataPath + "/ReportList.txt"));
            // The third argument opens the workbook read-only; C1 of its first sheet shows that
            // Start wrote it.
            var list = Globals.ThisAddIn.Application.Workbooks.Open(AddIn.DataPath + "/ListeMesswerkzeuge.xlsx", Type.Missing, true, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            Assert.Equal("Sender-ID", AddIn.Cell((Microsoft.Office.Interop.Excel.Worksheet)list.Worksheets[1], 1, 3));
        }

        [Fact]
        public void GallerySwitchesLanguageAndRemembersIt()
        {
            TELVATECReportRibbon ribbon = AddIn.Start(true);
            // The id of the gallery button selects the language, and the labels change at once.
            ribbon.galleryLanguage.PerformButtonClick("btnEnglish");
            Assert.Equal("Load test plan", ribbon.buttonLoadFile.Label);
            Assert.Equal("Unlock", ribbon.btnUnlock.Label);
            Assert.Equal("Choose language", ribbon.galleryLanguage.ScreenTip);

            // A new Start reads the stored choice, so the labels stay English.
            ribbon = AddIn.Start(true);
            Assert.Equal("Add test plan", ribbon.buttonAddFileToSheet.Label);

            ribbon.galleryLanguage.PerformButtonClick("btnGerman");
            Assert.Equal("Prüfplan laden", ribbon.buttonLoadFile.Label);
            // The stored Language value is the id of the chosen gallery button.
            Assert.Equal("btnGerman", AddIn.Start(true).ApplicationSettings.Language);
        }

        [Fact]
        public void LoadFileFillsTheDataTable()
        {
            TELVATECReportRibbon ribbon = AddIn.Start(true);
            // The Default format {0} ({2}) gives the text followed by the H7 string, as row 8
            // shows.
            ribbon.FormatFileName = SettingsReaderTests.WriteFile("<ApplicationSettings><Format><Setting key=\"Default\" value=\"{0} ({2})\" /></Format></ApplicationSettings>");
            // Maps type id 77, which every sample feature carries, to Bohrung for column 7.
            ribbon.strFeatureTypesFilePath = SettingsReaderTests.WriteFile("<ApplicationSettings><FeatureTypes><Setting key=\"77\" value=\"Bohrung\" /></FeatureTypes></ApplicationSettings>");
            string icp = IcpFile.Sample();
            ribbon.boolUseProjectFileReader = true;
            // true appends, but onto an empty sheet the data starts at row 8, below the header
            // block.
            ribbon.LoadFile(new[] { icp }, true);

            var sheet = AddIn.Sheet("Datentabelle");
            Assert.Equal("Datentabelle", ribbon.worksheetDataIn.Name);
            // Header fields go to row 1 as label and value pairs, such as Teilenummer in B1 and
            // 4711 in C1; C4 holds the source file's name.
            Assert.Equal("Teilenummer", AddIn.Cell(sheet, 1, 2));
            Assert.Equal("4711", AddIn.Cell(sheet, 1, 3));
            Assert.Equal(Path.GetFileName(icp), AddIn.Cell(sheet, 4, 3));
            Assert.Equal("Z-100", AddIn.Cell(sheet, 1, 7));
            Assert.Equal("Prüfer", AddIn.Cell(sheet, 1, 9));
            Assert.Equal("", AddIn.Cell(sheet, 1, 10));
            Assert.Equal("Messwert", AddIn.Cell(sheet, 7, 10));
            // Feature 2 twice, deleted feature 3 skipped.
            Assert.Equal(new[] { "1", "2", "2", "4", "" }, Enumerable.Range(8, 5).Select(row => AddIn.Cell(sheet, row, 1)));
            Assert.Equal("M1", AddIn.Cell(sheet, 8, 2));
            Assert.Equal("Ø12,5 H7 (H7)", AddIn.Cell(sheet, 8, 3));
            Assert.Equal("11", AddIn.Cell(sheet, 8, 4));
            Assert.Equal("Bohrung", AddIn.Cell(sheet, 8, 7));
            Assert.Equal("Kommentar 1", AddIn.Cell(sheet, 8, 8));

            // Column 9 rates column 10 against nominal 11 +0.1 -0.2.
            Assert.Equal("", AddIn.Cell(sheet, 8, 9));
            // The limits are 11.1 and 10.8: 10.9 lies inside and gives 1, 10.7 and 11.2 lie
            // outside and give 2, and the texts i.O. and n.i.O. give 1 and 2.
            foreach (var rating in new[] { new[] { "10.9", "1" }, new[] { "10.7", "2" }, new[] { "11.2", "2" }, new[] { "i.O.", "1" }, new[] { "n.i.O.", "2" } })
            {
                sheet.Cells[8, 10] = rating[0];
                Assert.Equal(rating[1], AddIn.Cell(sheet, 8, 9));
            }

            // A second file appends; one that cannot be read is named and the others go on.
            ribbon.boolUseProjectFileReader = false;
            // The first name is a temp path that was never written, so it brings one message, and
            // the Prf still appends after row 11.
            var shown = AddIn.Answer(() => ribbon.LoadFile(new[] { AddIn.Temp(".prf"), AddIn.Prf() }, true), AddIn.Ok);
            Assert.Single(shown);
            Assert.Equal(new[] { "4", "P1", "P2", "P2", "" }, Enumerable.Range(11, 5).Select(row => AddIn.Cell(sheet, row, 1)));
            Assert.Equal("Ø8", AddIn.Cell(sheet, 13, 3));
            Assert.Equal("ID nicht gefunden!", AddIn.Cell(sheet, 13, 7));
            // Appending keeps the header of the first file.
            Assert.Equal("4711", AddIn.Cell(sheet, 1, 3));

            // Without adding, the old rows go and the header is the new file's.
            ribbon.LoadFile(new[] { AddIn.Prf() }, false);
            // The Prf has no header block, so C1 is cleared; its rows replace all earlier ones,
            // and the value entered in J8 goes with them.
            Assert.Equal(new[] { "P1", "P2", "P2", "" }, Enumerable.Range(8, 4).Select(row => AddIn.Cell(sheet, row, 1)));
            Assert.Equal("", AddIn.Cell(sheet, 8, 10));
            Assert.Equal("", AddIn.Cell(sheet, 12, 1));
            Assert.Equal("", AddIn.Cell(sheet, 1, 3));
        }

        [Fact]
        public void HeaderDataFormWritesBackOnOkOnly()
        {
            TELVATECReportRibbon ribbon = AddIn.Start(true);
            ribbon.boolUseProjectFileReader = true;
            ribbon.LoadFile(new[] { IcpFile.Sample() }, false);
            FormEnterHeaderData seen = null;
            // The form shows label and value pairs, and Text_1 holds the part number from the
            // sample header.
            AddIn.Answer(() => ribbon.btnStartHeaderDataForm.PerformClick(), form =>
            {
                seen = (FormEnterHeaderData)form;
                Assert.Equal("Teilenummer", seen.Label_1);
                Assert.Equal("Zeichnungsnummer", seen.Label_6);
                Assert.Equal("Bemerkung", seen.Label_15);
                Assert.Equal("4711", seen.Text_1);
                Assert.Equal("C", seen.Text_7);
                seen.Text_11 = "Meier";
                // Ok writes Text_11 to J1, the value cell beside the Prüfer label.
                AddIn.Ok(form);
            });
            Assert.NotNull(seen);
            var sheet = AddIn.Sheet("Datentabelle");
            Assert.Equal("Meier", AddIn.Cell(sheet, 1, 10));
            Assert.Equal("4711", AddIn.Cell(sheet, 1, 3));

            AddIn.Answer(() => ribbon.btnStartHeaderDataForm.PerformClick(), form =>
            {
                ((FormEnterHeaderData)form).Text_11 = "Schulz";
                // Cancel discards the edit, so J1 keeps the value from the first pass.
                AddIn.Cancel(form);
            });
            Assert.Equal("Meier", AddIn.Cell(sheet, 1, 10));
        }

        [Fact]
        public void SaveCopyCheckBoxAndFolderAreStored()
        {
            // Storing the defaults makes the checkbox start from its default, so one click turns
            // it on.
            AddIn.ResetSettings();
            TELVATECReportRibbon ribbon = AddIn.Start(true);
            ribbon.checkBoxSaveTestplanCopy.PerformClick();
            Assert.True(ribbon.boolSaveTestPlanCopy);
            // A new Start reloads the settings, so a checked box here means the state was saved.
            Assert.True(AddIn.Start(true).checkBoxSaveTestplanCopy.Checked);

            string folder = Path.GetTempPath().TrimEnd('/');
            ribbon.strSaveTestPlanCopyPath = folder;
            // The one dialog the button opens is accepted with Ok, and the next Start shows that
            // the folder was stored.
            var shown = AddIn.Answer(() => ribbon.btnChangeSaveTesPlanPath.PerformClick(), AddIn.Ok);
            Assert.Single(shown);
            Assert.Equal(folder, AddIn.Start(true).strSaveTestPlanCopyPath);
        }
    }
}
