namespace FendeLin
{
    partial class FormEnterHeaderData
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // arLabels, arTextBoxes: three columns of five rows
            // 
            for (int intIndex = 0; intIndex < 15; intIndex++)
            {
                this.arLabels[intIndex] = new System.Windows.Forms.Label();
                this.arLabels[intIndex].Location = new System.Drawing.Point(12 + intIndex / 5 * 290, 15 + intIndex % 5 * 30);
                this.arLabels[intIndex].Size = new System.Drawing.Size(135, 20);
                this.arLabels[intIndex].Name = string.Format("labelHeader{0}", intIndex + 1);
                this.arTextBoxes[intIndex] = new System.Windows.Forms.TextBox();
                this.arTextBoxes[intIndex].Location = new System.Drawing.Point(150 + intIndex / 5 * 290, 12 + intIndex % 5 * 30);
                this.arTextBoxes[intIndex].Size = new System.Drawing.Size(130, 20);
                this.arTextBoxes[intIndex].Name = string.Format("textBoxHeader{0}", intIndex + 1);
                this.arTextBoxes[intIndex].TabIndex = intIndex;
                this.Controls.Add(this.arLabels[intIndex]);
                this.Controls.Add(this.arTextBoxes[intIndex]);
            }
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(704, 170);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 15;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(785, 170);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 16;
            this.buttonCancel.Text = "Abbrechen";
            // 
            // FormEnterHeaderData
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(872, 205);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEnterHeaderData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Kopfdaten";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label[] arLabels = new System.Windows.Forms.Label[15];
        private System.Windows.Forms.TextBox[] arTextBoxes = new System.Windows.Forms.TextBox[15];
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
