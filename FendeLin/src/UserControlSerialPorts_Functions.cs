/*
 * Implements the receive, answer and polling logic of the serial panel. Incoming characters
 * accumulate in strInputBufferPortIn, and ProcessInputData cuts them into CR-terminated lines. It
 * splits each line into ID and value through ConvertInputData, raises DataReceived and writes back
 * a one-line answer chosen by the tolerance check, the feedback setting or the configuration
 * state. On each timerPolling tick, polling moves round-robin through arTransmitterList and sends
 * the next transmitter's request string. Control changes funnel into DataFromPanel, which reopens
 * the port, and writes, opens and closes invalidate the control so that Paint redraws the
 * red/green port indicator.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace FendeLin {
	public partial class UserControlSerialPorts {
		
		private void UserControlSerialPorts_CheckDataReceived(System.Collections.Generic.List<Transmitter> arTransmitterList) {
		}

		/// <summary>
		/// Finds the entry flagged as last polled, clears the flag and selects the entry after it,
		/// wrapping to 0; if no entry is flagged, polling starts at 0, and if several are flagged,
		/// the last one decides.
		/// </summary>
		private void UserControlSerialPorts_PollNextTransmitter() {
			int intNextTransmitter = 0;
			Transmitter tElement;
			for (int i = 0; i < arTransmitterList.Count; i++) {
				if (arTransmitterList[i].boolLastPoll) {
					tElement = arTransmitterList[i];
					tElement.boolLastPoll = false;
					arTransmitterList[i] = tElement;
					// Example: with three transmitters and the flag on index 2, i+1 is 3, which is
					// not below Count, so the next index is 0.
					if (i+1 >= arTransmitterList.Count) {
						intNextTransmitter = 0;
					} else {
						intNextTransmitter = i+1;
					}
				}
			}
			// With an empty list this index access throws, so polling needs at least one
			// AddTransmitter call before it starts.
			tElement = arTransmitterList[intNextTransmitter];
			// Keeps the previous cycle's reception flag in boolDataReceivedBevorPoll before
			// clearing it for the new poll.
			tElement.boolDataReceivedBevorPoll = tElement.boolDataReceived;
			tElement.boolDataReceived = false;
			tElement.boolLastPoll = true;
			arTransmitterList[intNextTransmitter] = tElement;
			CheckDataReceived.Invoke(arTransmitterList);
			if (serialPortIn.IsOpen) {
				//Port is open
				WriteDataToPort(tElement.strRequestString);
			}
		}

		private void UserControlSerialPorts_DataReceived(int intSerialPortIndex, string strReceivedData, string strData, string strID) {
		}

		private void UserControlSerialPorts_Load(object sender, System.EventArgs e) {
			
		}

		private void serialPortIn_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e) {
			char[] charInBuffer = new char[200 + 1];
			int numBytes = 1;
			//Read and post new data
			try {
				if (serialPortIn.BytesToRead > 0) {
					// Reads at most 200 characters per event; any remaining bytes stay unread
					// until a later read.
					numBytes = serialPortIn.Read(charInBuffer, 0, 200);
					//Add to buffer
					strInputBufferPortIn += new string(charInBuffer, 0, numBytes);
				}
			} catch {
				// On a read error nothing is appended, but lines already in the buffer are still
				// processed below.
				numBytes = 0;
			}

			ProcessInputData();
		}
		
		/// <summary>
		/// Loops until no CR is left in the buffer; each pass handles exactly one line and removes
		/// it from the front.
		/// </summary>
		private void ProcessInputData() {
			double dblDataTemp = 0;

			if (strInputBufferPortIn.Length > 0) {
				int intCrPosition = 0;
				do {
					intCrPosition = strInputBufferPortIn.IndexOf('\r', 0);
					//get Data
					if (intCrPosition >= 0) {
						InputData tempData = ConvertInputData(strInputBufferPortIn.Substring(0, intCrPosition));

						//skip these special strings
						if ((tempData.strData == "@+A2000.0.") || (tempData.strData == "@+A1000.0.")) {
						} else {
							// Searches the whole buffer rather than just this line, so KONFIG in a
							// later buffered line also switches to state 1 for this line's answer.
							if ((strInputBufferPortIn.IndexOf("KONFIG") >= 0)) {
								intConfigState = 1;
							}

							// Passes the raw line with its CR but without a following LF.
							DataReceived.Invoke(intSerialPortIndex, strInputBufferPortIn.Substring(0, intCrPosition + 1), tempData.strData, tempData.strID);
						}

						System.Globalization.CultureInfo clsCultureInfoUS = new System.Globalization.CultureInfo("en-US");

						// Parses with en-US rules and NumberStyles.Float, which accept "+12.5" but
						// reject "12,5" because thousands separators are not allowed; a comma
						// value therefore counts as non-numeric.
						bool boolIsNumeric = double.TryParse(tempData.strData, System.Globalization.NumberStyles.Float, clsCultureInfoUS, out dblDataTemp);
						//Jump to after LF
						if (strInputBufferPortIn.Length > (intCrPosition + 1)) {
							// A CR followed directly by LF is consumed as one line end; a lone LF
							// elsewhere stays in the data.
							if (strInputBufferPortIn[intCrPosition + 1] == '\n') {
								intCrPosition += 1;
							}
						}

						//Cut beginning
						strInputBufferPortIn = strInputBufferPortIn.Remove(0, intCrPosition + 1);

						// The two skipped lines above still reach this answer logic and are
						// answered like any other line.
						string strAnswerString = "";

						// State 1 always answers "OK\r"; state 2 leaves the answer empty, so
						// nothing more is sent until ConfigState is set back to 0.
						if ((intConfigState == 1)) {
							strAnswerString = "OK" + '\r';

						}

						if ((intConfigState == 0)) {

							//Check for tolerance
							if (boolUseTolerance) {
								if (boolIsNumeric) {
									// Example: with dblTU 0 and dblTO 10, "+12.5" parses to 12.5,
									// which is above 10, so the answer is "3\r"; "5" gives "1\r",
									// and non-numeric text gives "2\r".
									if ((dblDataTemp < dblTU) || (dblDataTemp > dblTO)) {
										//Just error state for distance values too high or low
										strAnswerString = "3\r";
									} else {

										//Value ok, OK signal
										strAnswerString = "1\r";
									}
								} else {
									strAnswerString = "2\r";
								}
							} else {
								// Without tolerance, only the feedback selection decides the
								// answer.
								switch (intAnswerSignalIndex) {
									case 0:
										//no answer string is enabled
										strAnswerString = "";
										break;
									case 1:
										//green response
										strAnswerString = "1\r";
										break;
									case 2:
										//red response
										strAnswerString = "2\r";
										break;
									case 3:
										//yellow response
										strAnswerString = "3\r";
										break;
									default:
										//unknown index -> green response
										strAnswerString = "1\r";
										break;
								}
							}
						}

						//Rückmeldung (0-Keine,1-Grün,2-Rot,3-Beides)

						if ((intAnswerSignalIndex > 0) || (intConfigState == 1)) {
							// Sends only when feedback is on or the configuration start is being
							// answered; with feedback off, tolerance answers are computed but not
							// written.
							WriteDataToPort(strAnswerString);
							try {
								// An empty answer (feedback on in state 2) makes the index access
								// throw; the catch swallows it, so no smiley is shown.
								ShowSmily.Invoke(strAnswerString[0] - '0');
							} catch {
							}

							// Moving to state 2 limits the answers to one OK per configuration
							// start.
							if (intConfigState == 1)
								intConfigState = 2;
						}
					}
				} while (!(intCrPosition < 0));
			}

			//delete input buffer if its over full for some caused reason
			if (strInputBufferPortIn.Length > 255) {
				// Only text without a CR remains at this point, so this triggers when more than
				// 255 characters arrive without a line end.
				MessageBox.Show("Eingangsbuffer ist voll. Wird gelöscht.");
				strInputBufferPortIn = "";
			}
		}

		/// <summary>
		/// Null or empty text and a closed port are skipped; Invalidate always runs so the
		/// indicator is repainted.
		/// </summary>
		public void WriteDataToPort(string strDataToWrite) {
			if (!string.IsNullOrEmpty(strDataToWrite) && serialPortIn.IsOpen) {
				serialPortIn.Write(strDataToWrite);
			}
			Invalidate();
		}
		
		/// <summary>
		/// Splits one line, without its CR, into value and ID according to intInputDataFormat; for
		/// formats 2 to 5, a line too short to split leaves both fields null.
		/// </summary>
		private InputData ConvertInputData(string strInputData) {
			int intFormatIndex = intInputDataFormat; //intInputDataFormat is a global variable
			InputData tReturnValue = new InputData();

			// Runs at most once, since the last statement forces format 1 if no rule matched; each
			// later rule requires intFormatIndex to still be 0, so the first matching rule wins.
			while (intFormatIndex == 0) {

				//Automatik tries to find out which data format is used - can be spoofed if you are nasty, but works well on non-maleficent input data
				int intLength = strInputData.Length;
				int intPosSpace = strInputData.IndexOf(' ');
				int intPosComma = strInputData.IndexOf(',');
				int intPosDot = strInputData.IndexOf('.');
				int intPosA = strInputData.IndexOf('A');
				int intPosPlus = strInputData.IndexOf('+');
				int intPosMinus = strInputData.IndexOf('-');

				// ######################## DATA -> INT ########################
				//Wert "5,32" aka Datenformat number
				if (intLength > 1) {
					// Format 1 example: "+12.34" starts with a sign, has its dot at index 3, and
					// contains no space and no 'A'.
					if ((strInputData[0] == '+') || (strInputData[0] == '-')) {
						if (intFormatIndex == 0) {
							if ((intPosComma > 1) || (intPosDot > 1)) {
								if ((intPosSpace < 0) && (intPosA < 0)) {
									intFormatIndex = 1;
								}
							}
						}
					}
				}

				//ID Wert "A012100 +12,1234" IDformat
				if (intLength > 9) {
					// Format 2 example: "ABCD1234 +1.5" has its space at index 8 and a dot at
					// index 11, giving ID "ABCD1234" and value "+1.5".
					if (intPosSpace == 8) {
						if ((intFormatIndex == 0)) {
							if ((intPosDot > 9) || (intPosComma > 9)) {
								intFormatIndex = 2;
							}
						}
					}
				}

				//@+AA002, infra-DAT ISFU format
				if (intLength > 6) {
					// Format 3 example: "XYAB12+3.4" has no space, its first '+' at index 6 and a
					// dot at index 8, giving ID "AB12" (characters 2 to 5) and value "+3.4"; a
					// sign earlier than index 6 rules this format out because IndexOf finds the
					// first one.
					if ((intPosSpace < 0) || (intPosSpace > 6)) {
						if ((intPosPlus == 6) || (intPosMinus == 6)) {
							if ((intFormatIndex == 0)) {
								if ((intPosDot > 6) || (intPosComma > 6)) {
									intFormatIndex = 3;
								}
							}
						}
					}
				}

				//01+12,1234 Gruppen-ID
				if (intLength > 3) {
					// Format 4 example: "01 +12.5" has its space at index 2, giving ID "01" and
					// value "+12.5".
					if ((intPosSpace == 2)) {
						if ((intFormatIndex == 0)) {
							if ((intPosDot > 2) || (intPosComma > 2)) {
								intFormatIndex = 4;
							}
						}
					}
				}

				//1100+12,1234 MUX 10
				if (intLength > 3) {
					if ((intFormatIndex == 0)) {
						if ((intPosDot > 2) || (intPosComma > 2)) {
							// Format 5 example: in "11A+12.5" the third character sorts above '@',
							// giving ID "11" and value "+12.5"; the character at index 2 is
							// dropped.
							if (strInputData[2] > '@') {
								intFormatIndex = 5;
							}
						}
					}
				}

				//18.901 OPTO-RS232
				if (intLength > 1) {
					// Format 6 example: "18.901" fails rule 5 because its dot at index 2 is not
					// above 2, then matches here and is kept whole.
					if ((intFormatIndex == 0)) {
						if ((intPosDot > 1) || (intPosComma > 1)) {
							if ((intPosSpace < 0) && (intPosA < 0)) {
								intFormatIndex = 6;
							}
						}
					}
				}

				if (intFormatIndex == 0)
					intFormatIndex = 1;
			}

			//Datenformat "12,3456"
			if (intFormatIndex == 1) {
				tReturnValue.strData = strInputData;
				tReturnValue.strID = "";
			}

			//ID und Wert "A01A010 +12,1234" in IDformat
			if (intFormatIndex == 2) {
				if (strInputData.Length > 9) {
					tReturnValue.strData = strInputData.Substring(9);
					tReturnValue.strID = strInputData.Substring(0, 8);
				}
			}

			//@+AA002 infra-DAT ISFU format, ISFU4 and ISFU5B
			if (intFormatIndex == 3) {
				if (strInputData.Length > 6) {
					tReturnValue.strData = strInputData.Substring(6);
					tReturnValue.strID = strInputData.Substring(2, 4);
				}
			}

			//IDxx-Wert, Gruppen-ID
			if (intFormatIndex == 4) {
				if (strInputData.Length > 3) {
					tReturnValue.strData = strInputData.Substring(3);
					tReturnValue.strID = strInputData.Substring(0, 2);
				}
			}

			//IDxx-Wert, MUX 10
			if (intFormatIndex == 5) {
				if (strInputData.Length > 3) {
					tReturnValue.strData = strInputData.Substring(3);
					tReturnValue.strID = strInputData.Substring(0, 2);
				}
			}

			//Datenformat "18,901" OPTO-RS232
			if (intFormatIndex == 6) {
				tReturnValue.strData = strInputData;
				tReturnValue.strID = "";
			}
			return tReturnValue;
		}


		private void serialPortIn_ErrorReceived(object sender, System.IO.Ports.SerialErrorReceivedEventArgs e) {
		}

		/// <summary>
		/// Switching on starts timerPolling and gives the last-polled entry status -1; switching
		/// off stops the timer, sets that entry's status to 1 and reports the list once more. Both
		/// paths restore boolDataReceived from the value saved before the last poll.
		/// </summary>
		private void checkBoxPollData_CheckedChanged(object sender, EventArgs e) {
			if (checkBoxPollData.Checked) {
				timerPolling.Enabled = true;
				//Test state
				for (int i = 0; i < arTransmitterList.Count; i++) {
					if (arTransmitterList[i].boolLastPoll) {
						Transmitter tElement = arTransmitterList[i];
						tElement.boolDataReceived = arTransmitterList[i].boolDataReceivedBevorPoll;
						tElement.intStatus = -1;
						arTransmitterList[i] = tElement;
					}
				}
			} else {
				timerPolling.Enabled = false;
				//Test state
				for (int i = 0; i < arTransmitterList.Count; i++) {
					if (arTransmitterList[i].boolLastPoll) {
						Transmitter tElement = arTransmitterList[i];
						tElement.boolDataReceived = arTransmitterList[i].boolDataReceivedBevorPoll;
						tElement.intStatus = 1;
						arTransmitterList[i] = tElement;
					}
				}
				CheckDataReceived.Invoke(arTransmitterList);
			}
		}

		private void timerPolling_Tick(object sender, EventArgs e) {
			PollNextTransmitter.Invoke();
		}

		/// <summary>
		/// This handler and the similar ones below all route into DataFromPanel; the boolInitRun
		/// test skips events raised while DataToPanel fills the controls.
		/// </summary>
		private void comboBoxComPorts_SelectedIndexChanged(object sender, EventArgs e) {
			if (!(boolInitRun)) {
				DataFromPanel();
			}
		}

		private void comboBoxParity_SelectedIndexChanged(object sender, EventArgs e) {
			if (!(boolInitRun)) {
				DataFromPanel();
			}
		}

		private void comboBoxHandshake_SelectedIndexChanged(object sender, EventArgs e) {
			if (!(boolInitRun)) {
				DataFromPanel();
			}
		}

		private void comboBoxBaudrate_SelectedIndexChanged(object sender, EventArgs e) {
			if (!(boolInitRun)) {
				DataFromPanel();
			}
		}

		private void comboBoxStopBits_SelectedIndexChanged(object sender, EventArgs e) {
			if (!(boolInitRun)) {
				DataFromPanel();
			}
		}

		private void comboBoxDataBits_SelectedIndexChanged(object sender, EventArgs e) {
			if (!(boolInitRun)) {
				DataFromPanel();
			}
		}

		private void checkBoxRTS_CheckedChanged(object sender, EventArgs e) {
			if (!(boolInitRun)) {
				DataFromPanel();
			}
		}

		private void checkBoxDTR_CheckedChanged(object sender, EventArgs e) {
			if (!(boolInitRun)) {
				DataFromPanel();
			}
		}

		private void comboBoxDataformat_SelectedIndexChanged(object sender, EventArgs e) {
			if (!(boolInitRun)) {
				DataFromPanel();
			}
		}

		private void comboBoxFeedback_SelectedIndexChanged(object sender, EventArgs e) {
			if (!(boolInitRun)) {
				DataFromPanel();
			}
		}

		private void labelDataBits_Click(object sender, EventArgs e) {

		}

		/// <summary>
		/// Draws a white ring with a red fill while the port is closed and a light green fill while
		/// it is open; OpenPort, ClosePort and WriteDataToPort invalidate the control so the fill
		/// stays current.
		/// </summary>
		private void UserControlSerialPorts_Paint(object sender, PaintEventArgs e) {
			e.Graphics.DrawEllipse(System.Drawing.Pens.White, 9, 9, 22, 22);
			if (!serialPortIn.IsOpen) {
				//Port is closed
				e.Graphics.FillEllipse(System.Drawing.Brushes.Red, 10, 10, 20, 20);
			} else {
				//Port is open
				e.Graphics.FillEllipse(System.Drawing.Brushes.LightGreen, 10, 10, 20, 20);
			}

		}

		private void radioButtonUSBPort_Click(object sender, EventArgs e) {
		}

		private void radioButtonComPort_Click(object sender, EventArgs e) {
		}

		private void radioButtonUSBPort_CheckedChanged(object sender, EventArgs e) {
		}

		private void btnSendString_Click(object sender, EventArgs e) {
			WriteSendStringToPort();
		}

		private void WriteSendStringToPort() {
			// Turns typed backslash sequences into control characters: the text PING\r is sent as
			// "PING" followed by a real CR.
			string strString = textBoxSendString.Text.Replace("\\r", "\r");
			strString = strString.Replace("\\n", "\n");

			WriteDataToPort(strString);
		}

		private void checkBoxAutoSend_CheckedChanged(object sender, EventArgs e) {
			if (checkBoxAutoSend.Checked) {
				timerAutoSend.Enabled = true;
			} else {
				timerAutoSend.Enabled = false;
			}
		}

		private void timerAutoSend_Tick(object sender, EventArgs e) {
			WriteSendStringToPort();
		}

		private void maskedTextBoxAutoSendDelay_MaskInputRejected(object sender, MaskInputRejectedEventArgs e) {
		}
		
		int intAutoSendDely = 1000;
		
		public int AutoSendDelay {
			get { return intAutoSendDely; }
			// Takes milliseconds and shows seconds: 2500 becomes 2.5 in numericUpDown1, whose
			// range is 0.1 to 86400; setting Value also runs numericUpDown1_ValueChanged.
			set { intAutoSendDely = value; timerAutoSend.Interval = value; numericUpDown1.Value = value / 1000M; }
		}

		public bool AutoSendEnabled {
			get { return checkBoxAutoSend.Checked; }
			// Setting Checked raises CheckedChanged, which sets the timer to the same state as the
			// explicit assignment.
			set { checkBoxAutoSend.Checked = value; timerAutoSend.Enabled = value; }
		}

		public string Send_String {
			get { return textBoxSendString.Text; }
			set { textBoxSendString.Text = value; }
		}

		private void numericUpDown1_ValueChanged(object sender, EventArgs e) {
			// Converts seconds to milliseconds: 0.1 gives 100 and 1.5 gives 1500; the cast
			// truncates any fraction of a millisecond.
			intAutoSendDely = (int)(numericUpDown1.Value * 1000M);
			timerAutoSend.Interval = intAutoSendDely;
		}

		/// <summary>
		/// Opens the port with the panel's values; a negative value when it cannot be opened.
		/// </summary>
		public int OpenPort() {
			// Returns 0 on success and -1 if setting any property or opening throws, logging the
			// message with the port name; PortName cannot be changed on an open SerialPort, so
			// callers close the port first, as DataFromPanel does.
			int intReturn = 0;
			try {
				serialPortIn.PortName = strComPort;
				serialPortIn.BaudRate = intBaudRate;
				serialPortIn.Parity = _Parity;
				serialPortIn.DataBits = intDataBits;
				serialPortIn.StopBits = _StopBits;
				serialPortIn.Handshake = _Handshake;
				serialPortIn.RtsEnable = boolRTSEnable;
				serialPortIn.DtrEnable = boolDTREnable;
				serialPortIn.Open();
			} catch (Exception ex) {
				LogFileClass.Instance.WriteToFile(string.Format("OpenPort {0} - {1}", strComPort, ex.Message));
				intReturn = -1;
			}
			Invalidate();
			return intReturn;
		}

		public void ClosePort() {
			if (serialPortIn.IsOpen) {
				serialPortIn.Close();
			}
			Invalidate();
		}

		/// <summary>
		/// Gibt den Index der seriellen Schnittstelle an, auf welcher Daten empfangen wurden beziehungsweise Transmittereigenschaften geändert werden sollen.
		/// </summary>
		public int SerialPortIndex {
			get { return intSerialPortIndex; }
			set { intSerialPortIndex = value; }
		}

		/// <summary>
		/// These index setters raise SelectedIndexChanged, so outside initialization they run
		/// DataFromPanel and reopen the port with all current panel values.
		/// </summary>
		public int ParityIndex {
			get { return comboBoxParity.SelectedIndex; }
			set { comboBoxParity.SelectedIndex = value; }
		}

		public int HandshakeIndex {
			get { return comboBoxHandshake.SelectedIndex; }
			set { comboBoxHandshake.SelectedIndex = value; }
		}

		public int BaudIndex {
			get { return comboBoxBaudrate.SelectedIndex; }
			set { comboBoxBaudrate.SelectedIndex = value; }
		}

		public int StopBitIndex {
			get { return comboBoxStopBits.SelectedIndex; }
			set { comboBoxStopBits.SelectedIndex = value; }
		}


		public int DatabitIndex {
			get { return comboBoxDataBits.SelectedIndex; }
			set { comboBoxDataBits.SelectedIndex = value; }
		}
		public int PortIndex {
			get { return comboBoxComPorts.SelectedIndex; }
			set {
				// An index outside 0 to 255 throws in the ComboBox, and the setter falls back to
				// 0, the "---" entry.
				try {
					comboBoxComPorts.SelectedIndex = value;
				} catch {
					comboBoxComPorts.SelectedIndex = 0;
				}
			}
		}

		public int DataformatIndex {
			get { return comboBoxDataformat.SelectedIndex; }
			set { comboBoxDataformat.SelectedIndex = value; }
		}

		public int FeddbackIndex {
			get { return comboBoxFeedback.SelectedIndex; }
			set { comboBoxFeedback.SelectedIndex = value; }
		}

		/// <summary>
		/// Like the index setters, changing RTS or DTR raises CheckedChanged and reopens the port.
		/// </summary>
		public bool RTS {
			get { return checkBoxRTS.Checked; }
			set { checkBoxRTS.Checked = value; }
		}

		public bool DTR {
			get { return checkBoxDTR.Checked; }
			set { checkBoxDTR.Checked = value; }
		}

		/// <summary>
		/// Drives the hidden checkBoxPollData, which starts or stops timerPolling.
		/// </summary>
		public bool Polling {
			get { return checkBoxPollData.Checked; }
			set { checkBoxPollData.Checked = value; }
		}

		/// <summary>
		/// Setting this to 0 leaves configuration mode, after which answers follow the tolerance or
		/// feedback setting again.
		/// </summary>
		public int ConfigState {
			get { return intConfigState; }
			set { intConfigState = value; }
		}

		/// <summary>
		/// Appends without checking for duplicate IDs and returns the new count, which is the new
		/// entry's index plus one.
		/// </summary>
		public int AddTransmitter(string strID, string strRequestString, string strAnswerString, string strTransmitterID, double dblLastValue, double dblActualValue, double dblOffsetValue, bool boolLastPoll, bool boolDataReceived, bool boolDataReceivedBevorPoll, int intStatus) {
			Transmitter tElement;
			tElement.strID = strID;
			tElement.strRequestString = strRequestString;
			tElement.strAnswerString = strAnswerString;
			tElement.strTransmitterID = strTransmitterID;
			tElement.dblLastValue = dblLastValue;
			tElement.dblActualValue = dblActualValue;
			tElement.dblOffsetValue = dblOffsetValue;
			tElement.boolLastPoll = boolLastPoll;
			tElement.boolDataReceived = boolDataReceived;
			tElement.boolDataReceivedBevorPoll = boolDataReceivedBevorPoll;
			tElement.intStatus = intStatus;
			arTransmitterList.Add(tElement);

			return arTransmitterList.Count;
		}
	}
}
