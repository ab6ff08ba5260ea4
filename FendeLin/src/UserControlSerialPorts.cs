/*
 * Holds the serial-port settings of one panel and the state that the partial class's processing
 * code shares. Each setting lives both in a private field and in a panel control: DataToPanel
 * copies the fields into the controls, and DataFromPanel copies the controls back, closes the port
 * and reopens it. boolInitRun suppresses the controls' change events while the fields are being
 * pushed into them, so filling the panel does not reopen the port. Received text from serialPortIn
 * or from the embedded ucFTDIDirekt control is appended to strInputBufferPortIn and handed to
 * ProcessInputData.
 */
using System.IO.Ports;

namespace FendeLin {
	public partial class UserControlSerialPorts : System.Windows.Forms.UserControl {

		// Portparameter
		private int intPortType = 0;
		private Parity _Parity = Parity.None;
		private System.IO.Ports.Handshake _Handshake = Handshake.None;

		/// <summary>
		/// Embedded panel whose DataReceived feeds the same input buffer as serialPortIn; the
		/// constructor adds it to this control's Controls.
		/// </summary>
		public UserControlFTDIDirekt ucFTDIDirekt = new UserControlFTDIDirekt();

		/// <summary>
		/// Raised once per complete received line with the port index, the raw line including its
		/// CR, and the value and ID parts that ConvertInputData split off.
		/// </summary>
		public delegate void FireDataReceived(int SerialPortIndex, string strReceivedData, string strData, string strID);
		public event FireDataReceived DataReceived;

		public delegate void FirePollNextTransmitter();
		public event FirePollNextTransmitter PollNextTransmitter;

		/// <summary>
		/// Raised with the whole transmitter list after each poll step and again when polling is
		/// switched off.
		/// </summary>
		public delegate void FireCheckDataReceived(System.Collections.Generic.List<Transmitter> arTransmitterList);
		public event FireCheckDataReceived CheckDataReceived;

		/// <summary>
		/// Receives the first character of each answer sent, as a digit value: "1\r" gives 1, while
		/// "OK\r" gives 'O' minus '0', which is 31.
		/// </summary>
		public delegate void FireShowSmily(int intSmilyIndex);
		public event FireShowSmily ShowSmily;

		/// <summary>
		/// Unprocessed received text; ProcessInputData removes each CR-terminated line from its
		/// front and clears it if more than 255 characters remain.
		/// </summary>
		private string strInputBufferPortIn = "";
		/// <summary>
		/// Index into comboBoxDataformat; 0 makes ConvertInputData guess the format for each line,
		/// while 1 to 6 force a fixed split.
		/// </summary>
		private int intInputDataFormat = 2; // infra-DAT RC BD
		/// <summary>
		/// Index into comboBoxFeedback: 0 sends no answer outside configuration mode, and 1 to 3
		/// select the answers "1\r", "2\r" and "3\r".
		/// </summary>
		private int intAnswerSignalIndex = 1; // Grün
		/// <summary>
		/// Upper bound (dblTO) and lower bound (dblTU) for received numeric values, consulted only
		/// while boolUseTolerance is set.
		/// </summary>
		private double dblTO = 0;
		private double dblTU = 0;
		private bool boolUseTolerance = false;
		private bool boolRTSEnable = true;
		private bool boolDTREnable = true;
		private int intConfigState = 0; // 0 - Kein Konfigstart, 1 - Konfigstart, 2 - Konfigwert
		/// <summary>
		/// DataFromPanel does not read comboBoxComPorts; only the ComPortName setter changes this
		/// field, and OpenPort uses it as PortName.
		/// </summary>
		private string strComPort = "---";
		private int intBaudRate = 4800;
		private int intDataBits = 8;
		private StopBits _StopBits = StopBits.One;
		private string strTextParityNone = "Keine";
		private string strTextParityOdd = "Ungerade";
		private string strTextParityEven = "Gerade";
		
		private string strTextHandshakeNone = "Kein";
		private string strTextHandshakeRTSCTS = "RTS/CTS";
		private string strTextDataformatAutomatic = "Automatisch";
		private string strTextDataformatValue = "Wert";
		private string strTextDataformatIDValue = "infra-DAT RC BD";
		private string strTextDataformatISFU = "infra-DAT ISFU";
		private string strTextDataformatGroupID = "infra-DAT Gruppen-ID";
		private string strTextDataformatMUX10 = "MUX 10";
		private string strTextDataformatOPTORS232 = "OPTO-RS232";
		private string strTextFeedbackNone = "Keine";
		private string strTextFeedbackGreen = "Grün";
		private string strTextFeedbackRed = "Rot";
		private string strTextFeedbackGreenRed = "Grün+Rot";
		/// <summary>
		/// Field initializers run before the constructor body, so this is already true while
		/// InitializeComponent and InitPanel raise change events, and those events are ignored
		/// until DataToPanel resets it.
		/// </summary>
		private bool boolInitRun = true;
		private int intSerialPortIndex = 0;

