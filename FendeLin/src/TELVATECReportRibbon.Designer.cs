namespace FendeLin
{
    partial class TELVATECReportRibbon
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public TELVATECReportRibbon()
            : base()
        {
            InitializeComponent();
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabTELVATEC = this.Factory.CreateRibbonTab();
            this.groupTELVATECReports = this.Factory.CreateRibbonGroup();
            this.groupHeaderData = this.Factory.CreateRibbonGroup();
            this.groupDataAcquisition = this.Factory.CreateRibbonGroup();
            this.groupAttributiv = this.Factory.CreateRibbonGroup();
            this.galleryLanguage = this.Factory.CreateRibbonGallery();
            this.buttonAddFileToSheet = this.Factory.CreateRibbonButton();
            this.buttonLoadFile = this.Factory.CreateRibbonButton();
            this.btnSaveTestPlan = this.Factory.CreateRibbonButton();
            this.btnStartInfraConvert = this.Factory.CreateRibbonButton();
            this.btnEditReportList = this.Factory.CreateRibbonButton();
            this.checkBoxUsePRFFileReader = this.Factory.CreateRibbonCheckBox();
            this.boxChangeSaveTesPlan = this.Factory.CreateRibbonBox();
            this.btnUnlock = this.Factory.CreateRibbonButton();
            this.buttonHelpInfo = this.Factory.CreateRibbonButton();
            this.btnStartHeaderDataForm = this.Factory.CreateRibbonButton();
            this.dropDownComPort = this.Factory.CreateRibbonDropDown();
            this.checkBoxDataAcquisitionActive = this.Factory.CreateRibbonCheckBox();
            this.checkBoxDisplayValues = this.Factory.CreateRibbonCheckBox();
            this.editBoxEnterValue = this.Factory.CreateRibbonEditBox();
            this.checkBoxSaveTestplanCopy = this.Factory.CreateRibbonCheckBox();
            this.btnChangeSaveTesPlanPath = this.Factory.CreateRibbonButton();
            this.btnGerman = this.Factory.CreateRibbonButton();
            this.btnEnglish = this.Factory.CreateRibbonButton();
            this.openFileDialogICP = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialogSave = new System.Windows.Forms.FolderBrowserDialog();
            // 
            // tabTELVATEC
            // 
            this.tabTELVATEC.Groups.Add(this.groupTELVATECReports);
            this.tabTELVATEC.Groups.Add(this.groupHeaderData);
            this.tabTELVATEC.Groups.Add(this.groupDataAcquisition);
            this.tabTELVATEC.Groups.Add(this.groupAttributiv);
            this.tabTELVATEC.Label = "TELVATEC";
            this.tabTELVATEC.Name = "tabTELVATEC";
            // 
            // groupTELVATECReports
            // 
            this.groupTELVATECReports.Items.Add(this.galleryLanguage);
            this.groupTELVATECReports.Items.Add(this.buttonAddFileToSheet);
            this.groupTELVATECReports.Items.Add(this.buttonLoadFile);
            this.groupTELVATECReports.Items.Add(this.btnSaveTestPlan);
            this.groupTELVATECReports.Items.Add(this.btnStartInfraConvert);
            this.groupTELVATECReports.Items.Add(this.btnEditReportList);
            this.groupTELVATECReports.Items.Add(this.checkBoxUsePRFFileReader);
            this.groupTELVATECReports.Items.Add(this.boxChangeSaveTesPlan);
            this.groupTELVATECReports.Items.Add(this.btnUnlock);
            this.groupTELVATECReports.Items.Add(this.buttonHelpInfo);
            this.groupTELVATECReports.Label = "TELVATEC Report";
            this.groupTELVATECReports.Name = "groupTELVATECReports";
            // 
            // groupHeaderData
            // 
            this.groupHeaderData.Items.Add(this.btnStartHeaderDataForm);
            this.groupHeaderData.Label = "Kopfdaten";
            this.groupHeaderData.Name = "groupHeaderData";
            // 
            // groupDataAcquisition
            // 
            this.groupDataAcquisition.Items.Add(this.dropDownComPort);
            this.groupDataAcquisition.Items.Add(this.checkBoxDataAcquisitionActive);
            this.groupDataAcquisition.Items.Add(this.checkBoxDisplayValues);
            this.groupDataAcquisition.Items.Add(this.editBoxEnterValue);
            this.groupDataAcquisition.Label = "Messwerterfassung";
            this.groupDataAcquisition.Name = "groupDataAcquisition";
            // 
            // groupAttributiv
            // 
            this.groupAttributiv.Label = "Attributiv";
            this.groupAttributiv.Name = "groupAttributiv";
            // 
            // galleryLanguage
            // 
            this.galleryLanguage.Buttons.Add(this.btnGerman);
            this.galleryLanguage.Buttons.Add(this.btnEnglish);
            this.galleryLanguage.Label = "Sprache";
            this.galleryLanguage.Name = "galleryLanguage";
            this.galleryLanguage.ButtonClick += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.galleryLanguage_ButtonClick);
            // 
            // buttonAddFileToSheet
            // 
            this.buttonAddFileToSheet.Name = "buttonAddFileToSheet";
            this.buttonAddFileToSheet.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonAddFileToSheet_Click);
            // 
            // buttonLoadFile
            // 
            this.buttonLoadFile.Name = "buttonLoadFile";
            this.buttonLoadFile.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonLoadFile_Click);
            // 
            // btnSaveTestPlan
            // 
            this.btnSaveTestPlan.Name = "btnSaveTestPlan";
            this.btnSaveTestPlan.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSaveTestPlan_Click);
            // 
            // btnStartInfraConvert
            // 
            this.btnStartInfraConvert.Name = "btnStartInfraConvert";
            this.btnStartInfraConvert.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnStartInfraConvert_Click);
            // 
            // btnEditReportList
            // 
            this.btnEditReportList.Name = "btnEditReportList";
            this.btnEditReportList.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnEditReportList_Click);
            // 
            // checkBoxUsePRFFileReader
            // 
            this.checkBoxUsePRFFileReader.Name = "checkBoxUsePRFFileReader";
            this.checkBoxUsePRFFileReader.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.checkBoxUsePRFFileReader_Click);
            // 
            // boxChangeSaveTesPlan
            // 
            this.boxChangeSaveTesPlan.Items.Add(this.checkBoxSaveTestplanCopy);
            this.boxChangeSaveTesPlan.Items.Add(this.btnChangeSaveTesPlanPath);
            this.boxChangeSaveTesPlan.Name = "boxChangeSaveTesPlan";
            // 
            // btnUnlock
            // 
            this.btnUnlock.Name = "btnUnlock";
            this.btnUnlock.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnUnlock_Click);
            this.btnUnlock.Visible = false;
            // 
            // buttonHelpInfo
            // 
            this.buttonHelpInfo.Name = "buttonHelpInfo";
            this.buttonHelpInfo.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonHelpInfo_Click);
            // 
            // btnStartHeaderDataForm
            // 
            this.btnStartHeaderDataForm.Label = "Kopfdaten eingeben";
            this.btnStartHeaderDataForm.Name = "btnStartHeaderDataForm";
            this.btnStartHeaderDataForm.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnStartHeaderDataForm_Click);
            // 
            // dropDownComPort
            // 
            this.dropDownComPort.Label = "Schnittstelle";
            this.dropDownComPort.Name = "dropDownComPort";
            this.dropDownComPort.SelectionChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.dropDownComPort_SelectionChanged);
            // 
            // checkBoxDataAcquisitionActive
            // 
            this.checkBoxDataAcquisitionActive.Label = "Erfassung aktiv";
            this.checkBoxDataAcquisitionActive.Name = "checkBoxDataAcquisitionActive";
            this.checkBoxDataAcquisitionActive.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.checkBoxDataAcquisitionActive_Click);
            // 
            // checkBoxDisplayValues
            // 
            this.checkBoxDisplayValues.Label = "Messwerte anzeigen";
            this.checkBoxDisplayValues.Name = "checkBoxDisplayValues";
            this.checkBoxDisplayValues.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.checkBoxDisplayValues_Click);
            // 
            // editBoxEnterValue
            // 
            this.editBoxEnterValue.Label = "Wert eingeben";
            this.editBoxEnterValue.Name = "editBoxEnterValue";
            this.editBoxEnterValue.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.editBoxEnterValue_TextChanged);
            // 
            // checkBoxSaveTestplanCopy
            // 
            this.checkBoxSaveTestplanCopy.Name = "checkBoxSaveTestplanCopy";
            this.checkBoxSaveTestplanCopy.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.checkBoxSaveTestplanCopy_Click);
            // 
            // btnChangeSaveTesPlanPath
            // 
            this.btnChangeSaveTesPlanPath.Name = "btnChangeSaveTesPlanPath";
            this.btnChangeSaveTesPlanPath.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnChangeSaveTesPlanPath_Click);
            // 
            // btnGerman
            // 
            this.btnGerman.Label = "Deutsch";
            this.btnGerman.Name = "btnGerman";
            // 
            // btnEnglish
            // 
            this.btnEnglish.Label = "English";
            this.btnEnglish.Name = "btnEnglish";
            // 
            // TELVATECReportRibbon
            // 
            this.Name = "TELVATECReportRibbon";
            this.Tabs.Add(this.tabTELVATEC);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.TELVATECReportRibbon_Load);
        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tabTELVATEC;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupTELVATECReports;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupHeaderData;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupDataAcquisition;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupAttributiv;
        internal Microsoft.Office.Tools.Ribbon.RibbonGallery galleryLanguage;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonAddFileToSheet;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonLoadFile;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSaveTestPlan;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnStartInfraConvert;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnEditReportList;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxUsePRFFileReader;
        internal Microsoft.Office.Tools.Ribbon.RibbonBox boxChangeSaveTesPlan;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnUnlock;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonHelpInfo;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnStartHeaderDataForm;
        internal Microsoft.Office.Tools.Ribbon.RibbonDropDown dropDownComPort;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxDataAcquisitionActive;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxDisplayValues;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox editBoxEnterValue;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxSaveTestplanCopy;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnChangeSaveTesPlanPath;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnGerman;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnEnglish;
        internal System.Windows.Forms.OpenFileDialog openFileDialogICP;
        internal System.Windows.Forms.FolderBrowserDialog folderBrowserDialogSave;
    }
}
