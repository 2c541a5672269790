namespace Board_with_Encoder
{
    partial class Form_BrakeDistance
    {
        private System.Windows.Forms.TextBox textBox_InputBrakeDistance;
        private System.Windows.Forms.Label label_Input_brake_distance;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;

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
            this.textBox_InputBrakeDistance = new System.Windows.Forms.TextBox();
            this.label_Input_brake_distance = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox_InputBrakeDistance
            // 
            this.textBox_InputBrakeDistance.Location = new System.Drawing.Point(178, 9);
            this.textBox_InputBrakeDistance.Name = "textBox_InputBrakeDistance";
            this.textBox_InputBrakeDistance.Size = new System.Drawing.Size(52, 20);
            this.textBox_InputBrakeDistance.TabIndex = 7;
            this.textBox_InputBrakeDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_InputBrakeDistance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_InputBrakeDistance_KeyPress);
            // 
            // label_Input_brake_distance
            // 
            this.label_Input_brake_distance.AutoSize = true;
            this.label_Input_brake_distance.Location = new System.Drawing.Point(12, 9);
            this.label_Input_brake_distance.Name = "label_Input_brake_distance";
            this.label_Input_brake_distance.Size = new System.Drawing.Size(125, 13);
            this.label_Input_brake_distance.TabIndex = 6;
            this.label_Input_brake_distance.Text = "Input value (0-10000 um)";
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(151, 34);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(80, 20);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(12, 34);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(80, 20);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // Form_BrakeDistance
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(244, 62);
            this.Controls.Add(this.textBox_InputBrakeDistance);
            this.Controls.Add(this.label_Input_brake_distance);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(260, 100);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(260, 100);
            this.Name = "Form_BrakeDistance";
            this.Text = "Braking Distance";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