		/// <summary>
		/// Only AddTransmitter fills this list; polling cycles through it in insertion order.
		/// </summary>
		private System.Collections.Generic.List<Transmitter> arTransmitterList = new System.Collections.Generic.List<Transmitter>();

		public struct InputData {
			public string strData;
			public string strID;
		}

		/// <summary>
		/// A struct, so list entries are copies: code that changes a field must read the entry,
		/// change the copy and assign it back to the same index.
		/// </summary>
		public struct Transmitter {
			public string strID;
			public string strRequestString;
			public string strAnswerString;
			public string strTransmitterID;
			public double dblLastValue;
			public double dblActualValue;
			public double dblOffsetValue;
			public bool boolLastPoll;
			public bool boolDataReceived;
			public bool boolDataReceivedBevorPoll;
			public int intStatus;
		}

		/// <summary>
		/// InitializeComponent must run first because it creates the controls that InitPanel fills;
		/// the own events get handlers here, so they are not null when ProcessInputData or the
		/// polling code invokes them.
		/// </summary>
		public UserControlSerialPorts() {
			InitializeComponent();
			InitPanel();
			this.Controls.Add(ucFTDIDirekt);
			DataReceived += UserControlSerialPorts_DataReceived;
			PollNextTransmitter += UserControlSerialPorts_PollNextTransmitter;
			CheckDataReceived += UserControlSerialPorts_CheckDataReceived;
			ShowSmily += UserControlSerialPorts_ShowSmily;
			ucFTDIDirekt.DataReceived += ucFTDIDirekt_DataReceived;
		}

		/// <summary>
		/// FTDI data takes the same path as serial data: it is appended to the shared buffer, then
		/// every complete line is parsed.
		/// </summary>
		private void ucFTDIDirekt_DataReceived(int intDataReceived_SerialPortIndex, string strDataReceived_ReceivedData, string strDataReceived_Data, string strDataReceived_ID) {
			strInputBufferPortIn += strDataReceived_ReceivedData;
			ProcessInputData();
		}
		
		private void UserControlSerialPorts_ShowSmily(int intSmilyIndex) {
		}

		/// <summary>
		/// Clears and refills each selection list, then selects the entries that match the current
		/// field values. Item order matters because parity and stop-bit indices are converted to
		/// enum values by number.
		/// </summary>
		private void InitPanel() {
			while (comboBoxBaudrate.Items.Count > 0) {
				comboBoxBaudrate.Items.RemoveAt(0);
			}
			comboBoxBaudrate.Items.Add("300");
			comboBoxBaudrate.Items.Add("600");
			comboBoxBaudrate.Items.Add("1200");
			comboBoxBaudrate.Items.Add("2400");
			comboBoxBaudrate.Items.Add("4800");
			comboBoxBaudrate.Items.Add("9600");
			comboBoxBaudrate.Items.Add("19200");
			comboBoxBaudrate.Items.Add("57600");
			comboBoxBaudrate.Items.Add("115200");

			while (comboBoxComPorts.Items.Count > 0) {
				comboBoxComPorts.Items.RemoveAt(0);
			}
			// Index 0 is the placeholder "---", so COMn sits at index n.
			comboBoxComPorts.Items.Add("---");
			for (int i = 1; i <= 255; i++) {
				comboBoxComPorts.Items.Add(string.Format("COM{0}",i));
			}

			while (comboBoxDataBits.Items.Count > 0) {
				comboBoxDataBits.Items.RemoveAt(0);
			}
			comboBoxDataBits.Items.Add("7");
			comboBoxDataBits.Items.Add("8");

			while (comboBoxParity.Items.Count > 0) {
				comboBoxParity.Items.RemoveAt(0);
			}

			comboBoxParity.Items.Add(strTextParityNone);
			comboBoxParity.Items.Add(strTextParityOdd);
			comboBoxParity.Items.Add(strTextParityEven);

			while (comboBoxStopBits.Items.Count > 0) {
				comboBoxStopBits.Items.RemoveAt(0);
			}

			comboBoxStopBits.Items.Add("1");
			comboBoxStopBits.Items.Add("2");

			while (comboBoxHandshake.Items.Count > 0) {
				comboBoxHandshake.Items.RemoveAt(0);
			}

			comboBoxHandshake.Items.Add(strTextHandshakeNone);
			comboBoxHandshake.Items.Add(strTextHandshakeRTSCTS);

			while (comboBoxDataformat.Items.Count > 0) {
				comboBoxDataformat.Items.RemoveAt(0);
			}

			comboBoxDataformat.Items.Add(strTextDataformatAutomatic);
			comboBoxDataformat.Items.Add(strTextDataformatValue);
			comboBoxDataformat.Items.Add(strTextDataformatIDValue);
			comboBoxDataformat.Items.Add(strTextDataformatISFU);
			comboBoxDataformat.Items.Add(strTextDataformatGroupID);
			comboBoxDataformat.Items.Add(strTextDataformatMUX10);
			comboBoxDataformat.Items.Add(strTextDataformatOPTORS232);

			while (comboBoxFeedback.Items.Count > 0) {
				comboBoxFeedback.Items.RemoveAt(0);
			}

			comboBoxFeedback.Items.Add(strTextFeedbackNone);
			comboBoxFeedback.Items.Add(strTextFeedbackGreen);
			comboBoxFeedback.Items.Add(strTextFeedbackRed);
			comboBoxFeedback.Items.Add(strTextFeedbackGreenRed);

			//Then set elements with current data
			DataToPanel();
		}
		
