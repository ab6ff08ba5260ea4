using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FendeLin;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts the add-in as the host does, and answers its modal dialogs from the test.
    /// </summary>
    public static class AddIn
    {
        public static readonly string DataPath = TELVATECReportRibbon.strDataPath.Replace('\\', '/');

        /// <summary>
        /// A new workbook, the add-in and its ribbon; licensed sets the demo status the check
        /// would set for an accepted key, before Load. The settings are read from their store
        /// again, as a new Excel session would.
        /// </summary>
        public static TELVATECReportRibbon Start(bool licensed, string specialSettings = "", Excel.Application application = null)
        {
            FendeLin.Properties.Settings.Default.Reload();
            if (application == null)
            {
                application = new Excel.Application();
                application.Workbooks.Add();
            }
            new ThisAddIn(application);
            TELVATECReportRibbon ribbon = new TELVATECReportRibbon();
            ribbon.strSpecialSettingsFileName = Temp(".txt");
            File.WriteAllText(ribbon.strSpecialSettingsFileName, specialSettings);
            if (licensed)
                ribbon.intDemoStatus = 0;
            ribbon.PerformLoad();
            return ribbon;
        }

        /// <summary>
        /// Stores the defaults of the settings, as on a machine where the add-in never ran. Mono's
        /// Reset does not save, and saves a value reset to its default only once it is set.
        /// </summary>
        public static void ResetSettings()
        {
            FendeLin.Properties.Settings.Default.Reset();
            foreach (System.Configuration.SettingsPropertyValue value in FendeLin.Properties.Settings.Default.PropertyValues)
                value.PropertyValue = value.PropertyValue;
            FendeLin.Properties.Settings.Default.Save();
        }

        public static string Temp(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
        }

        public static string Write(string extension, string text)
        {
            string file = Temp(extension);
            File.WriteAllText(file, text);
            return file;
        }

        /// <summary>A .prf test plan: two features, the second counted twice by its comment.</summary>
        public static string Prf()
        {
            return Write(".prf", "P1\tQ\tLinear\tL1\t20 ±0.1\t20\t0.1\t-0.1\t\t1\t\tKommentar\t\t\t\t\t\t\t\t\t77\t\n"
                + "P2\tQ\tDiameter\tL2\tØ8\t8\t0.05\t0\t\t2\t\tBohrung (2x)\t\t\t\t\t\t\t\t\t99\t\n");
        }

        public static string Cell(Excel.Worksheet sheet, int row, int column)
        {
            return sheet.Cells[row, column].Text;
        }

        public static Excel.Worksheet Sheet(string name)
        {
            return (Excel.Worksheet)Globals.ThisAddIn.Application.ActiveWorkbook.Worksheets[name];
        }

        /// <summary>
        /// Runs action; each modal dialog it opens is handed to the next answer, which closes it.
        /// Returns the captions of the dialogs answered.
        /// </summary>
        public static List<string> Answer(Action action, params Action<Form>[] answers)
        {
            List<string> shown = new List<string>();
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal && form.Visible && shown.Count < answers.Length)
                    {
                        shown.Add(form.Text);
                        answers[shown.Count - 1](form);
                        return;
                    }
                }
            };
            Application.Idle += idle;
            try
            {
                action();
            }
            finally
            {
                Application.Idle -= idle;
            }
            return shown;
        }

        public static void Ok(Form form)
        {
            form.DialogResult = DialogResult.OK;
        }

        /// <summary>Clicks the dialog's accept button, such as a file dialog's Open.</summary>
        public static void Accept(Form form)
        {
            form.AcceptButton.PerformClick();
        }

        public static void Cancel(Form form)
        {
            form.DialogResult = DialogResult.Cancel;
        }
    }
}
