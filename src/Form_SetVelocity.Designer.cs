namespace Board_with_Encoder
{
    partial class Form_SetVelocity
    {
        private System.Windows.Forms.TextBox textBox_Velocity;
        private System.Windows.Forms.Label label_Velocity;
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
            this.textBox_Velocity = new System.Windows.Forms.TextBox();
            this.label_Velocity = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox_Velocity
            // 
            this.textBox_Velocity.Location = new System.Drawing.Point(178, 9);
            this.textBox_Velocity.Name = "textBox_Velocity";
            this.textBox_Velocity.Size = new System.Drawing.Size(52, 20);
            this.textBox_Velocity.TabIndex = 7;
            this.textBox_Velocity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_Velocity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_Velocity_KeyPress);
            // 
            // label_Velocity
            // 
            this.label_Velocity.AutoSize = true;
            this.label_Velocity.Location = new System.Drawing.Point(12, 9);
            this.label_Velocity.Name = "label_Velocity";
            this.label_Velocity.Size = new System.Drawing.Size(135, 13);
            this.label_Velocity.TabIndex = 6;
            this.label_Velocity.Text = "Velocity (0.014-140 mm/s)";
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
            // Form_SetVelocity
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(244, 62);
            this.Controls.Add(this.textBox_Velocity);
            this.Controls.Add(this.label_Velocity);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(260, 100);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(260, 100);
            this.Name = "Form_SetVelocity";
            this.Text = "Set Velocity";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