		/// <summary>
		/// FindStringExact returns -1 for a value not in the list, which leaves that combo without
		/// a selection.
		/// </summary>
		private void DataToPanel() {
			int intIndex;
			
			boolInitRun = true;
			intIndex = comboBoxBaudrate.FindStringExact(string.Format("{0}", intBaudRate));
			comboBoxBaudrate.SelectedIndex = intIndex;
			intIndex = comboBoxComPorts.FindStringExact(strComPort);
			comboBoxComPorts.SelectedIndex = intIndex;
			intIndex = comboBoxDataBits.FindStringExact(string.Format("{0}", intDataBits));
			comboBoxDataBits.SelectedIndex = intIndex;
			// StopBits.One has value 1 and Two has value 2, giving indices 0 and 1; Parity None,
			// Odd and Even are 0, 1 and 2 and map directly to indices.
			comboBoxStopBits.SelectedIndex = _StopBits.GetHashCode() - 1;
			comboBoxParity.SelectedIndex = _Parity.GetHashCode();
			// Only RequestToSend has its own entry; every other handshake shows as none.
			switch (_Handshake) {
				case Handshake.None: {
					intIndex = 0;
					break;
				}
				case Handshake.RequestToSend: {
					intIndex = 1;
					break;
				}
				
				default: {
					intIndex = 0;
					break;
				}
			}
			comboBoxHandshake.SelectedIndex = intIndex;
			comboBoxDataformat.SelectedIndex = intInputDataFormat;
			comboBoxFeedback.SelectedIndex = intAnswerSignalIndex;
			checkBoxRTS.Checked = boolRTSEnable;
			checkBoxDTR.Checked = boolDTREnable;
			boolInitRun = false;
		}
		
		/// <summary>
		/// Reads all controls at once between boolInitRun brackets, so the change events it causes
		/// do not recurse; the port is closed first because OpenPort reconfigures the same
		/// SerialPort object.
		/// </summary>
		private void DataFromPanel() {
			if (!(boolInitRun)) {
				boolInitRun = true;
				ClosePort();
				// Baud rate and data bits are parsed from the visible text, so those combos need a
				// selected entry.
				intBaudRate = int.Parse(comboBoxBaudrate.Text);
				intDataBits = int.Parse(comboBoxDataBits.Text);
				// Reverses the DataToPanel mapping: index 0 becomes StopBits.One (1) and index 1
				// becomes StopBits.Two (2).
				_StopBits = (StopBits)(comboBoxStopBits.SelectedIndex + 1);
				//Convert Index to Parity
				_Parity = (Parity)comboBoxParity.SelectedIndex;
				//Convert Index to handshake
				switch (comboBoxHandshake.SelectedIndex) {
					case 0: {
						_Handshake = Handshake.None;
						break;
					}
					case 1: {
						_Handshake = Handshake.RequestToSend;
						break;
					}
					default: {
						_Handshake = Handshake.None;
						break;
					}
				}

				intInputDataFormat = comboBoxDataformat.SelectedIndex;
				intAnswerSignalIndex = comboBoxFeedback.SelectedIndex;
				boolRTSEnable = checkBoxRTS.Checked;
				boolDTREnable = checkBoxDTR.Checked;
				boolInitRun = false;

				//and open port
				OpenPort();
			}
		}
		
		public void WriteString(string strOutString) {
			WriteDataToPort(strOutString);
		}
		
		/// <summary>
		/// With tolerance off, both bounds are reset to 0, and ProcessInputData answers by the
		/// feedback setting instead.
		/// </summary>
		public void SetTolerance(double dblTO_, double dblTU_, bool boolUseTolerance_) {
			if (boolUseTolerance_) {
				dblTO = dblTO_;
				dblTU = dblTU_;
				boolUseTolerance = boolUseTolerance_;
			} else {
				dblTO = 0;
				dblTU = 0;
				boolUseTolerance = boolUseTolerance_;
			}
		}

		/// <summary>
		/// Only updates the field; the new name takes effect on the next OpenPort.
		/// </summary>
		public string ComPortName {
			get { return strComPort; }
			set { strComPort = value; }
		}
		public int PortType {
			get { return intPortType; }
			set { intPortType = value; }
		}
	}
}
