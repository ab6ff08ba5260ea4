/*
 * Shows a measured value as large text in an always-on-top window, with a green or red image below
 * it, or neither. Both public setters may be called from any thread. Off the UI thread, they call
 * themselves again through Invoke, which waits until the UI thread has run them.
 */
using System.Windows.Forms;

namespace FendeLin
{
    public partial class FormDisplayValues : Form
    {
        public FormDisplayValues()
        {
            InitializeComponent();

            // Starts with both images hidden and dashes in place of a value until a caller
            // supplies one.
            SetImageVisible(0); // set visible to default
            SetDataValue("---"); // set Text to default
        }

        private delegate void SetImageVisibleCallback(int intIndex);
        public void SetImageVisible(int intIndex)
        {
            // InvokeRequired required compares the thread ID of the 
            // calling thread to the thread ID of the creating thread. 
            // If these threads are different, it returns true. 
            if (pictureBoxSmilyRed.InvokeRequired || pictureBoxSmilyGreen.InvokeRequired)
            {
                SetImageVisibleCallback d = new SetImageVisibleCallback(SetImageVisible);
                // Invoke blocks the caller until the UI thread finishes the call; that nested call
                // then takes the else branch.
                Invoke(d, new object[] { intIndex });
            }
            else
            {              
                // The two images overlap exactly, so each case leaves at most one visible. Index 1
                // shows green and 2 shows red. Any other value, such as 0, 3 or -1, hides both.
                switch (intIndex)
                {
                    case 1:
                        pictureBoxSmilyGreen.Visible = true;
                        pictureBoxSmilyRed.Visible = false;
                        break;
                    case 2:
                        pictureBoxSmilyGreen.Visible = false;
                        pictureBoxSmilyRed.Visible = true;
                        break;
                    case 0:
                        pictureBoxSmilyGreen.Visible = false;
                        pictureBoxSmilyRed.Visible = false;
                        break;
                    default:
                        pictureBoxSmilyGreen.Visible = false;
                        pictureBoxSmilyRed.Visible = false;
                        break;
                }
            }
        }

        private delegate void SetDataValueCallback(string strText);
        public void SetDataValue(string strText)
        {
            if (labelValue.InvokeRequired)
            {
                SetDataValueCallback d = new SetDataValueCallback(SetDataValue);
                // Marshals to the UI thread the same way SetImageVisible does, so the caller waits
                // until the text is set.
                Invoke(d, new object[] { strText });
            }
            else
            {
                labelValue.Text = strText;
            }
        }
    }
}
