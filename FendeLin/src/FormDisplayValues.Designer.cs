namespace FendeLin
{
    partial class FormDisplayValues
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
            this.pictureBoxSmilyRed = new System.Windows.Forms.PictureBox();
            this.pictureBoxSmilyGreen = new System.Windows.Forms.PictureBox();
            this.labelValue = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmilyRed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmilyGreen)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxSmilyRed
            // 
            this.pictureBoxSmilyRed.Image = global::FendeLin.Properties.Resources.bmpSmilyRed;
            this.pictureBoxSmilyRed.Location = new System.Drawing.Point(234, 156);
            this.pictureBoxSmilyRed.Name = "pictureBoxSmilyRed";
            this.pictureBoxSmilyRed.Size = new System.Drawing.Size(100, 83);
            this.pictureBoxSmilyRed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSmilyRed.TabIndex = 1;
            this.pictureBoxSmilyRed.TabStop = false;
            // 
            // pictureBoxSmilyGreen
            // 
            this.pictureBoxSmilyGreen.Image = global::FendeLin.Properties.Resources.bmpSmilyGreen;
            this.pictureBoxSmilyGreen.Location = new System.Drawing.Point(234, 156);
            this.pictureBoxSmilyGreen.Name = "pictureBoxSmilyGreen";
            this.pictureBoxSmilyGreen.Size = new System.Drawing.Size(100, 83);
            this.pictureBoxSmilyGreen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSmilyGreen.TabIndex = 0;
            this.pictureBoxSmilyGreen.TabStop = false;
            // 
            // labelValue
            // 
            this.labelValue.AutoSize = true;
            this.labelValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 72F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValue.Location = new System.Drawing.Point(129, 9);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(299, 108);
            this.labelValue.TabIndex = 2;
            this.labelValue.Text = "label1";
            this.labelValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormDisplayValues
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(581, 262);
            this.ControlBox = false;
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.pictureBoxSmilyRed);
            this.Controls.Add(this.pictureBoxSmilyGreen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDisplayValues";
            this.Text = "Messwert";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmilyRed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmilyGreen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxSmilyGreen;
        private System.Windows.Forms.PictureBox pictureBoxSmilyRed;
        private System.Windows.Forms.Label labelValue;
    }
}
