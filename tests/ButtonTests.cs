/*
 * Drives the ribbon's buttons through their click handlers, with AddIn.Answer closing each modal
 * dialog a click opens and returning the captions, so a test can check how many dialogs appeared.
 * Shell scripts written by Script act as the external converter and as a report list that edits
 * itself, so a started process leaves a trace the test can check.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FendeLin;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Tests
{
    public class ButtonTests
    {
        /// <summary>An executable shell script; Mono starts such a file itself.</summary>
        static string Script(string extension, string body)
        {
            // The shebang line lets the file run as a program, and the closing exit 0 makes the
            // script end with success whatever its body did.
            string file = AddIn.Write(extension, "#!/bin/sh\n" + body + "\nexit 0\n");
            // WaitForExit keeps the caller from starting the file before chmod has made it
            // executable.
            Process.Start("chmod", "+x " + file).WaitForExit();
            return file;
        }

        static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Polls every 50 ms for at most 10 s and returns quietly on timeout, so callers assert
            // the condition themselves afterwards.
            while (!condition() && watch.ElapsedMilliseconds < 10000)
                Thread.Sleep(50);
        }

        [Fact]
        public void LoadAndAddTestPlanThroughTheFileDialog()
        {
            TELVATECReportRibbon ribbon = AddIn.Start(true);
            ribbon.boolUseProjectFileReader = false;
            // Loading two files first gives six data rows, so the click below must replace them
            // and leave only the rows of one file.
            ribbon.LoadFile(new[] { AddIn.Prf(), AddIn.Prf() }, false);
            ribbon.ApplicationSettings.LastManuellFileOpen = AddIn.Prf();
            // The dialog opens on LastManuellFileOpen, so Accept loads that one file; P2 fills two
            // rows because its comment says (2x).
            var shown = AddIn.Answer(() => ribbon.buttonLoadFile.PerformClick(), AddIn.Accept);
            Assert.Single(shown);
            var sheet = AddIn.Sheet("Datentabelle");
            Assert.Equal(new[] { "P1", "P2", "P2", "" }, Enumerable.Range(8, 4).Select(row => AddIn.Cell(sheet, row, 1)));
            Assert.False(ribbon.boolUseProjectFileReader);

            // Adding a test plan reads it as a project file and appends it.
            ribbon.ApplicationSettings.LastManuellFileOpen = IcpFile.Sample();
            // The add goes below row 10: feature 1, feature 2 twice for its multi count, and
            // feature 4, with deleted feature 3 left out; the flag stays false.
            AddIn.Answer(() => ribbon.buttonAddFileToSheet.PerformClick(), AddIn.Accept);
            Assert.Equal(new[] { "P2", "1", "2", "2", "4", "" }, Enumerable.Range(10, 6).Select(row => AddIn.Cell(sheet, row, 1)));
            Assert.False(ribbon.boolUseProjectFileReader);

            // With the demo expired, the button shows one message box instead of the file dialog.
            ribbon.intDemoStatus = -1;
            shown = AddIn.Answer(() => ribbon.buttonLoadFile.PerformClick(), AddIn.Ok);
            Assert.Equal(new[] { "TELVATECReportAddIn" }, shown);
        }

        [Fact]
        public void SaveTestPlanWritesWorkbookAndCopy()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Pruefplan.xlsx");
            var book = new ClosedXML.Excel.XLWorkbook();
            book.AddWorksheet("Tabelle1");
            book.SaveAs(file);
            var application = new Excel.Application();
            application.Workbooks.Open(file, Type.Missing, false, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            TELVATECReportRibbon ribbon = AddIn.Start(true, "", application);
            ribbon.boolUseProjectFileReader = true;
            ribbon.LoadFile(new[] { IcpFile.Sample() }, false);

            string copyFolder = Path.Combine(folder, "Kopie");
            ribbon.boolSaveTestPlanCopy = true;
            ribbon.strSaveTestPlanCopyPath = copyFolder;
            // With the copy folder missing, the save still writes the workbook, shows one message
            // and creates no folder.
            var shown = AddIn.Answer(() => ribbon.btnSaveTestPlan.PerformClick(), AddIn.Ok);
            Assert.Single(shown);
            Assert.Equal("4711", new ClosedXML.Excel.XLWorkbook(file).Worksheet("Datentabelle").Cell(1, 3).GetFormattedString());
            Assert.False(Directory.Exists(copyFolder));

            Directory.CreateDirectory(copyFolder);
            // Once the folder exists, no dialog appears and the copy keeps the workbook's file
            // name; M1 is feature 1's label in row 8.
            shown = AddIn.Answer(() => ribbon.btnSaveTestPlan.PerformClick(), AddIn.Ok);
            Assert.Empty(shown);
            Assert.Equal("M1", new ClosedXML.Excel.XLWorkbook(Path.Combine(copyFolder, "Pruefplan.xlsx")).Worksheet("Datentabelle").Cell(8, 2).GetFormattedString());
        }

        [Fact]
        public void ConverterStartsOnlyWhenFound()
        {
            TELVATECReportRibbon ribbon = AddIn.Start(true);
            Assert.Equal("", ribbon.strInfraConvertFile);
            // No converter was found at Start, so the click reports this in one dialog.
            var shown = AddIn.Answer(() => ribbon.btnStartInfraConvert.PerformClick(), AddIn.Ok);
            Assert.Single(shown);

            string marker = AddIn.Temp(".txt");
            ribbon.strInfraConvertFile = Script(".exe", "touch " + marker);
            shown = AddIn.Answer(() => ribbon.btnStartInfraConvert.PerformClick(), AddIn.Ok);
            Assert.Empty(shown);
            // The process runs on its own, so the test polls for the marker rather than expecting
            // it at once.
            WaitFor(() => File.Exists(marker));
            Assert.True(File.Exists(marker));
        }

        [Fact]
        public void ReportListIsReadAgainAfterEditing()
        {
            TELVATECReportRibbon ribbon = AddIn.Start(true);
            // The list plays its own editor: it appends a report and ends.
            ribbon.strReportListName = Script(".txt", "// Berichte\necho Bericht C >> \"$0\"");
            // The assertion follows at once, so the click must wait for the started editor to end
            // before the list is read again.
            ribbon.btnEditReportList.PerformClick();
            Assert.Equal("Bericht C", ribbon.arReportList.Last());
        }

        [Fact]
        public void UnlockRefusesTheKey()
        {
            TELVATECReportRibbon ribbon = null;
            AddIn.Answer(() => ribbon = AddIn.Start(false), AddIn.Ok);
            string key = ribbon.ApplicationSettings.RegistrationKey;
            // The first dialog takes the key in its first text box; the second dialog, answered
            // with Ok, is the message that follows.
            var shown = AddIn.Answer(() => ribbon.btnUnlock.PerformClick(), form =>
            {
                form.Controls.OfType<TextBox>().First().Text = "ABCD-1234";
                AddIn.Ok(form);
            }, AddIn.Ok);
            Assert.Equal(2, shown.Count);
            // A refused key leaves the demo expired and the stored key unchanged.
            Assert.Equal(-1, ribbon.intDemoStatus);
            Assert.Equal(key, ribbon.ApplicationSettings.RegistrationKey);
        }
    }
}
