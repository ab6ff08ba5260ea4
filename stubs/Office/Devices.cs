// Stand-ins for what is not among the sources: the FTDI USB device control (no such device here)
// and the licence key check, which refuses every key.
using System.Windows.Forms;

namespace FendeLin
{
	/// <summary>
	/// Stand-in for the FTDI USB device control: Receive delivers text as the device would.
	/// </summary>
	public class UserControlFTDIDirekt : UserControl
	{
		public delegate void FireDataReceived(int SerialPortIndex, string strReceivedData, string strData, string strID);
		public event FireDataReceived DataReceived;

		public void Receive(string strReceivedData)
		{
			if (DataReceived != null)
				DataReceived(0, strReceivedData, "", "");
		}
	}

	/// <summary>
	/// Stand-in for the licence key check: no key is valid.
	/// </summary>
	public class CheckLicens
	{
		public int CheckLicense(string strKey)
		{
			return 0;
		}
	}
}
