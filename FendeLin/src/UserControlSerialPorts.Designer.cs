using System;
using System.Windows.Forms;

namespace FendeLin {
	public partial class UserControlSerialPorts {

		// UserControl überschreibt den Löschvorgang, um die Komponentenliste zu bereinigen.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// Für den Designer erforderlich
		private System.ComponentModel.IContainer components;

		// Hinweis: Die folgende Prozedur ist für den Windows Form-Designer erforderlich.
		// Das Bearbeiten ist mit dem Windows Form-Designer möglich.
		// Das Bearbeiten mit dem Code-Editor ist nicht möglich.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.serialPortIn = new System.IO.Ports.SerialPort(this.components);
			this.timerPolling = new System.Windows.Forms.Timer(this.components);
			this.checkBoxPollData = new System.Windows.Forms.CheckBox();
			this.comboBoxComPorts = new System.Windows.Forms.ComboBox();
			this.labelComPorts = new System.Windows.Forms.Label();
			this.labelParity = new System.Windows.Forms.Label();
			this.comboBoxParity = new System.Windows.Forms.ComboBox();
			this.labelHandshake = new System.Windows.Forms.Label();
			this.comboBoxHandshake = new System.Windows.Forms.ComboBox();
			this.labelBaudrate = new System.Windows.Forms.Label();
			this.comboBoxBaudrate = new System.Windows.Forms.ComboBox();
			this.labelStopBits = new System.Windows.Forms.Label();
			this.comboBoxStopBits = new System.Windows.Forms.ComboBox();
			this.labelDataBits = new System.Windows.Forms.Label();
			this.comboBoxDataBits = new System.Windows.Forms.ComboBox();
			this.checkBoxRTS = new System.Windows.Forms.CheckBox();
			this.checkBoxDTR = new System.Windows.Forms.CheckBox();
			this.labelDataformat = new System.Windows.Forms.Label();
			this.comboBoxDataformat = new System.Windows.Forms.ComboBox();
			this.labelFeedback = new System.Windows.Forms.Label();
			this.comboBoxFeedback = new System.Windows.Forms.ComboBox();
			this.radioButtonComPort = new System.Windows.Forms.RadioButton();
			this.radioButtonUSBPort = new System.Windows.Forms.RadioButton();
			this.btnSendString = new System.Windows.Forms.Button();
			this.textBoxSendString = new System.Windows.Forms.TextBox();
			this.timerAutoSend = new System.Windows.Forms.Timer(this.components);
			this.checkBoxAutoSend = new System.Windows.Forms.CheckBox();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.labelAutoSendInterval = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			//
			//serialPortIn
			//
			this.serialPortIn.BaudRate = 4800;
			this.serialPortIn.PortName = "COM6";
			this.serialPortIn.ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(this.serialPortIn_ErrorReceived);
			this.serialPortIn.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPortIn_DataReceived);
			//
			//timerPolling
			//
			this.timerPolling.Interval = 1000;
			this.timerPolling.Tick += new System.EventHandler(this.timerPolling_Tick);
			//
			//checkBoxPollData
			//
			this.checkBoxPollData.AutoSize = true;
			this.checkBoxPollData.Location = new System.Drawing.Point(36, 332);
			this.checkBoxPollData.Name = "checkBoxPollData";
			this.checkBoxPollData.Size = new System.Drawing.Size(86, 17);
			this.checkBoxPollData.TabIndex = 0;
			this.checkBoxPollData.Text = "Daten pollen";
			this.checkBoxPollData.UseVisualStyleBackColor = true;
			this.checkBoxPollData.Visible = false;
			this.checkBoxPollData.CheckedChanged += new System.EventHandler(this.checkBoxPollData_CheckedChanged);
			//
			//comboBoxComPorts
			//
			this.comboBoxComPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxComPorts.FormattingEnabled = true;
			this.comboBoxComPorts.Location = new System.Drawing.Point(32, 46);
			this.comboBoxComPorts.Name = "comboBoxComPorts";
			this.comboBoxComPorts.Size = new System.Drawing.Size(268, 21);
			this.comboBoxComPorts.TabIndex = 1;
			this.comboBoxComPorts.SelectedIndexChanged += new System.EventHandler(this.comboBoxComPorts_SelectedIndexChanged);
			//
			//labelComPorts
			//
			this.labelComPorts.AutoSize = true;
			this.labelComPorts.Location = new System.Drawing.Point(34, 30);
			this.labelComPorts.Name = "labelComPorts";
			this.labelComPorts.Size = new System.Drawing.Size(26, 13);
			this.labelComPorts.TabIndex = 2;
			this.labelComPorts.Text = "Port";
			//
			//labelParity
			//
			this.labelParity.AutoSize = true;
			this.labelParity.Location = new System.Drawing.Point(31, 72);
			this.labelParity.Name = "labelParity";
			this.labelParity.Size = new System.Drawing.Size(37, 13);
			this.labelParity.TabIndex = 4;
			this.labelParity.Text = "Parität";
			//
			//comboBoxParity
			//
			this.comboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxParity.FormattingEnabled = true;
			this.comboBoxParity.Location = new System.Drawing.Point(32, 88);
			this.comboBoxParity.Name = "comboBoxParity";
			this.comboBoxParity.Size = new System.Drawing.Size(121, 21);
			this.comboBoxParity.TabIndex = 3;
			this.comboBoxParity.SelectedIndexChanged += new System.EventHandler(this.comboBoxParity_SelectedIndexChanged);
			//
			//labelHandshake
			//
			this.labelHandshake.AutoSize = true;
			this.labelHandshake.Location = new System.Drawing.Point(31, 113);
			this.labelHandshake.Name = "labelHandshake";
			this.labelHandshake.Size = new System.Drawing.Size(62, 13);
			this.labelHandshake.TabIndex = 6;
			this.labelHandshake.Text = "Handshake";
			//
			//comboBoxHandshake
			//
			this.comboBoxHandshake.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxHandshake.FormattingEnabled = true;
			this.comboBoxHandshake.Location = new System.Drawing.Point(32, 129);
			this.comboBoxHandshake.Name = "comboBoxHandshake";
			this.comboBoxHandshake.Size = new System.Drawing.Size(121, 21);
			this.comboBoxHandshake.TabIndex = 5;
			this.comboBoxHandshake.SelectedIndexChanged += new System.EventHandler(this.comboBoxHandshake_SelectedIndexChanged);
			//
			//labelBaudrate
			//
			this.labelBaudrate.AutoSize = true;
			this.labelBaudrate.Location = new System.Drawing.Point(31, 154);
			this.labelBaudrate.Name = "labelBaudrate";
			this.labelBaudrate.Size = new System.Drawing.Size(29, 13);
			this.labelBaudrate.TabIndex = 8;
			this.labelBaudrate.Text = "Bit/s";
			//
			//comboBoxBaudrate
			//
			this.comboBoxBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBaudrate.FormattingEnabled = true;
			this.comboBoxBaudrate.Location = new System.Drawing.Point(32, 170);
			this.comboBoxBaudrate.Name = "comboBoxBaudrate";
			this.comboBoxBaudrate.Size = new System.Drawing.Size(121, 21);
			this.comboBoxBaudrate.TabIndex = 7;
			this.comboBoxBaudrate.SelectedIndexChanged += new System.EventHandler(this.comboBoxBaudrate_SelectedIndexChanged);
			//
			//labelStopBits
			//
			this.labelStopBits.AutoSize = true;
			this.labelStopBits.Location = new System.Drawing.Point(31, 195);
			this.labelStopBits.Name = "labelStopBits";
			this.labelStopBits.Size = new System.Drawing.Size(45, 13);
			this.labelStopBits.TabIndex = 10;
			this.labelStopBits.Text = "Stopbits";
			//
			//comboBoxStopBits
			//
			this.comboBoxStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStopBits.FormattingEnabled = true;
			this.comboBoxStopBits.Location = new System.Drawing.Point(32, 211);
			this.comboBoxStopBits.Name = "comboBoxStopBits";
			this.comboBoxStopBits.Size = new System.Drawing.Size(121, 21);
			this.comboBoxStopBits.TabIndex = 9;
			this.comboBoxStopBits.SelectedIndexChanged += new System.EventHandler(this.comboBoxStopBits_SelectedIndexChanged);
			//
			//labelDataBits
			//
			this.labelDataBits.AutoSize = true;
			this.labelDataBits.Location = new System.Drawing.Point(33, 240);
			this.labelDataBits.Name = "labelDataBits";
			this.labelDataBits.Size = new System.Drawing.Size(52, 13);
			this.labelDataBits.TabIndex = 12;
			this.labelDataBits.Text = "Datenbits";
			this.labelDataBits.Click += new System.EventHandler(this.labelDataBits_Click);
			//
			//comboBoxDataBits
			//
			this.comboBoxDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDataBits.FormattingEnabled = true;
			this.comboBoxDataBits.Location = new System.Drawing.Point(34, 256);
			this.comboBoxDataBits.Name = "comboBoxDataBits";
			this.comboBoxDataBits.Size = new System.Drawing.Size(121, 21);
			this.comboBoxDataBits.TabIndex = 11;
			this.comboBoxDataBits.SelectedIndexChanged += new System.EventHandler(this.comboBoxDataBits_SelectedIndexChanged);
			//
			//checkBoxRTS
			//
			this.checkBoxRTS.AutoSize = true;
			this.checkBoxRTS.Location = new System.Drawing.Point(36, 286);
			this.checkBoxRTS.Name = "checkBoxRTS";
			this.checkBoxRTS.Size = new System.Drawing.Size(48, 17);
			this.checkBoxRTS.TabIndex = 13;
			this.checkBoxRTS.Text = "RTS";
			this.checkBoxRTS.UseVisualStyleBackColor = true;
			this.checkBoxRTS.CheckedChanged += new System.EventHandler(this.checkBoxRTS_CheckedChanged);
			//
			//checkBoxDTR
			//
			this.checkBoxDTR.AutoSize = true;
			this.checkBoxDTR.Location = new System.Drawing.Point(36, 309);
			this.checkBoxDTR.Name = "checkBoxDTR";
			this.checkBoxDTR.Size = new System.Drawing.Size(49, 17);
			this.checkBoxDTR.TabIndex = 14;
			this.checkBoxDTR.Text = "DTR";
			this.checkBoxDTR.UseVisualStyleBackColor = true;
			this.checkBoxDTR.CheckedChanged += new System.EventHandler(this.checkBoxDTR_CheckedChanged);
			//
			//labelDataformat
			//
			this.labelDataformat.AutoSize = true;
			this.labelDataformat.Location = new System.Drawing.Point(178, 72);
			this.labelDataformat.Name = "labelDataformat";
			this.labelDataformat.Size = new System.Drawing.Size(65, 13);
			this.labelDataformat.TabIndex = 16;
			this.labelDataformat.Text = "Datenformat";
			//
			//comboBoxDataformat
			//
			this.comboBoxDataformat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDataformat.FormattingEnabled = true;
			this.comboBoxDataformat.Location = new System.Drawing.Point(179, 88);
			this.comboBoxDataformat.Name = "comboBoxDataformat";
			this.comboBoxDataformat.Size = new System.Drawing.Size(121, 21);
			this.comboBoxDataformat.TabIndex = 15;
			this.comboBoxDataformat.SelectedIndexChanged += new System.EventHandler(this.comboBoxDataformat_SelectedIndexChanged);
			//
			//labelFeedback
			//
			this.labelFeedback.AutoSize = true;
			this.labelFeedback.Location = new System.Drawing.Point(180, 114);
			this.labelFeedback.Name = "labelFeedback";
			this.labelFeedback.Size = new System.Drawing.Size(73, 13);
			this.labelFeedback.TabIndex = 18;
			this.labelFeedback.Text = "Rückmeldung";
			//
			//comboBoxFeedback
			//
			this.comboBoxFeedback.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFeedback.FormattingEnabled = true;
			this.comboBoxFeedback.Location = new System.Drawing.Point(181, 130);
			this.comboBoxFeedback.Name = "comboBoxFeedback";
			this.comboBoxFeedback.Size = new System.Drawing.Size(121, 21);
			this.comboBoxFeedback.TabIndex = 17;
			this.comboBoxFeedback.SelectedIndexChanged += new System.EventHandler(this.comboBoxFeedback_SelectedIndexChanged);
			//
			//radioButtonComPort
			//
			this.radioButtonComPort.AutoSize = true;
			this.radioButtonComPort.Location = new System.Drawing.Point(322, 47);
			this.radioButtonComPort.Name = "radioButtonComPort";
			this.radioButtonComPort.Size = new System.Drawing.Size(71, 17);
			this.radioButtonComPort.TabIndex = 19;
			this.radioButtonComPort.TabStop = true;
			this.radioButtonComPort.Text = "COM-Port";
			this.radioButtonComPort.UseVisualStyleBackColor = true;
			this.radioButtonComPort.Click += new System.EventHandler(this.radioButtonComPort_Click);
			//
			//radioButtonUSBPort
			//
			this.radioButtonUSBPort.AutoSize = true;
			this.radioButtonUSBPort.Location = new System.Drawing.Point(322, 70);
			this.radioButtonUSBPort.Name = "radioButtonUSBPort";
			this.radioButtonUSBPort.Size = new System.Drawing.Size(69, 17);
			this.radioButtonUSBPort.TabIndex = 20;
			this.radioButtonUSBPort.TabStop = true;
			this.radioButtonUSBPort.Text = "USB-Port";
			this.radioButtonUSBPort.UseVisualStyleBackColor = true;
			this.radioButtonUSBPort.CheckedChanged += new System.EventHandler(this.radioButtonUSBPort_CheckedChanged);
			this.radioButtonUSBPort.Click += new System.EventHandler(this.radioButtonUSBPort_Click);
			//
			//btnSendString
			//
			this.btnSendString.Location = new System.Drawing.Point(318, 286);
			this.btnSendString.Name = "btnSendString";
			this.btnSendString.Size = new System.Drawing.Size(75, 23);
			this.btnSendString.TabIndex = 21;
			this.btnSendString.Text = "Senden";
			this.btnSendString.UseVisualStyleBackColor = true;
			this.btnSendString.Click += new System.EventHandler(this.btnSendString_Click);
			//
			//textBoxSendString
			//
			this.textBoxSendString.Location = new System.Drawing.Point(172, 288);
			this.textBoxSendString.Name = "textBoxSendString";
			this.textBoxSendString.Size = new System.Drawing.Size(140, 20);
			this.textBoxSendString.TabIndex = 22;
			//
			//timerAutoSend
			//
			this.timerAutoSend.Interval = 1000;
			this.timerAutoSend.Tick += new System.EventHandler(this.timerAutoSend_Tick);
			//
			//checkBoxAutoSend
			//
			this.checkBoxAutoSend.AutoSize = true;
			this.checkBoxAutoSend.Location = new System.Drawing.Point(318, 318);
			this.checkBoxAutoSend.Name = "checkBoxAutoSend";
			this.checkBoxAutoSend.Size = new System.Drawing.Size(84, 17);
			this.checkBoxAutoSend.TabIndex = 23;
			this.checkBoxAutoSend.Text = "Automatisch";
			this.checkBoxAutoSend.UseVisualStyleBackColor = true;
			this.checkBoxAutoSend.CheckedChanged += new System.EventHandler(this.checkBoxAutoSend_CheckedChanged);
			//
			//numericUpDown1
			//
			this.numericUpDown1.DecimalPlaces = 1;
			this.numericUpDown1.Increment = new decimal(new int[] {
				1,
				0,
				0,
				65536
			});
			this.numericUpDown1.Location = new System.Drawing.Point(222, 317);
			this.numericUpDown1.Maximum = new decimal(new int[] {
				86400,
				0,
				0,
				0
			});
			this.numericUpDown1.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				65536
			});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(90, 20);
			this.numericUpDown1.TabIndex = 24;
			this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown1.ThousandsSeparator = true;
			this.numericUpDown1.Value = new decimal(new int[] {
				1,
				0,
				0,
				65536
			});
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			//
			//labelAutoSendInterval
			//
			this.labelAutoSendInterval.AutoSize = true;
			this.labelAutoSendInterval.Location = new System.Drawing.Point(160, 319);
			this.labelAutoSendInterval.Name = "labelAutoSendInterval";
			this.labelAutoSendInterval.Size = new System.Drawing.Size(56, 13);
			this.labelAutoSendInterval.TabIndex = 25;
			this.labelAutoSendInterval.Text = "Interval [s]";
			//
			//UserControlSerialPorts
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelAutoSendInterval);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.checkBoxAutoSend);
			this.Controls.Add(this.textBoxSendString);
			this.Controls.Add(this.btnSendString);
			this.Controls.Add(this.radioButtonUSBPort);
			this.Controls.Add(this.radioButtonComPort);
			this.Controls.Add(this.labelFeedback);
			this.Controls.Add(this.comboBoxFeedback);
			this.Controls.Add(this.labelDataformat);
			this.Controls.Add(this.comboBoxDataformat);
			this.Controls.Add(this.checkBoxDTR);
			this.Controls.Add(this.checkBoxRTS);
			this.Controls.Add(this.labelDataBits);
			this.Controls.Add(this.comboBoxDataBits);
			this.Controls.Add(this.labelStopBits);
			this.Controls.Add(this.comboBoxStopBits);
			this.Controls.Add(this.labelBaudrate);
			this.Controls.Add(this.comboBoxBaudrate);
			this.Controls.Add(this.labelHandshake);
			this.Controls.Add(this.comboBoxHandshake);
			this.Controls.Add(this.labelParity);
			this.Controls.Add(this.comboBoxParity);
			this.Controls.Add(this.labelComPorts);
			this.Controls.Add(this.comboBoxComPorts);
			this.Controls.Add(this.checkBoxPollData);
			this.Name = "UserControlSerialPorts";
			this.Size = new System.Drawing.Size(416, 375);
			this.Load += new System.EventHandler(this.UserControlSerialPorts_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.UserControlSerialPorts_Paint);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		//Erforderlich für den Windows Form-Designer
		private System.IO.Ports.SerialPort serialPortIn;
		private System.Windows.Forms.Timer timerPolling;
		private System.Windows.Forms.CheckBox checkBoxPollData;
		private System.Windows.Forms.ComboBox comboBoxComPorts;
		private System.Windows.Forms.Label labelComPorts;
		private System.Windows.Forms.Label labelParity;
		private System.Windows.Forms.ComboBox comboBoxParity;
		private System.Windows.Forms.Label labelHandshake;
		private System.Windows.Forms.ComboBox comboBoxHandshake;
		private System.Windows.Forms.Label labelBaudrate;
		private System.Windows.Forms.ComboBox comboBoxBaudrate;
		private System.Windows.Forms.Label labelStopBits;
		private System.Windows.Forms.ComboBox comboBoxStopBits;
		private System.Windows.Forms.Label labelDataBits;
		private System.Windows.Forms.ComboBox comboBoxDataBits;
		private System.Windows.Forms.CheckBox checkBoxRTS;
		private System.Windows.Forms.CheckBox checkBoxDTR;
		private System.Windows.Forms.Label labelDataformat;
		private System.Windows.Forms.ComboBox comboBoxDataformat;
		private System.Windows.Forms.Label labelFeedback;
		private System.Windows.Forms.ComboBox comboBoxFeedback;
		private System.Windows.Forms.RadioButton radioButtonComPort;
		private System.Windows.Forms.RadioButton radioButtonUSBPort;
		private System.Windows.Forms.Button btnSendString;
		private System.Windows.Forms.TextBox textBoxSendString;
		private System.Windows.Forms.Timer timerAutoSend;
		private System.Windows.Forms.CheckBox checkBoxAutoSend;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label labelAutoSendInterval;
	}
}
