namespace Board_with_Encoder
{
    partial class Form_Home
    {
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.GroupBox groupBox_Direction;
        private System.Windows.Forms.RadioButton radio_Plus;
        private System.Windows.Forms.RadioButton radio_Minus;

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
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.groupBox_Direction = new System.Windows.Forms.GroupBox();
            this.radio_Plus = new System.Windows.Forms.RadioButton();
            this.radio_Minus = new System.Windows.Forms.RadioButton();
            this.groupBox_Direction.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(152, 57);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(80, 20);
            this.button_OK.TabIndex = 0;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(12, 57);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(80, 20);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // groupBox_Direction
            // 
            this.groupBox_Direction.Controls.Add(this.radio_Plus);
            this.groupBox_Direction.Controls.Add(this.radio_Minus);
            this.groupBox_Direction.Location = new System.Drawing.Point(12, 12);
            this.groupBox_Direction.Name = "groupBox_Direction";
            this.groupBox_Direction.Size = new System.Drawing.Size(220, 39);
            this.groupBox_Direction.TabIndex = 7;
            this.groupBox_Direction.TabStop = false;
            this.groupBox_Direction.Text = "Direction";
            // 
            // radio_Plus
            // 
            this.radio_Plus.AutoSize = true;
            this.radio_Plus.Checked = true;
            this.radio_Plus.Location = new System.Drawing.Point(16, 16);
            this.radio_Plus.Name = "radio_Plus";
            this.radio_Plus.Size = new System.Drawing.Size(31, 17);
            this.radio_Plus.TabIndex = 0;
            this.radio_Plus.TabStop = true;
            this.radio_Plus.Text = "+";
            this.radio_Plus.UseVisualStyleBackColor = true;

            // 
            // radio_Minus
            // 
            this.radio_Minus.AutoSize = true;
            this.radio_Minus.Location = new System.Drawing.Point(186, 16);
            this.radio_Minus.Name = "radio_Minus";
            this.radio_Minus.Size = new System.Drawing.Size(28, 17);
            this.radio_Minus.TabIndex = 3;
            this.radio_Minus.Text = "-";
            this.radio_Minus.UseVisualStyleBackColor = true;

            // 
            // Form_Home
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(244, 84);
            this.Controls.Add(this.groupBox_Direction);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(260, 122);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(260, 122);
            this.Name = "Form_Home";
            this.Text = "Home";
            this.groupBox_Direction.ResumeLayout(false);
            this.groupBox_Direction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
