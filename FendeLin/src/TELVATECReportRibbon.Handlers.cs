/*
 * Ribbon event handlers for the report add-in. Each option control copies its new state into a
 * field of the class and into ApplicationSettings, then calls Save so the choice persists.
 * Handlers that touch the workbook, files or outside programs first check intDemoStatus and call
 * ShowMsgDemoStatus instead when it is negative. The unlock button sets that status to 0 once a
 * key passes the license check, which opens those handlers. Acquisition finds the Datentabelle
 * sheet and its next free row, then opens the serial port; values typed into the edit box go
 * through the same receive handler as data from the port.
 */
using System.Diagnostics;
using System.Management;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;



namespace FendeLin
{
    public partial class TELVATECReportRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Unlike the workbook actions below, this opens the header form without any demo-status
        /// check.
        /// </summary>
        private void btnStartHeaderDataForm_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            StartFrmHeaderData();
        }

        private void editBoxEnterValue_TextChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // Empty text is skipped, so an empty box never sends a value on.
            if (editBoxEnterValue.Text != "")
            {
                string strValue = editBoxEnterValue.Text;
                // A typed value of 12.5 becomes the string "00000000 12.5", the same shape as a
                // received line.
                string strReceivedData = string.Format("00000000 {0}", strValue); //Seriennummer und Prüfer Default, da über Config auch ausgefüllt werden kann
                // Channel 0 is passed, so a manual value is handled exactly like data received
                // from the port.
                ucSerialPorts_DataReceived(0, strReceivedData, strValue, "00000000");             
                // Cleared so the box is ready for the next value.
                editBoxEnterValue.Text = "";
            }
        }

        private void checkBoxSaveTestplanCopy_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // The field is what btnSaveTestPlan_Click reads when deciding whether to write a copy.
            boolSaveTestPlanCopy = checkBoxSaveTestplanCopy.Checked;
            ApplicationSettings.checkBoxSaveTestplanCopy = checkBoxSaveTestplanCopy.Checked; //Immer speichern, da Benutzer die Box immer geändert haben könnte zb durch Importierte Settings 
            ApplicationSettings.Save();
        }

        private void checkBoxUsePRFFileReader_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // This field is overridden for the duration of buttonAddFileToSheet_Click and then
            // restored.
            boolUseProjectFileReader = checkBoxUsePRFFileReader.Checked;
            ApplicationSettings.checkBoxUsePRFFileReader = checkBoxUsePRFFileReader.Checked;
            ApplicationSettings.Save();
        }

        private void checkBoxDisplayValues_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // The form is created once, on the first check, and is kept when the box is cleared;
            // ShowHideDisplayValues shows or hides it when acquisition starts or stops.
            if (checkBoxDisplayValues.Checked && frmDisplaValues == null)
            {
                frmDisplaValues = new FormDisplayValues();
            }
            ApplicationSettings.DisplayValues = checkBoxDisplayValues.Checked;
            ApplicationSettings.Save();
        }

        private void dropDownComPort_SelectionChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // The label of the selected item becomes the port name; it is applied only when
            // acquisition next starts, so a port that is already open is not switched.
            strSerialPortName = dropDownComPort.Items[dropDownComPort.SelectedItemIndex].Label;
            ApplicationSettings.SerialPortIndex = dropDownComPort.SelectedItemIndex;
            ApplicationSettings.SerialPortName = strSerialPortName;
            ApplicationSettings.Save();
        }

        /// <summary>
        /// Starts the acquisition into the data table at the first row that awaits a value, or
        /// stops it; the check box is cleared again at the end of data.
        /// </summary>
        private void checkBoxDataAcquisitionActive_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            if (intDemoStatus >= 0)
            {
                if (checkBoxDataAcquisitionActive.Checked)
                {
                    try
                    {
                        // The indexer throws when the sheet is missing; the catch clears the check
                        // box so the ribbon does not show acquisition as active.
                        worksheetDatentabelle = (Worksheet)Globals.ThisAddIn.Application.ActiveWorkbook.Worksheets["Datentabelle"];
                    }
                    catch
                    {
                        checkBoxDataAcquisitionActive.Checked = false;
                        MessageBox.Show("Keine Datentabelle vorhanden!", "TELVATECReportAddIn");
                        return;
                    }
                    worksheetDataIn = worksheetDatentabelle;
                    LoadMeasuringEquipmentList(strMeasuringEquipmentList);

                    // The search starts at row 8 and moves on while both column 1 and column 10
                    // hold a value. If rows 8 to 10 are filled in both and row 11 has column 1 but
                    // no column 10, row 11 becomes the next target.
                    intRowNextValue = 8;
                    while ((object)worksheetDataIn.Cells[intRowNextValue, 1].Value2 != null && (object)worksheetDataIn.Cells[intRowNextValue, 10].Value2 != null)
                    {
                        intRowNextValue++;
                    }
                    // Marks column 3 of the target row; the same cell is passed 0 when acquisition
                    // stops.
                    MarkCell(worksheetDatentabelle, intRowNextValue, 3, 1);

                    // The name is set before opening, so each start uses the current dropdown
                    // choice.
                    ucSerialPorts.ComPortName = strSerialPortName;
                    ucSerialPorts.OpenPort();
                    ShowHideDisplayValues(true);
                }
                else
                {
                    // Stopping relies on worksheetDatentabelle and intRowNextValue as they were
                    // left by the start branch and the data received since.
                    ucSerialPorts.ClosePort();
                    ShowHideDisplayValues(false);
                    MarkCell(worksheetDatentabelle, intRowNextValue, 3, 0);
                }
            }
            else
            {
                // Reset so the box cannot appear checked while in demo state.
                checkBoxDataAcquisitionActive.Checked = false;
                ShowMsgDemoStatus();
            }
        }

        private void btnChangeSaveTesPlanPath_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // The dialog opens at the current folder; on cancel the stored path stays unchanged.
            folderBrowserDialogSave.SelectedPath = strSaveTestPlanCopyPath;
            folderBrowserDialogSave.Description = rm.GetString("DescriptionFolderBrowseDlg");
            if (folderBrowserDialogSave.ShowDialog() == DialogResult.OK)
            {
                strSaveTestPlanCopyPath = folderBrowserDialogSave.SelectedPath;
                ApplicationSettings.SaveTestPlanCopyPath = strSaveTestPlanCopyPath;
                ApplicationSettings.Save();
            }
        }

        private void galleryLanguage_ButtonClick(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // The gallery button's Id is used directly as the language value, so the button ids
            // must be values that SetLanguage accepts.
            strLanguage = e.Control.Id;
            ApplicationSettings.Language = e.Control.Id;
            ApplicationSettings.Save();
            SetLanguage(strLanguage);
        }

        private void buttonAddFileToSheet_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            if (intDemoStatus >= 0)
            {
                // The project file reader is forced while a file is added to the sheet; the user's
                // choice is restored afterwards, also after a cancelled dialog.
                bool boolBackupFlag = boolUseProjectFileReader;
                boolUseProjectFileReader = true;                   
                openFileDialogICP.FileName = ApplicationSettings.LastManuellFileOpen;
                openFileDialogICP.InitialDirectory = ApplicationSettings.LastManualInfraConvertDir;
                openFileDialogICP.Filter = rm.GetString("OpenFileDialogICPLoadFileFilterICP");
                openFileDialogICP.FilterIndex = ApplicationSettings.LastManuellFileFilterIndex; 
                openFileDialogICP.Multiselect = false;
                if (openFileDialogICP.ShowDialog() == DialogResult.OK)
                {                  
                    // True adds the file to the current sheet; the plain load button passes false.
                    LoadFile(openFileDialogICP.FileNames, true);
                }
                boolUseProjectFileReader = boolBackupFlag;
                // These are written even when the dialog was cancelled, in which case they keep
                // the preset values.
                ApplicationSettings.LastManuellFileOpen = openFileDialogICP.FileName;
                ApplicationSettings.LastManuellFileFilterIndex = openFileDialogICP.FilterIndex;
                // GetDirectoryName would reject an empty path, so the folder is only stored when a
                // name is present.
                if (!string.IsNullOrEmpty(openFileDialogICP.FileName))
                {
                    ApplicationSettings.LastManualInfraConvertDir = System.IO.Path.GetDirectoryName(openFileDialogICP.FileName);
                }
                ApplicationSettings.Save();
            }
            else
            {
                ShowMsgDemoStatus();

            }
        }
        
        private void buttonLoadFile_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            if (intDemoStatus >= 0)
            {
                // Unlike the add button, the chosen file and folder are not written back to the
                // settings here.
                openFileDialogICP.FileName = ApplicationSettings.LastManuellFileOpen;
                openFileDialogICP.InitialDirectory = ApplicationSettings.LastManualInfraConvertDir;
                openFileDialogICP.Filter = rm.GetString("OpenFileDialogICPLoadFileFilterICP");
                openFileDialogICP.FilterIndex = ApplicationSettings.LastManuellFileFilterIndex;
                openFileDialogICP.Multiselect = false;
                if (openFileDialogICP.ShowDialog() == DialogResult.OK)
                {
                    // A new data table, read with the user's reader choice.
                    LoadFile(openFileDialogICP.FileNames, false);
                }
            }
            else
            {
                ShowMsgDemoStatus();
            }
        }

        private void btnSaveTestPlan_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            if (intDemoStatus >= 0)
            {
                Workbook objWorkbook = Globals.ThisAddIn.Application.ActiveWorkbook;
                // The workbook is saved first, so the copy matches the saved state. A folder of
                // D:\Backup and a workbook named Plan.xlsx give D:\Backup\Plan.xlsx.
                objWorkbook.Save();
                if (boolSaveTestPlanCopy)
                {
                    if (System.IO.Directory.Exists(strSaveTestPlanCopyPath))
                    {
                        objWorkbook.SaveCopyAs(strSaveTestPlanCopyPath + @"\" + objWorkbook.Name);
                    }
                    else
                    {
                        // On a missing folder only the copy is skipped; the workbook itself has
                        // already been saved.
                        MessageBox.Show(string.Format("Der Ordner {0} existiert nicht.", strSaveTestPlanCopyPath), "TELVATECReportAddIn");
                    }
                }
            }
            else
            {
                ShowMsgDemoStatus();
            }
        }

        private void btnStartInfraConvert_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            if (intDemoStatus >= 0)
            {
                // Checked first so Process.Start is not called on a file that is not there.
                if (System.IO.File.Exists(strInfraConvertFile))
                {
                    Process.Start(strInfraConvertFile);
                }
                else
                {
                    MessageBox.Show("Der Konverter wurde nicht gefunden.", "TELVATECReportAddIn");
                }
            }
            else
            {
                ShowMsgDemoStatus();
            }
        }

        /// <summary>
        /// Opens the report list in the program for its file type and reads it again once that
        /// program has ended.
        /// </summary>
        private void btnEditReportList_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            if (intDemoStatus >= 0)
            {
                // Process.Start can return null when no new process is started, for example when
                // an already running program takes the file. In that case the list is read again
                // at once, without waiting.
                using (Process objProcess = Process.Start(strReportListName))
                {
                    if (objProcess != null)
                    {
                        // This blocks Excel until the editor is closed, so the list is only
                        // re-read after editing ends.
                        objProcess.WaitForExit();
                    }
                }
                ReadReportList();
            }
            else
            {
                ShowMsgDemoStatus();
            }
        }

        private void btnUnlock_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // The box is prefilled with the stored key; a cancelled box returns an empty string,
            // which is then checked like any other key.
            string strKey = Microsoft.VisualBasic.Interaction.InputBox("Registrierschlüssel:", "TELVATECReportAddIn", ApplicationSettings.RegistrationKey);
            CheckLicens LicenseCheck = new CheckLicens();
            // Only a result of 1 is accepted. The key is stored and intDemoStatus set to 0, which
            // opens the gated handlers for the rest of the session.
            if (LicenseCheck.CheckLicense(strKey) == 1)
            {
                ApplicationSettings.RegistrationKey = strKey;
                ApplicationSettings.Save();
                intDemoStatus = 0;
            }
            else
            {
                MessageBox.Show("Der Registrierschlüssel ist nicht gültig.", "TELVATECReportAddIn");
            }
        }

        private void buttonHelpInfo_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // The address comes from the resource manager and is opened without a demo-status
            // check.
            Process.Start(rm.GetString("URLButtonHelpInfo"));
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is only disposed on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
