namespace Board_with_Encoder
{
    partial class Form_Repeat
    {
        private System.Windows.Forms.TextBox textBox_N;
        private System.Windows.Forms.Label label_N;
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
            this.textBox_N = new System.Windows.Forms.TextBox();
            this.label_N = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox_N
            // 
            this.textBox_N.Location = new System.Drawing.Point(178, 9);
            this.textBox_N.Name = "textBox_N";
            this.textBox_N.Size = new System.Drawing.Size(52, 20);
            this.textBox_N.TabIndex = 7;
            this.textBox_N.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_N.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_N_KeyPress);
            // 
            // label_N
            // 
            this.label_N.AutoSize = true;
            this.label_N.Location = new System.Drawing.Point(12, 9);
            this.label_N.Name = "label_N";
            this.label_N.Size = new System.Drawing.Size(95, 13);
            this.label_N.TabIndex = 6;
            this.label_N.Text = "Number of repeats";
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
            // Form_Repeat
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(244, 62);
            this.Controls.Add(this.textBox_N);
            this.Controls.Add(this.label_N);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(260, 100);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(260, 100);
            this.Name = "Form_Repeat";
            this.Text = "Repeat";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
