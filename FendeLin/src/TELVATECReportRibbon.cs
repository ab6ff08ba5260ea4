/*
 * Drives the ribbon of an Excel add-in. On load it reads a key:=value settings file and derives a
 * customer version from a binary file, which decides which ribbon groups and buttons are visible.
 * It then applies language resources and saved settings, fills the COM port drop-down and, unless
 * the demo status has turned negative, locates an external converter through the registry and
 * loads the report list. Serial readings arrive in ucSerialPorts_DataReceived, which matches the
 * sender ID against arMeasuringEquipment through FindMeasuringEquipment, writes the reading into
 * row intRowNextValue of worksheetDataIn and advances that row. A values form, created only at
 * load, mirrors the latest reading.
 */
namespace FendeLin
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.IO;
    using System.IO.Ports;
    using System.Management;
    using System.Text;
    using System.Windows.Forms;
    using Excel = Microsoft.Office.Interop.Excel;
    using TELVATEC.infraCONVERT.ProjectFileReader;
    using Microsoft.Office.Tools.Ribbon;
    using Microsoft.Office.Interop.Excel;
    using Microsoft.Win32;
	using System.Reflection;
	using System.Resources;


    public partial class TELVATECReportRibbon
    {

		
		#region delegates

		/// <summary>
		/// Has the same signature as ShowHideDisplayValues, so that method can hand itself to
		/// Control.Invoke.
		/// </summary>
		public delegate void ShowHideDisplayValuesCallback(bool boolShow);

		/// <summary>
		/// Does nothing while frmDisplaValues is null, which holds unless the display-values option
		/// was on at load. When called from a thread other than the form's UI thread, it re-enters
		/// itself on that thread through Invoke and then takes the Show/Hide branch there.
		/// </summary>
		public void ShowHideDisplayValues(bool boolShow)
		{
			if (frmDisplaValues != null)
			{
				if (frmDisplaValues.InvokeRequired)
				{
					ShowHideDisplayValuesCallback d = new ShowHideDisplayValuesCallback(ShowHideDisplayValues);
					// Invoke blocks the calling thread until the UI thread has run the call.
					frmDisplaValues.Invoke(d, new object[] { boolShow });
				}
				else
				{
					if (boolShow == true)
					{
						frmDisplaValues.Show();
					}
					else
					{
						frmDisplaValues.Hide();
					}
				}
			}
		}

		/// <summary>
		/// Unlike ShowHideDisplayValues, this sets the ribbon group visibility directly, with no
		/// marshalling to the UI thread.
		/// </summary>
		public void ShowHideDisplayAttributiv(bool boolShow)
		{
			this.groupAttributiv.Visible = boolShow;
		}
		#endregion

		#region Methoden

		/// <summary>
		/// The default text matches case 1, so any intDemoStatus value produces the same message.
		/// </summary>
		private void ShowMsgDemoStatus()
		{
			string strMsg = "Demoversion abgelaufen.";

			switch (intDemoStatus)
			{
				case 1:
					strMsg = "Demoversion abgelaufen.";
					break;
			}

			MessageBox.Show(strMsg, "TELVATECReportAddIn");
		}
		#endregion

		/// <summary>
		/// Leaves every field untouched when the file is missing. Any exception is only logged.
		/// Values for customer, loadmaindrawingimage and featuretypesfilepath are lowercased, while
		/// reportlist keeps its case; unknown keys are ignored. Example: "ReportList:=Reports.xml"
		/// stores "Reports.xml", but "Customer:=ABC" stores "abc".
		/// </summary>
		private void LoadSpecialSettings()
		{
			LogFileClass.Instance.WriteToFile("LoadSpecialSettings.");
			try
			{
				if (System.IO.File.Exists(strSpecialSettingsFileName))
				{



					string s = "";
					string[] strCommand;
					string[] separators = { ":=" };
					// Open the file.
					System.IO.StreamReader file = new System.IO.StreamReader(strSpecialSettingsFileName);
					while (file.Peek() >= 0)
					{     // Auslesen der einzelnen Zeilen bis zum Ende der Datei
						s = file.ReadLine();                   // Einlesen der nächsten Zeile   
						// Only lines that start exactly with "//" are skipped; "  // x" with
						// leading spaces is parsed as a command. An empty line yields -1 here,
						// splits to a single empty key and matches no case.
						if (s.IndexOf("//") != 0)
						{    // Behandlung der Kommentarzeilen überspringen

							// A count of 2 keeps later separators in the value: "a:=b:=c" gives
							// key "a" and value "b:=c". A line without ":=" yields one element, so
							// a bare key is matched but sets nothing.
							strCommand = s.Split(separators, 2, StringSplitOptions.None);
							if (strCommand.Length >= 1)
							{
								switch (strCommand[0].ToLower())
								{
									case "customer":
										if (strCommand.Length >= 2)
										{
											strSpecialSettingName = strCommand[1].ToLower();
										}
										// Inside a switch, continue applies to the enclosing while
										// loop and moves on to the next line.
										continue;
									case "reportlist":
										if (strCommand.Length >= 2)
										{
											strReportListName = strCommand[1];
										}
										continue;
									case "loadmaindrawingimage":
										if (strCommand.Length >= 2)
										{
											strLoadMainDrawingImage = strCommand[1].ToLower();
										}
										continue;
									case "featuretypesfilepath":
										if (strCommand.Length >= 2)
										{
											strFeatureTypesFilePath = strCommand[1].ToLower();
										}
										continue;
								}
							}
						}
					}
					file.Close();
					file.Dispose();
				}
			}
			catch (Exception ex)
			{
				LogFileClass.Instance.WriteToFile(string.Format("LoadSpecialSettings - {0}", ex.Message));
			}
		}

        /// <summary>
        /// The settings file is read first, before the customer version, language, ribbon settings,
        /// license state and registry lookup are applied in that order. The report list is read
        /// last, and only when the demo status is not negative.
        /// </summary>
        private void TELVATECReportRibbon_Load(object sender, RibbonUIEventArgs e)
        {
			LogFileClass.Instance.WriteToFile("Ribbon load.");

			LoadSpecialSettings();

			// The close handler disposes the log singleton when the ribbon closes.
			this.Close += new System.EventHandler(this.TELVATECReportRibbon_Close);

			string strPathAndFileName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\TELVATEC GmbH\TELVATECExcelReport\FendeLin.set";
			#region Kundenversion Abfrage
			try
			{

				if (System.IO.File.Exists(strPathAndFileName))
				{
					using (System.IO.FileStream s = System.IO.File.OpenRead(strPathAndFileName))
					{
						byte[] b = new byte[1024];
						// intCustomerVersion changes only when the file exists and a single Read
						// returns 1024 bytes. Otherwise, and on any swallowed exception, it keeps
						// its prior value.
						if (s.Read(b, 0, b.Length) >= 1024)
						{
							// The byte cast wraps the sum: 200 + 100 = 300 becomes 44.
							intCustomerVersion = (byte)(b[103] + b[3]);
						}
						s.Close();
						s.Dispose();
					}
				}
			}
			catch
			{
			}
			#endregion

			DateTime LaufDatum = DateTime.Now;
			// The expiry moment that the current time LaufDatum is compared against further down.
			DateTime DemoDatum = new DateTime(2011, 7, 30, 23, 59, 59);     //Ablaufdatum

			ucSerialPorts.DataReceived += new UserControlSerialPorts.FireDataReceived(ucSerialPorts_DataReceived);
			strPathAndFileName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\TELVATEC GmbH\TELVATECExcelReport\CompanyImage.bmp";


            // Unknown versions fall to default, which sets the same controls as case 2. Only case
            // 4 makes btnUnlock visible here. Case 0 leaves the save-copy controls and
            // groupDataAcquisition as the designer set them.
            switch (intCustomerVersion)
            {
                case 0:
                    btnEditReportList.Visible           = true;
                    groupHeaderData.Visible             = true;
                    break;

                case 1:
                    btnEditReportList.Visible           = false;
                    this.checkBoxUsePRFFileReader.Visible = false;
                    groupDataAcquisition.Visible        = false;
                    this.groupHeaderData.Visible        = false;
                    this.checkBoxSaveTestplanCopy.Visible = false;
                    this.btnChangeSaveTesPlanPath.Visible = false;
                    this.boxChangeSaveTesPlan.Visible = false;
                    break;

                case 2:
                    groupDataAcquisition.Visible        = false;
                    this.groupHeaderData.Visible        = false;
                    btnEditReportList.Visible           = false;
                    this.checkBoxSaveTestplanCopy.Visible   = true;
                    this.btnChangeSaveTesPlanPath.Visible   = true;
                    this.boxChangeSaveTesPlan.Visible       = true;
                    break;

                case 3:
                    btnEditReportList.Visible               = true;
                    this.groupHeaderData.Visible            = false;
                    groupDataAcquisition.Visible            = false;
                    this.checkBoxSaveTestplanCopy.Visible   = true;
                    this.btnChangeSaveTesPlanPath.Visible   = true;
                    this.boxChangeSaveTesPlan.Visible       = true;
                    break;

                case 4:
                    btnEditReportList.Visible               = true;
                    groupHeaderData.Visible                 = false;
                    groupDataAcquisition.Visible            = false;
                    this.btnUnlock.Visible                  = true;
                    this.checkBoxSaveTestplanCopy.Visible   = true;
                    this.btnChangeSaveTesPlanPath.Visible   = true;
                    this.boxChangeSaveTesPlan.Visible       = true;
                    break;

                default:
                    groupDataAcquisition.Visible            = false;
                    this.groupHeaderData.Visible            = false;
                    btnEditReportList.Visible               = false;
                    this.checkBoxSaveTestplanCopy.Visible   = true;
                    this.btnChangeSaveTesPlanPath.Visible   = true;
                    this.boxChangeSaveTesPlan.Visible       = true;
                    break;
            }


            // The stored language is a gallery button Id such as "btnGerman", which SetLanguage
            // compares against the button Ids.
            strLanguage = ApplicationSettings.Language;
            SetLanguage(strLanguage);

            this.checkBoxSaveTestplanCopy.Checked   = ApplicationSettings.checkBoxSaveTestplanCopy;
            this.boolSaveTestPlanCopy               = ApplicationSettings.checkBoxSaveTestplanCopy;
            // The stored path passes through ReplaceKeyWords before it is kept in
            // strSaveTestPlanCopyPath.
            strSaveTestPlanCopyPath                 = ReplaceKeyWords(ApplicationSettings.SaveTestPlanCopyPath);

            checkBoxDisplayValues.Checked = ApplicationSettings.DisplayValues;
			// When the option is off at load, frmDisplaValues stays null, and both
			// ShowHideDisplayValues and the data handler skip the form.
			if (checkBoxDisplayValues.Checked == true)
			{
				frmDisplaValues = new FormDisplayValues();
			}

			groupAttributiv.Visible = false;

            this.checkBoxUsePRFFileReader.Checked   = ApplicationSettings.checkBoxUsePRFFileReader;
            this.boolUseProjectFileReader           = ApplicationSettings.checkBoxUsePRFFileReader;
            strMeasuringEquipmentList               = ApplicationSettings.MeasuringEquipmentList;

			// Index 0 is the "---" placeholder and index n is COMn for n from 1 to 255, so a
			// stored SerialPortIndex of 3 selects "COM3".
			RibbonDropDownItem objDropDownItem = this.Factory.CreateRibbonDropDownItem();
			objDropDownItem.Label = "---";
			this.dropDownComPort.Items.Add(objDropDownItem);

			for (int intIndex = 1; intIndex <= 255; intIndex++)
			{
				objDropDownItem = this.Factory.CreateRibbonDropDownItem();
				objDropDownItem.Label = string.Format("COM{0}", intIndex);

				this.dropDownComPort.Items.Add(objDropDownItem);
			}
			this.dropDownComPort.SelectedItemIndex = ApplicationSettings.SerialPortIndex;
			this.strSerialPortName = ApplicationSettings.SerialPortName;

            // A nonzero demo status is cleared to 0 only when CheckLicense returns 1 for the
            // stored registration key.
            if (this.intDemoStatus != 0)
            {
                CheckLicens LicenseCheck = new CheckLicens();
                if (LicenseCheck.CheckLicense(ApplicationSettings.RegistrationKey) == 1)
                    this.intDemoStatus = 0;
            }

            // In demo mode the unlock button appears and the group label gets a demo marker with
            // the expiry date. Past expiry, the status becomes -1, which skips the registry
            // lookup, CreatePathAndFiles and ReadReportList below.
            if (this.intDemoStatus >= 1)
            {
				this.btnUnlock.Visible = true;
				groupTELVATECReports.Label = "Demoversion " + groupTELVATECReports.Label + " bis " + DemoDatum.ToShortDateString();
                if (LaufDatum > DemoDatum)
                {
                    this.ShowMsgDemoStatus();
                    this.intDemoStatus = -1;
                }
            }

            // The 32-bit registry view is opened, and the Wow6432Node subkey is tried before the
            // plain one. When neither exists, strInfraConvertFile becomes empty and FormatFileName
            // keeps its previous value.
            if (this.intDemoStatus >= 0)
            {
                Microsoft.Win32.RegistryKey regLocalMachine = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32);
                Microsoft.Win32.RegistryKey regTELVATECPruefung = regLocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\TELVATEC GmbH\infra-convert");
                if (regTELVATECPruefung != null)
                {
                    string strRegistryValue = (string)regTELVATECPruefung.GetValue("path");
                    this.FormatFileName = strRegistryValue + @"\de\infra-convert-format.xml";
                    this.strInfraConvertFile = strRegistryValue + @"\infra-CONVERT.EXE";
					LogFileClass.Instance.WriteToFile(@"OpenSubKey SOFTWARE\Wow6432Node\TELVATEC GmbH\infra-convert");
                }
                else
                {
                    regTELVATECPruefung = regLocalMachine.OpenSubKey(@"SOFTWARE\TELVATEC GmbH\infra-convert");
                    if (regTELVATECPruefung != null)
                    {
                        string strRegistryValue = (string)regTELVATECPruefung.GetValue("path");
                        this.FormatFileName = strRegistryValue + @"\de\infra-convert-format.xml";
                        this.strInfraConvertFile = strRegistryValue + @"\infra-CONVERT.EXE";
						LogFileClass.Instance.WriteToFile(@"OpenSubKey SOFTWARE\TELVATEC GmbH\infra-convert");
                    }
                    else
                    {
                        this.strInfraConvertFile = "";
						LogFileClass.Instance.WriteToFile("OpenSubKey ERROR Sybkey not found!");
                    }
                }
                if (regTELVATECPruefung != null)
                    regTELVATECPruefung.Close();
                regLocalMachine.Close();
                // CreatePathAndFiles and ReadReportList run only on this non-negative branch.
                this.CreatePathAndFiles();

                // Replaces any demo label set above with the assembly version text.
                groupTELVATECReports.Label = string.Format("TELVATEC Report {0}", Assembly.GetExecutingAssembly().GetName().Version.ToString());
                ReadReportList();
            }
			LogFileClass.Instance.WriteToFile("Ribbon loaded.");
        }

		private void TELVATECReportRibbon_Close(object sender, EventArgs e)
		{
			LogFileClass.Instance.Dispose();
		}

        /// <summary>
        /// Unknown language ids load the same default resources as "btnGerman". The gallery then
        /// takes the image and label of the button whose Id matches, and every ribbon label is
        /// refreshed from the chosen ResourceManager.
        /// </summary>
        private void SetLanguage (string strLanguage)
        {
            switch (strLanguage)
            {
                case "btnGerman":
                    rm = new ResourceManager("FendeLin.Properties.Resources", Assembly.GetExecutingAssembly());
                    break;

                case "btnEnglish":
                    rm = new ResourceManager("FendeLin.Resource.en-CH", Assembly.GetExecutingAssembly());
                    break;

                default:
                    rm = new ResourceManager("FendeLin.Properties.Resources", Assembly.GetExecutingAssembly());
                    break;
            }
            for (int intIndex = 0; intIndex < galleryLanguage.Buttons.Count; intIndex++)
            {
                if (strLanguage == galleryLanguage.Buttons[intIndex].Id)
                {
                    try
                    {
                        // The image is cloned so the gallery holds its own copy. Because it is
                        // assigned before the label, a button without an image throws here and the
                        // label is not changed either; the catch swallows this.
                        galleryLanguage.Image = (Image)galleryLanguage.Buttons[intIndex].Image.Clone();
                        galleryLanguage.Label = galleryLanguage.Buttons[intIndex].Label;
                    }
                    catch
                    {
                    }
                }
            }
            this.buttonLoadFile.Label               = rm.GetString("LabelButtonLoadFile");
            this.btnSaveTestPlan.Label              = rm.GetString("LabelBtnSaveTestPlan");
            this.btnStartInfraConvert.Label         = rm.GetString("LabelBtnStartInfraConvert");
            this.btnEditReportList.Label            = rm.GetString("LabelBtnEditReportList");
            this.checkBoxUsePRFFileReader.Label     = rm.GetString("LabelCheckBoxUsePRFFileReader");
            this.checkBoxSaveTestplanCopy.Label     = rm.GetString("LabelCheckBoxSaveTestplanCopy");
            this.btnChangeSaveTesPlanPath.Label     = rm.GetString("LabelBtnChangeSaveTesPlanPath");
            this.btnUnlock.Label                    = rm.GetString("LabelUnlock");
            this.buttonAddFileToSheet.Label         = rm.GetString("LabelButtonAddTestPlan");
			this.buttonHelpInfo.Label				= rm.GetString("TextButtonHelpInfo");
            galleryLanguage.ScreenTip               = rm.GetString("ToolTipGalleryLanguage");
        }

        /// <summary>
        /// Row intRowNextValue is the target. A non-empty cell in column 1 means there is still a
        /// row to fill. An empty cell, or a null worksheetDataIn, ends acquisition: the checkbox is
        /// cleared, the row is marked with state 2, the port is closed, the form is hidden and the
        /// end-of-data message appears.
        /// </summary>
        private void ucSerialPorts_DataReceived(int SerialPortIndex, string strReceivedData, string strData, string strID)
        {
            string strCellValue = "";

            if (worksheetDataIn != null)
            {
                // Value2 is null for an empty cell, which leaves strCellValue empty and ends
                // acquisition.
                object rangeData1 = worksheetDataIn.Cells[intRowNextValue, 1].Value2;

                if (rangeData1 != null)
                {
                    strCellValue = string.Format("{0}", rangeData1);
                }
            }

            if (strCellValue != "")
            {
                int intIndex = this.FindMeasuringEquipment(strID);
                if (intIndex > -1)
                {
                    // These two fixed readings are turned into attribute texts; any other reading
                    // is written as received.
                    if (strData == "+A1000.0")
                    {
                        strData = "i.O.";
                    }
                    if (strData == "+A2000.0")
                    {
                        strData = "n.i.O.";
                    }

                    // The value is written only when the sender's ID matches a known gauge;
                    // otherwise the reading is dropped and the row stays the target.
                    worksheetDataIn.Cells[intRowNextValue, 10] = strData;

                    if (frmDisplaValues != null)
                    {
                        try
                        {
                            // Text returns the cell as Excel displays it after formatting. If that
                            // fails, "---" is shown instead.
                            frmDisplaValues.SetDataValue(worksheetDataIn.Cells[intRowNextValue, 10].Text);
                        }
                        catch
                        {
                            frmDisplaValues.SetDataValue("---");
                        }
                        // Column 9 holding "1" or "2" selects that image; any other content
                        // selects 0.
                        switch ((string)worksheetDataIn.Cells[intRowNextValue, 9].Text)
                        {
                            case "1":
                                frmDisplaValues.SetImageVisible(1);
                                break;

                            case "2":
                                frmDisplaValues.SetImageVisible(2);
                                break;

                            default:
                                frmDisplaValues.SetImageVisible(0);
                                break;
                        }
                    }

                    // Columns 12 to 15 get the matched device's tool ID, type, calibrated-until
                    // date as a short date string, and calibration text.
                    worksheetDataIn.Cells[intRowNextValue, 12] = arMeasuringEquipment[intIndex].strIDTool;
                    worksheetDataIn.Cells[intRowNextValue, 13] = arMeasuringEquipment[intIndex].strTypeTool;
                    worksheetDataIn.Cells[intRowNextValue, 14] = arMeasuringEquipment[intIndex].dtCalibratedUntil.ToShortDateString();
                    worksheetDataIn.Cells[intRowNextValue, 15] = arMeasuringEquipment[intIndex].strCalibrated;

                    // Column 3 of worksheetDatentabelle gets state 0 on the row just filled and
                    // state 1 on the new target row. For example, after filling row 5, row 5 is
                    // marked 0 and row 6 is marked 1.
                    MarkCell(this.worksheetDatentabelle, intRowNextValue, 3, 0);

                    // Advances only when a gauge matched, so an unknown sender consumes no row.
                    this.intRowNextValue = this.intRowNextValue + 1;

                    MarkCell(this.worksheetDatentabelle, intRowNextValue, 3, 1);
                }
            }
            else
            {
                checkBoxDataAcquisitionActive.Checked = false;

                this.ShowHideDisplayAttributiv(false);
                MarkCell(this.worksheetDatentabelle, intRowNextValue, 3, 2);

                ucSerialPorts.ClosePort();
                this.ShowHideDisplayValues(false);

                System.Windows.Forms.MessageBox.Show("Datenende erreicht!");
            }
        }

        /// <summary>
        /// Linear search using case-sensitive string equality on strIDTransmitter. It returns -1
        /// for an empty list or no match. Setting intIndex past Count ends the loop at the first
        /// match, so duplicate IDs resolve to the lowest index.
        /// </summary>
        public int FindMeasuringEquipment(string strIDIndex)
        {
            int intFind = -1;

            for (int intIndex = 0; intIndex < arMeasuringEquipment.Count; intIndex++)
            {
                if (arMeasuringEquipment[intIndex].strIDTransmitter == strIDIndex)
                {
                    intFind = intIndex;
                    intIndex = arMeasuringEquipment.Count + 1;
                }
            }

            return intFind;
        }
    }
}
